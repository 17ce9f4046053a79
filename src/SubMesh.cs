/*
 * Holds one sub-mesh's shader name, triangle index triples and per-vertex arrays; attributes the
 * mesh lacks stay null.
 */
namespace DecMECMesh
{
    // serialized to json

    public class SubMesh
    {
        public string shader;
        public float[][] vertexes;
        public int[][] indices;
        public float[][] Diffuse_UV;
        public float[][] Normals_UV;
        public int[][] Bone_Indices;
        public float[][] Blend_Weights;
        public float[][] Tangents;
        public float[][] BiNormals;
    }
}
