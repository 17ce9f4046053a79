/*
 * Reads bytes until a zero terminator and decodes them as ASCII.
 */
using System.IO;
using System.Text;

namespace DecMECMesh
{
    class Util
    {
        // Read a C string.
        internal static string ReadStr(BinaryReader br)
        {
            MemoryStream ms = new MemoryStream();
            byte c;

            while (true)
            {
                // Throws at end of stream if no terminator is found.
                c = br.ReadByte();
                if (c == 0)
                    break;
                ms.WriteByte(c);
            }

            return Encoding.ASCII.GetString(ms.ToArray());
        }
    }
}
