/*
 * Gives typed read-only views of a raw header block: two four-float vectors, seven 8-byte offsets
 * and two 8-byte name offsets, each decoded from Data144 at a fixed position on every access, with
 * nothing cached.
 */
using System;
using SlimDX;

namespace DecMECMesh
{
    public class FileHeader
    {
        public byte[] Data144;
        public Vector4 aabb_min { get { return new Vector4(BitConverter.ToSingle(Data144, 0), BitConverter.ToSingle(Data144, 4), BitConverter.ToSingle(Data144, 8), BitConverter.ToSingle(Data144, 0xC)); } }
        public Vector4 aabb_max { get { return new Vector4(BitConverter.ToSingle(Data144, 0x10), BitConverter.ToSingle(Data144, 0x14), BitConverter.ToSingle(Data144, 0x18), BitConverter.ToSingle(Data144, 0x1C)); } }
        /// <summary>
        /// Reads 0x20 through 0x50 in steps of 8 and returns a new array on each call.
        /// </summary>
        public long[] LodOffsets { get { return new[] { BitConverter.ToInt64(Data144, 0x20), BitConverter.ToInt64(Data144, 0x28), BitConverter.ToInt64(Data144, 0x30), BitConverter.ToInt64(Data144, 0x38), BitConverter.ToInt64(Data144, 0x40), BitConverter.ToInt64(Data144, 0x48), BitConverter.ToInt64(Data144, 0x50) }; } }
        public long NameOffset1 { get { return BitConverter.ToInt64(Data144, 0x58); } }
        public long NameOffset2 { get { return BitConverter.ToInt64(Data144, 0x60); } }
    }
}
