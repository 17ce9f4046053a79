using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DecMECMesh.Properties;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DecMECMesh.Tests
{
    /// <summary>
    /// Builds mesh, chunk and skeleton bytes in the layout that Mesh, LodHdr, SubHdr,
    /// Program.Conv and Program.Skeleton read, and runs the built program.
    /// </summary>
    static class Samples
    {
        public const string ChunkGuid = "101112131415161718191A1B1C1D1E1F";

        class Blob
        {
            readonly MemoryStream ms = new MemoryStream();
            readonly BinaryWriter w;
            public Blob() { w = new BinaryWriter(ms); }
            public Blob At(long pos) { ms.Position = pos; return this; }
            public Blob I32(params int[] v) { foreach (var x in v) w.Write(x); return this; }
            public Blob U16(params int[] v) { foreach (var x in v) w.Write((ushort)x); return this; }
            public Blob F32(params float[] v) { foreach (var x in v) w.Write(x); return this; }
            public Blob U8(params byte[] v) { w.Write(v); return this; }
            public Blob Str(string s) { w.Write(Encoding.ASCII.GetBytes(s + "\0")); return this; }
            public long Pos { get { return ms.Position; } }
            public byte[] ToArray() { return ms.ToArray(); }
        }

        public static string NewDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "decmecmesh-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static void LodHdr(Blob m, int at, int subs, int subAt, int cbIdx, int cbVtx, byte[] guid, int fullName, int name, int joints, int jointsAt)
        {
            m.At(at + 8).I32(subs, subAt).At(at + 0x58).I32(cbIdx, cbVtx, 0x20).At(at + 0x64).U8(guid)
                .At(at + 120).I32(0x900).At(at + 128).I32(fullName).At(at + 0x90).I32(name).At(at + 0xA4).I32(joints, jointsAt);
        }

        // formats: pairs of vertex type code and byte offset.
        static void SubHdr(Blob m, int at, int shader, int tris, int verts, int bones, int bonesAt, int stride, params int[] formats)
        {
            m.At(at + 16).I32(shader).At(at + 32).I32(tris).At(at + 44).I32(verts)
                .At(at + 65).U8((byte)bones).At(at + 68).I32(bonesAt).At(at + 76).U16(formats).At(at + 140).U16(stride);
        }

        static void Header(Blob m, string fullName, string name, params int[] lodOffsets)
        {
            m.At(0x20);
            foreach (var off in lodOffsets)
                m.I32(off, 0);
            m.At(0x58).I32(0x90, 0, 0xB0, 0).At(0x90).Str(fullName).At(0xB0).Str(name);
        }

        /// <summary>
        /// a_mesh.mesh: two levels stored in the mesh file, in level slots 0 and 2.
        /// Level 1, sub 1: a triangle with float positions, diffuse UV, bone indices through the
        /// sub-mesh remap (local 0 is joint 2, local 1 is joint 0) and the level's joint table
        /// (bones 7, 8, 9), and weights.
        /// Level 1, sub 2: a quad with half positions, normals UV, tangents and binormals.
        /// Level 2: a triangle with float positions only.
        /// </summary>
        public static void WriteMesh(string path)
        {
            var m = new Blob();
            Header(m, "meshes/test/a_mesh", "a_mesh", 0x100, 0, 0x1C0);
            var zero = new byte[16];
            LodHdr(m, 0x100, 2, 0x300, 8 + 12, 3 * 24 + 4 * 24, zero, 0x700, 0x720, 3, 0x800);
            LodHdr(m, 0x1C0, 1, 0x560, 6, 36, zero, 0x740, 0x760, 0, 0x80C);
            SubHdr(m, 0x300, 0x780, 1, 3, 2, 0x840, 24, 769, 0, 1570, 12, 3074, 16, 3332, 20);
            SubHdr(m, 0x430, 0x7A0, 2, 4, 0, 0x844, 24, 1793, 0, 1569, 8, 2055, 12, 2054, 18);
            SubHdr(m, 0x560, 0x7C0, 1, 3, 0, 0x844, 12, 769, 0);
            m.At(0x700).Str("meshes/test/a_mesh_lod0").At(0x720).Str("a_mesh_lod0")
                .At(0x740).Str("meshes/test/a_mesh_lod1").At(0x760).Str("a_mesh_lod1")
                .At(0x780).Str("shaders/Skin").At(0x7A0).Str("shaders/Glass").At(0x7C0).Str("shaders/Far")
                .At(0x800).I32(7, 8, 9).At(0x840).U16(2, 0);

            // Geometry starts after the float array (0x900 + 0x20) and 8 bytes per joint of all levels.
            m.At(0x938)
                .F32(0, 0, 0).U16(0, 0).U8(0, 1, 0, 0).U8(191, 64, 0, 0)
                .F32(1, 0, 0).U16(0x3C00, 0).U8(1, 0, 0, 0).U8(255, 0, 0, 0)
                .F32(0, 1, -0.5f).U16(0x3800, 0x3C00).U8(1, 1, 0, 0).U8(128, 127, 0, 0);
            m.U16(0x4000, 0, 0, 0, 0, 0x3400, 0x3C00, 0, 0, 0, 0xBC00, 0)
                .U16(0x4200, 0, 0, 0, 0x3C00, 0x3400, 0x3C00, 0, 0, 0, 0xBC00, 0)
                .U16(0x4200, 0x3C00, 0, 0, 0x3C00, 0x3A00, 0x3C00, 0, 0, 0, 0xBC00, 0)
                .U16(0x4000, 0x3C00, 0x3800, 0, 0, 0x3A00, 0x3C00, 0, 0, 0, 0xBC00, 0);
            // Indices: each sub-mesh's start is aligned to 4 bytes.
            m.U16(0, 1, 2, 0).U16(0, 1, 2, 0, 2, 3);
            // The second level starts at the next 16-byte boundary after the first.
            m.At(0x938 + 192).F32(5, 5, 5, 6, 5, 5, 5, 6, 5).U16(0, 2, 1);
            File.WriteAllBytes(path, m.ToArray());
        }

        /// <summary>
        /// b_mesh.mesh: one level whose geometry, a float triangle, is in chunks/GUID.chunk.
        /// </summary>
        public static void WriteChunkMesh(string path, string dirChunks)
        {
            var m = new Blob();
            Header(m, "meshes/test/b_mesh", "b_mesh", 0x100);
            var guid = Enumerable.Range(0x10, 16).Select(i => (byte)i).ToArray();
            LodHdr(m, 0x100, 1, 0x300, 6, 36, guid, 0x700, 0x720, 0, 0x780);
            SubHdr(m, 0x300, 0x740, 1, 3, 0, 0x780, 12, 769, 0);
            m.At(0x700).Str("meshes/test/b_mesh_lod0").At(0x720).Str("b_mesh_lod0").At(0x740).Str("shaders/Rock").At(0x7FF).U8(0);
            File.WriteAllBytes(path, m.ToArray());
            Directory.CreateDirectory(dirChunks);
            File.WriteAllBytes(Path.Combine(dirChunks, ChunkGuid + ".chunk"),
                new Blob().F32(7, 0, 0, 8, 0, 0, 7, 1, 0).U16(0, 1, 2).ToArray());
        }

        /// <summary>
        /// A skeleton of three bones, Root, Spine and Head, each the child of the one before.
        /// Bone k has matrix1 rows (1..9) + k and vector1 (k, 2k, 3k); matrix2 and vector2 negate them.
        /// </summary>
        public static void WriteSkeleton(string path)
        {
            var names = new[] { "Root", "Spine", "Head" };
            var s = new Blob();
            s.At(0x16).U16(1, 2, 16).I32(0).At(0x24).I32(64);
            s.At(64 + 16 + 16 * 3 + 0x20).I32(3).At(64 + 16 + 16 * 3 + 160);
            var block2 = (int)s.Pos;
            s.Str("characters/test/skeleton_test");
            var offsets = names.Select(n => { var o = (int)s.Pos - block2; s.Str(n); return o; }).ToArray();
            var length2 = ((int)s.Pos - block2 + 15) & ~15;
            s.At(4).I32(block2).At(0x1C).I32(length2).At(block2 + length2 + 64);
            s.I32(3).I32(offsets).I32(3, 0, 0, 0).I32(3, -1, 0, 1);
            foreach (var sign in new[] { 1, -1 }) {
                s.At(s.Pos + 12 - (s.Pos & 0xF)).I32(3);
                for (int k = 0; k < 3; k++)
                    s.F32(sign * (1 + k), sign * (2 + k), sign * (3 + k), 0, sign * (4 + k), sign * (5 + k), sign * (6 + k), 0,
                        sign * (7 + k), sign * (8 + k), sign * (9 + k), 0, sign * k, sign * 2 * k, sign * 3 * k, 0);
            }
            File.WriteAllBytes(path, s.ToArray());
        }

        /// <summary>
        /// Runs the built program under Mono in the given folder.
        /// </summary>
        public static (int code, string output, string error) Run(string dir, params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DecMECMesh.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(start)) {
                var error = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output, error.Result);
            }
        }

        /// <summary>
        /// The JSON that a written .py holds in place of $JSON$ in Resources.Base.
        /// </summary>
        public static JObject LodOfScript(string py)
        {
            var parts = Resources.Base.Split(new[] { "$JSON$" }, StringSplitOptions.None);
            var text = File.ReadAllText(py);
            Assert.StartsWith(parts[0], text);
            Assert.EndsWith(parts[1], text);
            return JObject.Parse(text.Substring(parts[0].Length, text.Length - parts[0].Length - parts[1].Length));
        }

        public static float[] Floats(JToken token)
        {
            return token.SelectTokens("$..*").Where(t => t.Type == JTokenType.Float || t.Type == JTokenType.Integer).Select(t => (float)t).ToArray();
        }
    }
}
