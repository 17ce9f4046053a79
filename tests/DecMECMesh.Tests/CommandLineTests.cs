/*
 * Runs the built program as its own process in a fresh temporary folder and checks exit codes,
 * console text and the files each switch writes. The constructor lays out res/a_mesh.mesh,
 * res/sub/b_mesh.mesh and b_mesh's chunk under chunks, so every test starts from the same samples,
 * and Dispose removes the whole folder. Relative arguments resolve against that folder, because
 * Run uses it as the working directory. Written .py scripts are unwrapped to their JSON by
 * Samples.LodOfScript and compared as flat float lists.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DecMECMesh.Tests
{
    /// <summary>
    /// The built program run with each switch, as a user runs it.
    /// </summary>
    public class CommandLineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own folder and no files are
        /// shared.
        /// </summary>
        readonly string dir = Samples.NewDir();

        public CommandLineTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "res", "sub"));
            Samples.WriteMesh(Path.Combine(dir, "res", "a_mesh.mesh"));
            // b_mesh keeps its geometry in chunks/<guid>.chunk, so it is the sample that needs the
            // CHUNKS argument.
            Samples.WriteChunkMesh(Path.Combine(dir, "res", "sub", "b_mesh.mesh"), Path.Combine(dir, "chunks"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds a path under the test folder, e.g. At("out", "a_mesh-lod1.py") gives
        /// dir/out/a_mesh-lod1.py.
        /// </summary>
        string At(params string[] parts) { return Path.Combine(new[] { dir }.Concat(parts).ToArray()); }

        [Fact]
        public void ConvWritesEveryLevelFromTheMeshOrItsChunk()
        {
            Directory.CreateDirectory(At("out"));
            // The output folder is taken relative to the mesh's own folder res, so "../out" lands
            // in dir/out. The zero offset in the middle level slot gets no file, so the level in
            // slot 2 is written as lod2.
            var run = Samples.Run(dir, "/conv", "res/a_mesh.mesh", "../out", "chunks");
            Assert.Equal(0, run.code);
            Assert.Contains(LodHdr.Header, run.output);
            Assert.Contains(SubHdr.Header, run.output);

            var lod1 = Samples.LodOfScript(At("out", "a_mesh-lod1.py"));
            Assert.Equal("a_mesh_lod0", (string)lod1["name"]);
            Assert.Equal("meshes/test/a_mesh_lod0", (string)lod1["fullName"]);
            var float3 = lod1["subMeshes"][0];
            Assert.Equal("shaders/Skin", (string)float3["shader"]);
            // Positions are flattened three floats per vertex; the third vertex is (0, 1, -0.5).
            Assert.Equal(new float[] { 0, 0, 0, 1, 0, 0, 0, 1, -0.5f }, Samples.Floats(float3["vertexes"]));
            Assert.Equal(new float[] { 0, 1, 2 }, Samples.Floats(float3["indices"]));
            // Half-float UVs: 0x3C00 reads as 1 and 0x3800 as 0.5.
            Assert.Equal(new float[] { 0, 0, 1, 0, 0.5f, 1 }, Samples.Floats(float3["Diffuse_UV"]));
            // Indices go local index, then sub-mesh remap (2, 0), then level joint table (7, 8,
            // 9): local 0 gives 2 gives bone 9 and local 1 gives 0 gives bone 7, so vertex 0's (0,
            // 1, 0, 0) becomes 9, 7, 9, 9.
            Assert.Equal(new float[] { 9, 7, 9, 9, 7, 9, 9, 9, 7, 7, 9, 9 }, Samples.Floats(float3["Bone_Indices"]));
            // Weight bytes are scaled by 1/255, so 191 reads as 191/255.
            Assert.Equal(new[] { 191 / 255f, 64 / 255f, 0, 0, 1, 0, 0, 0, 128 / 255f, 127 / 255f, 0, 0 }, Samples.Floats(float3["Blend_Weights"]));
            // Elements that a sub-mesh's format list does not name come out as JSON null.
            Assert.Equal(JTokenType.Null, float3["Normals_UV"].Type);
            Assert.Equal(JTokenType.Null, float3["Tangents"].Type);

            var half = lod1["subMeshes"][1];
            Assert.Equal("shaders/Glass", (string)half["shader"]);
            // Half-float positions: 0x4000 is 2, 0x4200 is 3 and 0x3800 is 0.5.
            Assert.Equal(new float[] { 2, 0, 0, 3, 0, 0, 3, 1, 0, 2, 1, 0.5f }, Samples.Floats(half["vertexes"]));
            // The second sub-mesh's indices start at the next 4-byte boundary, after the padding 0
            // that follows the first triangle.
            Assert.Equal(new float[] { 0, 1, 2, 0, 2, 3 }, Samples.Floats(half["indices"]));
            // Read at byte 8 of each 24-byte vertex; 0x3400 is 0.25 and 0x3A00 is 0.75.
            Assert.Equal(new float[] { 0, 0.25f, 1, 0.25f, 1, 0.75f, 0, 0.75f }, Samples.Floats(half["Normals_UV"]));
            // For the fourth vertex, tangents at byte 12 read (0x3C00, 0, 0) and binormals at byte
            // 18 read (0, 0xBC00, 0).
            Assert.Equal(new float[] { 1, 0, 0 }, Samples.Floats(half["Tangents"][3]));
            Assert.Equal(new float[] { 0, -1, 0 }, Samples.Floats(half["BiNormals"][3]));
            Assert.Equal(JTokenType.Null, half["Diffuse_UV"].Type);
            Assert.Equal(JTokenType.Null, half["Bone_Indices"].Type);

            var lod2 = Samples.LodOfScript(At("out", "a_mesh-lod2.py"));
            Assert.Equal("a_mesh_lod1", (string)lod2["name"]);
            // The second level's data starts 192 bytes after the first: 168 vertex bytes plus 20
            // index bytes is 188, rounded up to 16.
            Assert.Equal(new float[] { 5, 5, 5, 6, 5, 5, 5, 6, 5 }, Samples.Floats(lod2["subMeshes"][0]["vertexes"]));
            // Indices keep their file order (0, 2, 1) and are not rewound.
            Assert.Equal(new float[] { 0, 2, 1 }, Samples.Floats(lod2["subMeshes"][0]["indices"]));

            // With "." the script lands beside b_mesh in res/sub, and because its level names a
            // GUID, the positions come from the chunk file.
            Assert.Equal(0, Samples.Run(dir, "/conv", "res/sub/b_mesh.mesh", ".", "chunks").code);
            var chunked = Samples.LodOfScript(At("res", "sub", "b_mesh-lod1.py"))["subMeshes"][0];
            Assert.Equal("shaders/Rock", (string)chunked["shader"]);
            Assert.Equal(new float[] { 7, 0, 0, 8, 0, 0, 7, 1, 0 }, Samples.Floats(chunked["vertexes"]));
        }

        [Fact]
        public void ConvOnlyFirstLodWritesTheFirstLevel()
        {
            // Only lod1 is written, still with both of its sub-meshes.
            Assert.Equal(0, Samples.Run(dir, "/conv-onlyfirstlod", "res/a_mesh.mesh", ".", "chunks").code);
            Assert.Equal(2, Samples.LodOfScript(At("res", "a_mesh-lod1.py"))["subMeshes"].Count());
            Assert.False(File.Exists(At("res", "a_mesh-lod2.py")));
        }

        [Fact]
        public void ConvH2OWritesATemplatePerSubMeshAndCopiesTheChunk()
        {
            // One .h2o per level and sub-mesh, named _level_sub; the chunk is copied beside the
            // mesh and no .py is written.
            Assert.Equal(0, Samples.Run(dir, "/conv-h2o", "res/sub/b_mesh.mesh", ".", "chunks").code);
            Assert.Equal("0x24 3\nVb1\n12 99\n0x0 3\n020000\n0x0 255\n", File.ReadAllText(At("res", "sub", "b_mesh_1_1.h2o")));
            Assert.Equal(File.ReadAllBytes(At("chunks", Samples.ChunkGuid + ".chunk")), File.ReadAllBytes(At("res", "sub", "b_mesh_1.chunk")));
            Assert.False(File.Exists(At("res", "sub", "b_mesh-lod1.py")));
        }

        [Fact]
        public void ConvH2OOnlyFirstLodPointsIntoTheMeshFile()
        {
            Assert.Equal(0, Samples.Run(dir, "/conv-h2o-onlyfirstlod", "res/a_mesh.mesh", ".", "chunks").code);
            // Offsets point into the mesh file: 0x938 is the first vertex, 0x980 is 0x938 + 3 × 24
            // for the quad, 0x9E0 is 0x938 + 168 for the first indices, and 0x9E8 is 8 bytes
            // further on for the second.
            Assert.Equal("0x9E0 3\nVb1\n24 12\n0x938 3\n020000\n0x0 255\n", File.ReadAllText(At("res", "a_mesh_1_1.h2o")));
            Assert.Equal("0x9E8 6\nVb1\n24 8\n0x980 4\n020000\n0x0 255\n", File.ReadAllText(At("res", "a_mesh_1_2.h2o")));
            Assert.False(File.Exists(At("res", "a_mesh_2_1.h2o")));
            Assert.False(File.Exists(At("res", "a_mesh-lod1.py")));
        }

        [Fact]
        public void ConvDirRecursiveWritesBesideEachMeshForARelativeDir()
        {
            // A relative DIR with no output folder puts each script beside its mesh, subfolders
            // included, and nothing is written to standard error.
            var run = Samples.Run(dir, "/conv-dir-recursive", "res", "chunks");
            Assert.Equal(0, run.code);
            Assert.Equal("", run.error);
            Assert.True(File.Exists(At("res", "a_mesh-lod1.py")));
            Assert.True(File.Exists(At("res", "a_mesh-lod2.py")));
            Assert.True(File.Exists(At("res", "sub", "b_mesh-lod1.py")));
        }

        [Fact]
        public void SkeletonWritesItsBonesAsJsonAndText()
        {
            Samples.WriteSkeleton(At("skeleton_test.ebx"));
            Assert.Equal(0, Samples.Run(dir, "/skeleton", "skeleton_test.ebx").code);
            // Each line gives the bone index in hex, the index again in decimal, the parent index
            // with -1 for the root, then the name.
            Assert.Equal(new[] { "0x00,   0,  -1, Root", "0x01,   1,   0, Spine", "0x02,   2,   1, Head" },
                File.ReadAllLines(At("skeleton_test.skel.txt")));

            var skel = JObject.Parse(File.ReadAllText(At("skeleton_test.json")));
            Assert.Equal("skeleton_test", (string)skel["name"]);
            Assert.Equal("characters/test/skeleton_test", (string)skel["fullName"]);
            var head = skel["bones"][2];
            Assert.Equal("Head", (string)head["name"]);
            Assert.Equal(1, (int)head["parentIndex"]);
            // Head is bone 2, so matrix1 is 1..9 plus 2 with each row's fourth value dropped,
            // vector1 is (2, 4, 6), and the second block negates both.
            Assert.Equal(new float[] { 3, 4, 5, 6, 7, 8, 9, 10, 11 }, Samples.Floats(head["matrix1"]));
            Assert.Equal(new float[] { 2, 4, 6 }, Samples.Floats(head["vector1"]));
            Assert.Equal(new float[] { -3, -4, -5, -6, -7, -8, -9, -10, -11 }, Samples.Floats(head["matrix2"]));
            Assert.Equal(new float[] { -2, -4, -6 }, Samples.Floats(head["vector2"]));
        }

        [Fact]
        public void TooFewArgumentsGiveTheUsageOnStandardErrorWithExitCodeOne()
        {
            // Three arguments are one short of MESH OUT CHUNKS, so the usage goes to standard
            // error with exit code 1 and nothing goes to standard output.
            var run = Samples.Run(dir, "/conv", "res/a_mesh.mesh", ".");
            Assert.Equal(1, run.code);
            Assert.Contains("/conv-dir-recursive DIR CHUNKS", run.error);
            Assert.Equal("", run.output);
        }
    }
}
