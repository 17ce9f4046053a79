/*
 * Holds one exported LOD's names and sub-meshes for JSON serialization.
 */
namespace DecMECMesh
{
    public class JsonMesh
    {
        public string name;
        public string fullName;
        
        public SubMesh[] subMeshes;
    }
}
