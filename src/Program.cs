/*
 * Converts mesh files and skeleton files from the command line, or starts a window. Main picks a
 * mode from the first argument: Conv on one mesh, with Python or H2O output and optionally only
 * the first LOD, ConvDirRecursive over every .mesh under a folder, or Skeleton, which writes bone
 * names, parents and two transforms per bone as JSON and text. Conv lets Mesh parse the headers,
 * then for each LOD reads names and joint tables from the mesh file and vertex and index data from
 * the mesh or a chunk file named by the LOD's GUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using DecMECMesh.Properties;
using Newtonsoft.Json;

namespace DecMECMesh
{
    class Program
    {
        /// <summary>
        /// Argument counts are checked before indexing, so short or unknown input falls through to
        /// the usage text with exit code 1. In the /conv modes the arguments are the mesh path, an
        /// output folder resolved against the mesh's folder, and the chunk folder.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // IsUpgraded defaults to False, so Upgrade brings forward previously saved user
            // settings once, and saving the flag keeps it from running on later starts.
            if (!Settings.Default.IsUpgraded) {
                Settings.Default.Upgrade();
                Settings.Default.IsUpgraded = true;
                Settings.Default.Save();
            }

            if (args.Length >= 1 && args[0] == "/gui") {
                new Program().Gui();
            } else if (args.Length >= 4 && args[0] == "/conv") {
                new Program().Conv(args[1], args[2], args[3], ExportPy: true, ExportH2O: false, ExportOnlyFirstLOD: false, ExportJson: false);
            } else if (args.Length >= 4 && args[0] == "/conv-onlyfirstlod") {
                new Program().Conv(args[1], args[2], args[3], ExportPy: true, ExportH2O: false, ExportOnlyFirstLOD: true, ExportJson: false);
            } else if (args.Length >= 4 && args[0] == "/conv-h2o") {
                new Program().Conv(args[1], args[2], args[3], ExportPy: false, ExportH2O: true, ExportOnlyFirstLOD: false, ExportJson: false);
            } else if (args.Length >= 4 && args[0] == "/conv-h2o-onlyfirstlod") {
                new Program().Conv(args[1], args[2], args[3], ExportPy: false, ExportH2O: true, ExportOnlyFirstLOD: true, ExportJson: false);
            } else if (args.Length >= 3 && args[0] == "/conv-dir-recursive") {
                new Program().ConvDirRecursive(args[1], args[2]);
            } else if (args.Length >= 2 && args[0] == "/skeleton") {
                new Program().Skeleton(args[1]);
            } else {
                Console.Error.WriteLine(Resources.Usage);
                Environment.ExitCode = 1;
            }
        }

        /// <summary>
        /// Reads a skeleton file strictly in order: a 64-byte header, then past the first string
        /// block and two tables of 16-byte entries, a 160-byte skeleton header, the second string
        /// block, 64 skipped bytes, and then five arrays that each start with their own Int32
        /// count. These are name offsets, an array that is skipped, parent indices and two
        /// transform sets. It writes the results beside the input.
        /// </summary>
        public void Skeleton(string fpebx)
        {
            var fs = new MemoryStream(File.ReadAllBytes(fpebx));
            var br = new BinaryReader(fs);
            var TheHeader = new SkelFileHeader { Data64 = br.ReadBytes(64) };

            // Offsets in the header are absolute from the start of the file, so the end of the
            // first string block is its offset plus its length.
            fs.Position = TheHeader.OffsetStrBlock1 + TheHeader.LengthStrBlock1;

            br.ReadBytes(16 * TheHeader.EntryCount1);
            br.ReadBytes(16 * TheHeader.EntryCount2);

            var skelHeader = new SkelHeader { Data160 = br.ReadBytes(160) };
            // Bone names are looked up in this string by byte offset, which matches the character
            // index because ASCII decoding turns each byte into one char.
            var strblock = Encoding.ASCII.GetString(br.ReadBytes(TheHeader.LengthStrBlock2));

            br.ReadBytes(16); // control
            br.ReadBytes(48);

            List<Bone> bones = new List<Bone>();
            // Debug.Assert is compiled only into debug builds; release builds use each stored
            // count as read.
            var count = br.ReadInt32();
            Debug.Assert(count == skelHeader.CountBones);
            for (int i = 0; i < count; i++) {
                var nameOffset = br.ReadInt32();
                // Name runs from nameOffset to the first NUL; for a block "root\0hip\0", offset 5
                // gives "hip". Substring throws when the offset is past the block's end.
                bones.Add(new Bone { index = i, name = strblock.Substring(nameOffset).Split(new char[] { '\x0' })[0] });
            }

            count = br.ReadInt32();
            Debug.Assert(count == skelHeader.CountBones);
            // These values are read only to move the stream past them.
            for (int i = 0; i < count; i++) {
                br.ReadInt32();
            }

            count = br.ReadInt32();
            Debug.Assert(count == skelHeader.CountBones);
            for (int i = 0; i < count; i++) {
                // Parent indices are stored exactly as they appear in the file.
                bones[i].parentIndex = br.ReadInt32();
            }

            // Moves forward so that Position modulo 16 becomes 12, which puts the data after the
            // 4-byte count on a 16-byte boundary; at 0x1A4 the low bits are 4, so it advances 8 to
            // 0x1AC and the data starts at 0x1B0.
            fs.Position += 12 - (fs.Position & 0xF);
            count = br.ReadInt32();
            Debug.Assert(count == skelHeader.CountBones);
            for (int i = 0; i < count; i++) {
                // Each bone record is 64 bytes: three rows of three floats, each followed by a
                // padding float, then a three-float vector and one more padding float; matrix1
                // keeps the nine values row by row.
                bones[i].matrix1 = new float[9];
                for (int row = 0; row < 3; row++) {
                    bones[i].matrix1[row * 3] = br.ReadSingle();
                    bones[i].matrix1[row * 3 + 1] = br.ReadSingle();
                    bones[i].matrix1[row * 3 + 2] = br.ReadSingle();
                    br.ReadSingle(); // padding
                }

                bones[i].vector1 = new float[] {
                    br.ReadSingle(), br.ReadSingle(), br.ReadSingle()
                };
                br.ReadSingle(); // padding
            }

            // Same alignment step and the same 64-byte record layout for the second transform set.
            fs.Position += 12 - (fs.Position & 0xF);
            count = br.ReadInt32();
            Debug.Assert(count == skelHeader.CountBones);
            for (int i = 0; i < count; i++) {
                bones[i].matrix2 = new float[9];
                for (int row = 0; row < 3; row++) {
                    bones[i].matrix2[row * 3] = br.ReadSingle();
                    bones[i].matrix2[row * 3 + 1] = br.ReadSingle();
                    bones[i].matrix2[row * 3 + 2] = br.ReadSingle();
                    br.ReadSingle(); // padding
                }

                bones[i].vector2 = new float[] {
                    br.ReadSingle(), br.ReadSingle(), br.ReadSingle()
                };
                br.ReadSingle(); // padding
            }

            // The full name is read from OffsetStrBlock2, and the JSON name is that path's file
            // name without its extension.
            fs.Position = TheHeader.OffsetStrBlock2;
            var theFullName = Util.ReadStr(br);

            // Output paths replace the input's extension, so a.ebx gives a.json and a.skel.txt;
            // existing files are overwritten.
            using (var w = new StreamWriter(Path.ChangeExtension(fpebx, ".json"), false, Encoding.ASCII))
                JsonSerializer.CreateDefault(new JsonSerializerSettings { Formatting = Formatting.Indented }).
                    Serialize(w, new SkelJson { 
                        fullName = theFullName, 
                        name = Path.GetFileNameWithoutExtension(theFullName), 
                        bones = bones.ToArray() 
                    });

            // Each line holds the bone index in hex and again in decimal, then the parent index
            // and the name; bone 10 with parent 3 named hip gives "0x0A,  10,   3, hip".
            using (var w = new StreamWriter(Path.ChangeExtension(fpebx, ".skel.txt"), false, Encoding.ASCII))
                for (int i = 0; i < bones.Count; i++)
                    w.WriteLine("0x{0:X2},{0,4},{1,4}, {2}", i, bones[i].parentIndex, bones[i].name);
        }

        /// <summary>
        /// Collects every .mesh under dirRes, subfolders included, before converting any of them;
        /// an exception from one Conv call stops the remaining files.
        /// </summary>
        public void ConvDirRecursive(string dirRes, string dirChunks)
        {
            Console.WriteLine("Searching...");

            var paths = Directory.GetFiles(dirRes, "*.mesh", SearchOption.AllDirectories);
            for (int i = 0; i < paths.Length; i++) {
                var fpMesh = paths[i];

                Console.WriteLine("# {0}", fpMesh);
                // Conv resolves the output folder against the mesh's own folder, so "." writes
                // beside the mesh whether DIR is relative or absolute.
                Conv(fpMesh, ".", dirChunks, ExportPy: true, ExportH2O: false, ExportOnlyFirstLOD: false, ExportJson: false);
            }
        }

        /// <summary>
        /// Runs the form on the calling thread until it closes; Windows Forms expects the
        /// single-threaded apartment that Main declares.
        /// </summary>
        void Gui()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        /// <summary>
        /// Converts one mesh file. The reader r on the mesh file stays open throughout and is moved
        /// freely to read names, joint tables and shader strings. Vertex and index bytes go through
        /// a second reader, br, over a separate stream on either the same mesh file or a chunk
        /// file. For each LOD the output is an optional .py file, an optional .json file and an
        /// optional .h2o file per sub-mesh.
        /// </summary>
        public void Conv(string fpMesh, string dirConvTo, string dirChunks, bool ExportPy, bool ExportH2O, bool ExportOnlyFirstLOD, bool ExportJson)
        {
            // Path.Combine keeps an absolute dirConvTo as it is and puts a relative one under the
            // mesh's folder; the folder must already exist, or the later file writes throw.
            dirConvTo = Path.Combine(Path.GetDirectoryName(fpMesh), dirConvTo);
            using (var mesh = File.OpenRead(fpMesh)) {
                var r = new BinaryReader(mesh);

                var theMesh = new Mesh(r);

                // preview headers
                foreach (var lodHdr in theMesh.lodHdrs) {
                    Console.WriteLine(LodHdr.Header);
                    // Console.Write prints nothing for a null entry, so the header line still
                    // appears; sub-headers are listed only for entries that exist.
                    Console.Write(lodHdr);

                    if (lodHdr != null) {
                        Console.WriteLine();
                        Console.WriteLine("# " + SubHdr.Header);
                        foreach (var subHdr in lodHdr.subHdrs)
                            Console.WriteLine("# " + subHdr);

                        Console.WriteLine();
                    }
                }

                // ExportOnlyFirstLOD caps the loop at one LOD; with three LODs the count is 1 when
                // the flag is set and 3 when it is not.
                var NUM_LOD = Math.Min(theMesh.lodHdrs.Count, ExportOnlyFirstLOD ? 1 : int.MaxValue);
                for (int iLod = 0; iLod < NUM_LOD; iLod++) {

                    var json_mesh = new JsonMesh();

                    var lodHdr = theMesh.lodHdrs[iLod];
                    // Both names are read from absolute positions in the mesh file: name from
                    // LodNameOffset3 and fullName from LodNameOffset1.
                    mesh.Position = lodHdr.LodNameOffset3;
                    json_mesh.name = Util.ReadStr(r);
                    mesh.Position = lodHdr.LodNameOffset1;
                    json_mesh.fullName = Util.ReadStr(r);


                    // build bones remap
                    var BonesRemap = new int[lodHdr.JointCount];
                    // BonesRemap is the LOD-level table: a vertex's bone byte first picks a slot
                    // in the sub-mesh's BoneIndices, and that value then indexes this table.
                    mesh.Position = lodHdr.JointRefArrayOffset;
                    for (int i = 0; i < lodHdr.JointCount; i++) {
                        BonesRemap[i] = r.ReadInt32();
                    }
                    // A LOD with no joints gets a single 0 entry, so looking up slot 0 yields 0
                    // instead of failing.
                    if (BonesRemap.Length == 0)
                        BonesRemap = new int[] { 0 };


                    // When ChunkGuid matches the literal, the data is read from the mesh file
                    // itself; otherwise it is read from a file named after the GUID with .chunk
                    // under dirChunks.
                    var isChunk = lodHdr.ChunkGuid != "00000000000000000000000000000000";
                    var fpChunk = Path.Combine(dirChunks, lodHdr.ChunkGuid + ".chunk");

                    // For in-file data the mesh is opened a second time, so stream and mesh keep
                    // independent positions over the same bytes.
                    using (var stream = isChunk ? File.OpenRead(fpChunk) : File.OpenRead(fpMesh)) {
                        // Chunk file has 1 subHdr, so we don't need to calc the offset.
                        var offsetMeshInFile =
                            isChunk
                            ? 0
                            : lodHdr.FloatArrayOffset
                                + lodHdr.FloatArrayBytes
                                + theMesh.lodHdrs.Sum(hdr1 => 8 * hdr1.JointCount)
                                + theMesh.lodHdrs.Take(iLod).Sum(hdr1 => ByteAlign.To16Bytes(hdr1.TotalBytesIndices + hdr1.TotalBytesVertexes));

                        // In the mesh file, this LOD's data follows its float array, an
                        // 8-byte-per-joint block summed over every LOD, and the aligned
                        // vertex-plus-index blocks of all earlier LODs. For LOD 0 with
                        // FloatArrayOffset 0x400, FloatArrayBytes 0x40 and two LODs of 10 and 6
                        // joints, the start is 0x400 + 0x40 + 0x80 = 0x4C0.
                        stream.Position = offsetMeshInFile;

                        var br = new BinaryReader(stream);

                        // Creates one SubMesh per sub-header holding only its shader name; the
                        // vertex and index passes fill the same objects by position, so all three
                        // loops must walk subHdrs in the same order.
                        json_mesh.subMeshes = new SubMesh[lodHdr.subHdrs.Count];
                        {
                            var iSU = 0;
                            foreach (var currentSubHdr in lodHdr.subHdrs) {
                                var currentSub = json_mesh.subMeshes[iSU++] = new SubMesh();

                                // read shader name
                                mesh.Position = currentSubHdr.ShaderOffset;
                                currentSub.shader = Util.ReadStr(r);
                            }
                        }

                        // sw gathers a text line per vertex for the attribute formats that are not
                        // exported, with a "---" line before each sub-mesh.
                        var sw = new StringWriter();
                        var subHdrCounter = 0; // Fingers issue

                        // Absolute start positions of each sub-mesh's vertices and indices in the
                        // data stream, in sub-header order, used by the H2O templates.
                        var sub_offsetVertices = new List<long>(); // Fingers issue
                        var sub_offsetIndices = new List<long>();

                        stream.Position = offsetMeshInFile;
                        foreach (var currentSubHdr in lodHdr.subHdrs) {
                            // build BoneIndices-Remap-Table
                            var BoneIndices = new int[currentSubHdr.CountSubJointRef];
                            mesh.Position = currentSubHdr.OffsetSubJointRef;
                            for (int i = 0; i < currentSubHdr.CountSubJointRef; i++) {
                                BoneIndices[i] = r.ReadUInt16();
                            }

                            // Vertex blocks of the sub-meshes follow each other: each starts where
                            // the previous one's CountVertexes times VertexStride1 bytes ended,
                            // with no alignment in between.
                            sub_offsetVertices.Add(stream.Position);

                            // -1 means the attribute is not in this sub-mesh's format table; any
                            // other value is a byte offset inside one vertex record. If a type
                            // appears in two slots, the later slot wins.
                            var vertOff_D = -1;
                            var vertOff_P = -1;
                            var vertOff_DUV = -1;
                            var vertOff_NUV = -1;
                            var vertOff_BI = -1;
                            var vertOff_BW = -1;
                            var vertOff_TG = -1;
                            var vertOff_BTG = -1;
                            var vertOff_X = -1;
                            var vertOff_UN3 = -1;
                            var vertOff_UN4 = -1;
                            foreach (var vertFmt in currentSubHdr.VertexFormats1) {
                                if (vertFmt.w0 == (int)Vert.Vert_Positions_F) 
                                    vertOff_D = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_Positions_HF || vertFmt.w0 == (int)Vert.Vert_Positions_HF_plus) 
                                    vertOff_P = vertFmt.w2;

                                if (vertFmt.w0 == (int)Vert.Vert_Diffuse_UV) vertOff_DUV = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_Normals_UV) vertOff_NUV = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_Bone_Indices) vertOff_BI = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_Blend_Weights) vertOff_BW = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_Tangents) vertOff_TG = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_BiNormals) vertOff_BTG = vertFmt.w2;
                                if (vertFmt.w0 == (int)Vert.Vert_Unknown_Flag3) vertOff_X = vertFmt.w2;
                                if (vertFmt.w0 == 3075) vertOff_UN3 = vertFmt.w2;
                                if (vertFmt.w0 == 3333) vertOff_UN4 = vertFmt.w2;
                            }
                            sw.WriteLine("---");

                            // Picks the SubMesh by position through subHdrCounter, matching the
                            // one made for this sub-header in the shader pass.
                            var nVertex = currentSubHdr.CountVertexes;
                            var currentSub = json_mesh.subMeshes[subHdrCounter++]; // Fingers Issue
                            // vertexes is always allocated; the optional attribute arrays exist
                            // only when the format table lists them, so missing ones serialize as
                            // null.
                            currentSub.vertexes = new float[nVertex][];

                            if (-1 != vertOff_DUV)
                                currentSub.Diffuse_UV = new float[nVertex][];
                            if (-1 != vertOff_NUV)
                                currentSub.Normals_UV = new float[nVertex][];

                            if (-1 != vertOff_BI)
                                currentSub.Bone_Indices = new int[nVertex][];
                            if (-1 != vertOff_BW)
                                currentSub.Blend_Weights = new float[nVertex][];

                            if (-1 != vertOff_TG)
                                currentSub.Tangents = new float[nVertex][];
                            if (-1 != vertOff_BTG)
                                currentSub.BiNormals = new float[nVertex][];

                            // vertex
                            for (int iVert = 0; iVert < nVertex; iVert++) {
                                // Reads one whole VertexStride1-byte record and slices attributes
                                // out of it by offset, so the stream advances exactly one stride
                                // per vertex; with stride 24, positions at 0 and UV at 12, bytes
                                // 0-11 give x, y, z and bytes 12-15 give u, v.
                                var tmp = br.ReadBytes(currentSubHdr.VertexStride1); // read whole dump

                                // vertOff_D is read as three 4-byte floats and vertOff_P as three
                                // 2-byte values; when both are present vertOff_D wins, and when
                                // neither is, NotSupportedException ends the whole conversion.
                                if (vertOff_D != -1) // Read Vertex[3]
                                    currentSub.vertexes[iVert] =
                                        new float[] {
                                        BitConverter.ToSingle(tmp, vertOff_D),
                                        BitConverter.ToSingle(tmp, vertOff_D + 4),
                                        BitConverter.ToSingle(tmp, vertOff_D + 8)
                                    };
                                else if (vertOff_P != -1)
                                    currentSub.vertexes[iVert] =
                                        new float[] {
                                        HalfFloatUtility.ToFloat(tmp, vertOff_P),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_P + 2),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_P + 4)
                                    };
                                else throw new NotSupportedException();

                                if (vertOff_DUV != -1) // Diffuse UV map [2]
                                    currentSub.Diffuse_UV[iVert] =
                                        new float[] {
                                        HalfFloatUtility.ToFloat(tmp, vertOff_DUV),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_DUV + 2)
                                    };

                                if (vertOff_NUV != -1) // Normals UV map [2]
                                    currentSub.Normals_UV[iVert] =
                                        new float[] {
                                        HalfFloatUtility.ToFloat(tmp, vertOff_NUV),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_NUV + 2)
                                    };

                                // Each of the four bone bytes passes through both tables: byte 2
                                // with BoneIndices {5,7,9} and BonesRemap[9] = 41 gives 41.
                                if (vertOff_BI != -1) // Read Bone_Indices[4]
                                    currentSub.Bone_Indices[iVert] =
                                        new int[] {
                                        BonesRemap[BoneIndices[tmp[vertOff_BI]]],
                                        BonesRemap[BoneIndices[tmp[vertOff_BI + 1]]],
                                        BonesRemap[BoneIndices[tmp[vertOff_BI + 2]]],
                                        BonesRemap[BoneIndices[tmp[vertOff_BI + 3]]]
                                    };

                                // Weights are unsigned bytes scaled to 0..1; bytes 255, 128, 0, 0
                                // give 1, about 0.502, 0 and 0.
                                if (vertOff_BW != -1) // Read Blend_Weights [4]
                                    currentSub.Blend_Weights[iVert] =
                                        new float[] {
                                        tmp[vertOff_BW] / 255f,
                                        tmp[vertOff_BW + 1] / 255f,
                                        tmp[vertOff_BW + 2] / 255f,
                                        tmp[vertOff_BW + 3] / 255f
                                    };

                                if (vertOff_TG != -1) // Read Tangents[3]
                                    currentSub.Tangents[iVert] =
                                        new float[] {
                                        HalfFloatUtility.ToFloat(tmp, vertOff_TG),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_TG + 2),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_TG + 4)
                                    };

                                if (vertOff_BTG != -1) // Read BiNormals[3]
                                    currentSub.BiNormals[iVert] =
                                        new float[] {
                                        HalfFloatUtility.ToFloat(tmp, vertOff_BTG),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_BTG + 2),
                                        HalfFloatUtility.ToFloat(tmp, vertOff_BTG + 4)
                                    };

                                // This block and the two below only append text to sw and leave
                                // the SubMesh unchanged.
                                if (vertOff_X != -1) {
                                    sw.Write(" {4,6:0.000}, {5,6:0.000}, {6,6:0.000}, {7,6:0.000})"
                                        , BitConverter.ToUInt16(tmp, vertOff_X), BitConverter.ToUInt16(tmp, vertOff_X + 2), BitConverter.ToUInt16(tmp, vertOff_X + 4), BitConverter.ToUInt16(tmp, vertOff_X + 6)
                                        , HalfFloatUtility.ToFloat(tmp, vertOff_X), HalfFloatUtility.ToFloat(tmp, vertOff_X + 2), HalfFloatUtility.ToFloat(tmp, vertOff_X + 4), HalfFloatUtility.ToFloat(tmp, vertOff_X + 6)
                                    );
                                }
                                if (vertOff_UN3 != -1) {
                                    sw.Write(" | {0:X4} {1:X4}"
                                        , BitConverter.ToUInt16(tmp, vertOff_UN3), BitConverter.ToUInt16(tmp, vertOff_UN3 + 2)
                                    );
                                }
                                if (vertOff_UN4 != -1) {
                                    sw.Write(" | {0:X4} {1:X4}"
                                        , BitConverter.ToUInt16(tmp, vertOff_UN4), BitConverter.ToUInt16(tmp, vertOff_UN4 + 2)
                                    );
                                }

                                sw.WriteLine();
                            } // eo vertex
                            // eo each subHdr
                        }

                        // read indices
                        stream.Position = offsetMeshInFile + lodHdr.TotalBytesVertexes;

                        // Index data begins TotalBytesVertexes bytes after the LOD start, the size
                        // of the whole vertex area rather than a sum of the strides; iSubmesh
                        // pairs sub-headers with SubMeshes by order.
                        var iSubmesh = 0;
                        foreach (var currentSubHdr in lodHdr.subHdrs) {
                            // read indices: Align4
                            stream.Position = (stream.Position + 3) & ~3L;

                            // The rounding just above moves to the next multiple of 4 unless the
                            // position is already on one: 0x1A2 becomes 0x1A4 and 0x1A4 stays. The
                            // recorded offset is this aligned start.
                            sub_offsetIndices.Add(stream.Position);

                            // Each triangle is three unsigned 16-bit indices, so 100 triangles
                            // take 600 bytes before the next alignment step.
                            var nTris = currentSubHdr.CountTris;

                            var currentSub = json_mesh.subMeshes[iSubmesh++];

                            currentSub.indices = new int[nTris][];
                            for (int iTris = 0; iTris < nTris; iTris++) {
                                currentSub.indices[iTris] = new int[] { br.ReadUInt16(), br.ReadUInt16(), br.ReadUInt16() };
                            }
                        }

                        // H2O
                        if (ExportH2O) {
                            // Writes one .h2o per sub-mesh, named mesh_lod_sub with both counters
                            // starting at 1; the second sub-mesh of the first LOD of rock.mesh
                            // gives rock_1_2.h2o.
                            for (int i = 0; i < sub_offsetVertices.Count; i++) {
                                var currentSubHdr = lodHdr.subHdrs[i];

                                // UVPos is the offset of the first Diffuse_UV slot, or else of the
                                // first Normals_UV slot, or else 99 when neither exists.
                                var UVPos =
                                    currentSubHdr.VertexFormats1.Where(vf => vf.w0 == (int)Vert.Vert_Diffuse_UV).Select(vf => vf.w2)
                                    .Concat(currentSubHdr.VertexFormats1.Where(vf => vf.w0 == (int)Vert.Vert_Normals_UV).Select(vf => vf.w2))
                                    .Concat(new[] { 99 })
                                    .First();


                                // Offsets are filled in as hex with a 0x prefix and counts in
                                // decimal; the offsets are positions in whichever file was read,
                                // the mesh or the chunk.
                                File.WriteAllText(Path.Combine(dirConvTo, string.Format("{0}_{1}_{2}.h2o", Path.GetFileNameWithoutExtension(fpMesh), iLod + 1, i + 1)),
                                    Resources.TemplateH2O
                                    .Replace("[OffsetIndices]", "0x" + sub_offsetIndices[i].ToString("X"))
                                    .Replace("[OffsetVertices]", "0x" + sub_offsetVertices[i].ToString("X"))
                                    .Replace("[CountTris*3]", (currentSubHdr.CountTris * 3).ToString())
                                    .Replace("[VertexStride1]", currentSubHdr.VertexStride1.ToString())
                                    .Replace("[CountVertexes]", currentSubHdr.CountVertexes.ToString())
                                    .Replace("[UVPos]", UVPos.ToString())
                                    , Encoding.ASCII);

                                // For chunk data the chunk is copied beside the outputs as
                                // mesh_lod.chunk, overwriting any existing file of that name.
                                if (isChunk) {
                                    var fpChunkCopyTo = Path.Combine(dirConvTo, string.Format("{0}_{1}.chunk", Path.GetFileNameWithoutExtension(fpMesh), iLod + 1));
                                    File.Copy(fpChunk, fpChunkCopyTo, true);
                                }
                            }
                        }


                    }

                    // Serialized once per LOD and reused for both the .py and the .json output.
                    var jsonText = new StringWriter();
                    JsonSerializer.CreateDefault(new JsonSerializerSettings { Formatting = Formatting.Indented }).
                        Serialize(jsonText, json_mesh);

                    if (ExportPy) {
                        // The .py file is Resources.Base with the $JSON$ marker replaced by the
                        // indented JSON, named mesh-lodN.py with N counting from 1.
                        File.WriteAllText(Path.Combine(dirConvTo, string.Format("{0}-lod{1}.py", Path.GetFileNameWithoutExtension(fpMesh), iLod + 1)),
                            Resources.Base.Replace(
                            "$JSON$",
                            jsonText.ToString()
                            ));
                    }

                    // Writes the same JSON text to mesh-lodN.json.
                    if (ExportJson)
                        File.WriteAllText(Path.Combine(dirConvTo, string.Format("{0}-lod{1}.json", Path.GetFileNameWithoutExtension(fpMesh), iLod + 1)),
                            jsonText.ToString());
                } // eo each lod
            }
        } // eo Conv(fpMesh)
    }
} // eo namespace
