/*
 * Builds a mesh description from a binary stream. It reads a 144-byte header and seeks to two
 * zero-terminated names. Then, for each non-zero LOD offset, it reads a 192-byte LOD header and
 * that header's fixed-size sub-headers. Each read depends on the header read just before it.
 */
using System.IO;
using System.Collections.Generic;

namespace DecMECMesh
{
    public class Mesh
    {
        public string Name1;
        public string Name2;
        public List<LodHdr> lodHdrs = new List<LodHdr>(7);

        public Mesh(BinaryReader br)
        {
            FileHeader header = new FileHeader { Data144 = br.ReadBytes(144) };
            Stream fs = br.BaseStream;

            fs.Position = header.NameOffset1;
            Name1 = Util.ReadStr(br);

            fs.Position = header.NameOffset2;
            Name2 = Util.ReadStr(br);

            long[] lodOffs = header.LodOffsets;

            for (int l = 0; l < lodOffs.Length; l++)			// iterate the 7 LOD headers.
            {
                // The assignment seeks to the offset, and a zero offset means no LOD is present,
                // so it is skipped. The next iteration seeks again, so leaving the stream at 0
                // does no harm.
                if (0 == (fs.Position = lodOffs[l]))
                    continue;
                LodHdr hdr = new LodHdr { Data192 = br.ReadBytes(192) };

                int n = hdr.CountSubHdr;
                // The sub-headers sit at their own offset, so the reader does not continue
                // straight after the 192 bytes.
                fs.Position = hdr.OffsetSubHdr;

                // iterate through the sub headers
                for (int u = 0; u < n; u++)
                {
                    hdr.subHdrs.Add(new SubHdr { Data304 = br.ReadBytes(304) });
                }

                lodHdrs.Add(hdr);
            }
        }
    }
}
