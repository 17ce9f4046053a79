/*
 * Main window with two tools. The first writes a batch file that runs texconv on every .dds file
 * under a chosen folder. The second sends picked or dropped paths to a new ConvMeshForm. The
 * export checkboxes are data-bound to Settings and saved on every change. The chosen folders are
 * also stored in Settings.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DecMECMesh.Properties;

namespace DecMECMesh
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void buttonConvertDDS2png_Click(object sender, EventArgs e)
        {
            fbdResDir.SelectedPath = Settings.Default.DirRes;
            if (fbdResDir.ShowDialog(this) != DialogResult.OK)
                return;
            Settings.Default.DirRes = fbdResDir.SelectedPath;
            Settings.Default.Save();
            var conv = new StringWriter();
            // Paths are written relative to %RESDIR%. With "D:\res" selected, "D:\res\a\b.dds"
            // becomes %TEXCONV% -o "%RESDIR%\a" "%RESDIR%\a\b.dds".
            conv.WriteLine("SET RESDIR={0}", fbdResDir.SelectedPath);
            conv.WriteLine("SET TEXCONV=texconv.exe -f R8G8B8A8_UNORM_SRGB -ft png ");
            using (WorkInProgress.Create(this))
            {
                foreach (var path in Directory.GetFiles(fbdResDir.SelectedPath, "*.dds", SearchOption.AllDirectories))
                {
                    conv.WriteLine("%TEXCONV% -o \"{0}\" \"{1}\"",
                        Path.GetDirectoryName(path).Replace(fbdResDir.SelectedPath, "%RESDIR%"),
                        path.Replace(fbdResDir.SelectedPath, "%RESDIR%"));
                }
            }
            // This gives "Convert-dds-textures-to-png.bat" next to the executable; it is
            // overwritten on each run.
            var bat = Path.Combine(Application.StartupPath, "Convert dds textures to png.bat".Replace(' ', '-'));
            // The file is written in the OEM code page, which cmd reads batch files in by default.
            File.WriteAllText(bat, conv.ToString(), Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage));
            MessageBox.Show(this, "Batch file written. Please run:\n\n" + bat, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://github.com/Microsoft/DirectXTex/releases");
        }

        private void buttonConvertMesh_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, limited to the effects the source allows.
            e.Effect = e.AllowedEffect & (e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None);
        }

        private void buttonConvertMesh_DragDrop(object sender, DragEventArgs e)
        {
            var alfp = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (alfp != null)
                SynchronizationContext.Current.Post((x) => { ConvertMeshFiles(alfp); }, null);
        }

        private void ConvertMeshFiles(string[] alAny)
        {
            this.Activate();
            fbdChunksDir.SelectedPath = Settings.Default.DirChunks;
            if (fbdChunksDir.ShowDialog() != DialogResult.OK)
                return;
            // The chunks folder must be saved before the worker starts, because DoWork reads
            // DirChunks from Settings.
            Settings.Default.DirChunks = fbdChunksDir.SelectedPath;
            Settings.Default.Save();
            var cmf = new ConvMeshForm();
            cmf.Show(this);
            // The string array passed here is what DoWork casts e.Argument back to.
            cmf.bwConv.RunWorkerAsync(alAny);
        }

        private void buttonConvertMesh_Click(object sender, EventArgs e)
        {
            if (ofdMesh.ShowDialog() != DialogResult.OK)
                return;
            ConvertMeshFiles(ofdMesh.FileNames);
        }

        private void cbExport_CheckedChanged(object sender, EventArgs e)
        {
            // The binding has already written the new value to Settings, so saving here persists
            // it immediately.
            Settings.Default.Save();
        }

    }
}
