/*
 * Wraps raw skeleton header byte buffers and reads numeric fields at fixed offsets with
 * BitConverter, in platform byte order. The two Skel classes expose bone data, names and bones as
 * plain containers. A getter throws if its buffer is null or too short for the field it reads.
 */
using System;

namespace DecMECMesh
{
    public class SkelFileHeader
    {
        public byte[] Data64;

        public int OffsetStrBlock2
        {
            get { return BitConverter.ToInt32(Data64, 0x04); }
        }

        public int EntryCount2
        {
            // Read as unsigned 16-bit and widened, so the value is in 0..65535.
            get { return BitConverter.ToUInt16(Data64, 0x16); }
        }

        public int EntryCount1
        {
            get { return BitConverter.ToUInt16(Data64, 0x18); }
        }

        public int LengthStrBlock1
        {
            get { return BitConverter.ToUInt16(Data64, 0x1A); }
        }

        public int LengthStrBlock2
        {
            // Signed 32-bit. Data64 must hold at least 0x20 bytes for this field.
            get { return BitConverter.ToInt32(Data64, 0x1C); }
        }

        public int OffsetStrBlock1
        {
            get { return BitConverter.ToInt32(Data64, 0x24); }
        }
    }

    public class SkelHeader
    {
        public byte[] Data160;

        public int CountBones
        {
            // Reads 4 bytes at 0x20, so Data160 needs at least 36 bytes.
            get { return BitConverter.ToInt32(Data160, 0x20); }
        }
    }

    public class Bone
    {
        public string name;
        public int index;
        public int parentIndex;
        public float[] matrix1;
        public float[] matrix2;
        public float[] vector1;
        public float[] vector2;
    }

    public class SkelJson
    {
        public string name;
        public string fullName;
        public Bone[] bones;
    }
}
