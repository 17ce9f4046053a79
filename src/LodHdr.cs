/*
 * Decodes a per-LOD header held in Data192 into counts, offsets, byte sizes and a 32-character hex
 * identifier, and renders them as one aligned row under a column template. Every property reads
 * the bytes again on each access. Program.Conv uses these values to find the LOD's names, joint
 * table, shader strings and the vertex and index data, either in the mesh file or in a chunk file
 * named by ChunkGuid. subHdrs starts as an empty list and holds the matching sub-headers in the
 * order Conv walks them.
 */
using System;
using System.Collections.Generic;

namespace DecMECMesh
{
    public class LodHdr
    {
        public byte[] Data192;

        /// <summary>
        /// Column template: each placeholder is as wide as the minimum width its value is padded to
        /// in ToString, so rows line up under it; for example "SubHdr-" and "{0,7:X}" are both
        /// seven wide, and the GUID placeholder is 32 wide like the hex string.
        /// </summary>
        public static string Header
        {
            get { return "SubHdr- #SH v18-- v24-- v30-- v3c-- v48-- cbIdxs cbVtxs v60--- FltAry- v98----- n- IntAry- FFltAry ChunkGuid-----------------------"; }
        }

        /// <summary>
        /// Fills the template by plain text replacement; values are uppercase hex except
        /// JointCount, which is decimal, and a value wider than its placeholder pushes the later
        /// columns to the right.
        /// </summary>
        public override string ToString()
        {
            return 
                Header
                .Replace("SubHdr-", string.Format("{0,7:X}", OffsetSubHdr))
                .Replace("#SH", string.Format("{0,3:X}", CountSubHdr))
                .Replace("v18--", string.Format("{0,5:X}", BitConverter.ToInt32(Data192, 24)))
                .Replace("v24--", string.Format("{0,5:X}", v24))
                .Replace("v30--", string.Format("{0,5:X}", BitConverter.ToInt32(Data192, 48)))
                .Replace("v3c--", string.Format("{0,5:X}", BitConverter.ToInt32(Data192, 60)))
                .Replace("v48--", string.Format("{0,5:X}", BitConverter.ToInt32(Data192, 72)))
                .Replace("cbIdxs", string.Format("{0,6:X}", TotalBytesIndices))
                .Replace("cbVtxs", string.Format("{0,6:X}", TotalBytesVertexes))
                .Replace("v60---", string.Format("{0,6:X}", BitConverter.ToInt32(Data192, 96)))
                .Replace("ChunkGuid-----------------------", ChunkGuid)
                .Replace("FltAry-", string.Format("{0,7:X}", FloatArrayOffset))
                .Replace("v98-----", string.Format("{0,8:X}", BitConverter.ToInt32(Data192, 152)))
                .Replace("IntAry-", string.Format("{0,7:X}", JointRefArrayOffset))
                .Replace("n-", string.Format("{0,2}", JointCount))
                .Replace("FFltAry", string.Format("{0,7:X}", FixFltArrayOffset))
                ;
        }


        // identify subheaders
        public int CountSubHdr { get { return BitConverter.ToInt32(Data192, 8); } }
        public int OffsetSubHdr { get { return BitConverter.ToInt32(Data192, 12); } }

        // the indices/vertexes chunk size
        public int v24 { get { return BitConverter.ToInt32(Data192, 36); } }
        public int TotalBytesIndices { get { return BitConverter.ToInt32(Data192, 0x58); } } // size of indices of all mesh
        public int TotalBytesVertexes { get { return BitConverter.ToInt32(Data192, 0x5C); } } // size of vertexes of all mesh

        /// <summary>
        /// Same four bytes as the "v60---" column; Conv adds this to FloatArrayOffset to find where
        /// the LOD's data area begins.
        /// </summary>
        public int FloatArrayBytes { get { return BitConverter.ToInt32(Data192, 0x60); } } // bytes of following float array.

        // use this to find chunk
        public String ChunkGuid { get { return BitConverter.ToString(Data192, 0x64, 0x10).Replace("-", ""); } }

        public int FloatArrayOffset { get { return BitConverter.ToInt32(Data192, 120); } }

        public Int32 LodNameOffset1 { get { return BitConverter.ToInt32(Data192, 128); } }
        public Int32 LodNameOffset2 { get { return BitConverter.ToInt32(Data192, 136); } }
        public Int32 LodNameOffset3 { get { return BitConverter.ToInt32(Data192, 0x90); } }

        public int JointCount { get { return BitConverter.ToInt32(Data192, 0xA4); } }
        /// <summary>
        /// Conv reads JointCount 32-bit entries starting at this position in the mesh file to build
        /// its bone remap table.
        /// </summary>
        public int JointRefArrayOffset { get { return BitConverter.ToInt32(Data192, 0xA8); } } // bytes count = 4*count

        public int FixFltArrayOffset { get { return BitConverter.ToInt32(Data192, 0xB0); } }

        public List<SubHdr> subHdrs = new List<SubHdr>();
    }
}
