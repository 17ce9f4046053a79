/*
 * Decodes one sub-mesh header from Data304: triangle and vertex counts, the position of the shader
 * name, the count and position of the sub-mesh bone table, and two tables of sixteen vertex
 * attribute slots, each with a record stride. Conv slices vertex records with VertexFormats1 and
 * VertexStride1 and finds indices through CountTris. Every property reads the bytes again, and
 * each table is rebuilt as a new array on every access.
 */
using System;

namespace DecMECMesh
{
    public class SubHdr
    {
        public byte[] Data304;

        /// <summary>
        /// Column template whose placeholders ToString swaps for values; the two float-triple
        /// columns are padded on the right, the others on the left.
        /// </summary>
        public static string Header { get { return "nTris nVtxs v30- v34- v40- v44- vf0- vf4----------------- v100----------- cbV1 cbV2"; } }

        /// <summary>
        /// Integer columns are uppercase hex except the two strides, which are decimal; the float
        /// triples at 0xF4 and 0x100 are joined with commas and padded, and longer text widens the
        /// row.
        /// </summary>
        public override string ToString()
        {
            return
                Header
                .Replace("nTris", string.Format("{0,5:X}", CountTris))
                .Replace("nVtxs", string.Format("{0,5:X}", CountVertexes))
                .Replace("v30-", string.Format("{0,4:X}", BitConverter.ToInt32(Data304, 48)))
                .Replace("v34-", string.Format("{0,4:X}", BitConverter.ToInt32(Data304, 52)))
                .Replace("v40-", string.Format("{0,4:X}", BitConverter.ToInt32(Data304, 64)))
                .Replace("v44-", string.Format("{0,4:X}", BitConverter.ToInt32(Data304, 68)))
                .Replace("vf0-", string.Format("{0,4:X}", BitConverter.ToInt32(Data304, 0xF0)))
                .Replace("vf4-----------------", String.Format("{0},{1},{2}", BitConverter.ToSingle(Data304, 0xF4), BitConverter.ToSingle(Data304, 0xF8), BitConverter.ToSingle(Data304, 0xFC)).PadRight(20))
                .Replace("v100-----------", String.Format("{0},{1},{2}", BitConverter.ToSingle(Data304, 0x100), BitConverter.ToSingle(Data304, 0x104), BitConverter.ToSingle(Data304, 0x108)).PadRight(15))
                .Replace("cbV1", string.Format("{0,4}", VertexStride1))
                .Replace("cbV2", string.Format("{0,4}", VertexStride2))
                ;
        }

        public int ShaderOffset { get { return BitConverter.ToInt32(Data304, 16); } }
        public int CountTris { get { return BitConverter.ToInt32(Data304, 32); } }
        public int CountVertexes { get { return BitConverter.ToInt32(Data304, 44); } }

        /// <summary>
        /// Takes the 32-bit value at byte 48 without its lowest byte: a stored 0x00001203 gives
        /// 0x12.
        /// </summary>
        public int Cnt34 { get { return BitConverter.ToInt32(Data304, 48) >> 8; } }
        public int Off34 { get { return BitConverter.ToInt32(Data304, 52); } }

        /// <summary>
        /// A single byte, so the table holds at most 255 entries; Conv reads that many 16-bit
        /// entries.
        /// </summary>
        public int CountSubJointRef { get { return Data304[65]; } } // bone remap count of this subhdr
        public int OffsetSubJointRef { get { return BitConverter.ToInt32(Data304, 68); } } // bone remap offset (in joints) of this subhdr

        /// <summary>
        /// Sixteen 4-byte slots starting at byte 76, each a 16-bit type followed by a 16-bit offset
        /// into the vertex record; slot 3 is read from bytes 88-91. All sixteen are returned
        /// whatever they hold, and Conv matches only the types it checks.
        /// </summary>
        public VertexFormat[] VertexFormats1
        {
            get 
            {
                var vertFmts = new VertexFormat[16];
                for (int i = 0; i < 16; i++)
                    vertFmts[i] = new VertexFormat { w0 = BitConverter.ToUInt16(Data304, 76 + 4 * i), w2 = BitConverter.ToUInt16(Data304, 76 + 4 * i + 2) };
                return vertFmts;
            }
        }
        /// <summary>
        /// Sits at byte 140, straight after the first table's 64 bytes; Conv reads each vertex
        /// record as this many bytes.
        /// </summary>
        public int VertexStride1 { get { return BitConverter.ToUInt16(Data304, 140); } }

        /// <summary>
        /// Same slot layout as the first table, at bytes 160 through 223, with its stride right
        /// after at 224.
        /// </summary>
        public VertexFormat[] VertexFormats2
        {
            get
            {
                var vertFmts = new VertexFormat[16];
                for (int i = 0; i < 16; i++)
                    vertFmts[i] = new VertexFormat { w0 = BitConverter.ToUInt16(Data304, 160 + 4 * i), w2 = BitConverter.ToUInt16(Data304, 160 + 4 * i + 2) };
                return vertFmts;
            }
        }
        public int VertexStride2 { get { return BitConverter.ToUInt16(Data304, 224); } }
    }
}
