/*
 * Names the 16-bit vertex element codes that a sub-mesh header lists, each paired with the
 * element's byte offset within the vertex, as Samples writes them in its format pairs.
 */
namespace DecMECMesh
{
    public enum Vert
    {
        /// <summary>
        /// In the samples, 769 marks 32-bit float positions and 1793 half-float ones.
        /// </summary>
        Vert_Positions_F        = 0x0301,       // 769,
        Vert_Positions_HF       = 0x0701,       // 1793,
        Vert_Positions_HF_plus  = 0x801,        // 2049,

        Vert_Unknown_Flag1      = 0x0509,       // 1289,

        Vert_BiNormals          = 0x0806,       // 2054,
        Vert_Tangents           = 0x0807,       // 2055,

        Vert_Normals_UV         = 0x0621,       // 1569,
        Vert_Diffuse_UV         = 0x0622,       // 1570,

        Vert_Bone_Indices       = 0x0C02,       // 3074,
        Vert_Blend_Weights      = 0x0D04,       // 3332,
        Vert_Unknown_Flag2      = 0x0D3E,       // 3358,

        Vert_Unknown_Flag3      = 0x0808,       // 2056,

        Vert_Unknown_Flag4      = 0x0623,       // 1571,
    }
}
