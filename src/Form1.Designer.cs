namespace DecMECMesh
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonConvertDDS2png = new System.Windows.Forms.Button();
            this.fbdResDir = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbExportOnlyFirstLOD = new System.Windows.Forms.CheckBox();
            this.cbH2O = new System.Windows.Forms.CheckBox();
            this.cbJson = new System.Windows.Forms.CheckBox();
            this.cbPy = new System.Windows.Forms.CheckBox();
            this.buttonConvertMesh = new System.Windows.Forms.Button();
            this.imageList32 = new System.Windows.Forms.ImageList(this.components);
            this.ofdMesh = new System.Windows.Forms.OpenFileDialog();
            this.fbdChunksDir = new System.Windows.Forms.FolderBrowserDialog();
            this.fbdSavePyTo = new System.Windows.Forms.FolderBrowserDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.buttonConvertDDS2png);
            this.groupBox1.Location = new System.Drawing.Point(13, 14);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(868, 182);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Convert dds textures to png";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(841, 32);
            this.label1.TabIndex = 2;
            this.label1.Text = "# 6,433 (9.3 GB) .dds files → 6,433 (4.9 GB) .png files in 25 mins.";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(34, 20);
            this.linkLabel1.Location = new System.Drawing.Point(7, 90);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(727, 39);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "# Get texconv.exe from github.com Microsoft/DirectXTex";
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonConvertDDS2png
            // 
            this.buttonConvertDDS2png.AutoSize = true;
            this.buttonConvertDDS2png.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonConvertDDS2png.Location = new System.Drawing.Point(8, 43);
            this.buttonConvertDDS2png.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonConvertDDS2png.Name = "buttonConvertDDS2png";
            this.buttonConvertDDS2png.Size = new System.Drawing.Size(205, 42);
            this.buttonConvertDDS2png.TabIndex = 0;
            this.buttonConvertDDS2png.Text = "Make bat file...";
            this.buttonConvertDDS2png.UseVisualStyleBackColor = true;
            this.buttonConvertDDS2png.Click += new System.EventHandler(this.buttonConvertDDS2png_Click);
            // 
            // fbdResDir
            // 
            this.fbdResDir.Description = "Select \"MEC\\bundles\\res\"";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cbExportOnlyFirstLOD);
            this.groupBox2.Controls.Add(this.cbH2O);
            this.groupBox2.Controls.Add(this.cbJson);
            this.groupBox2.Controls.Add(this.cbPy);
            this.groupBox2.Controls.Add(this.buttonConvertMesh);
            this.groupBox2.Location = new System.Drawing.Point(13, 204);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(869, 318);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Convert .mesh to .py for Blender";
            // 
            // cbExportOnlyFirstLOD
            // 
            this.cbExportOnlyFirstLOD.AutoSize = true;
            this.cbExportOnlyFirstLOD.Checked = global::DecMECMesh.Properties.Settings.Default.ExportOnlyFirstLOD;
            this.cbExportOnlyFirstLOD.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DecMECMesh.Properties.Settings.Default, "ExportOnlyFirstLOD", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportOnlyFirstLOD.Location = new System.Drawing.Point(422, 119);
            this.cbExportOnlyFirstLOD.Name = "cbExportOnlyFirstLOD";
            this.cbExportOnlyFirstLOD.Size = new System.Drawing.Size(297, 36);
            this.cbExportOnlyFirstLOD.TabIndex = 4;
            this.cbExportOnlyFirstLOD.Text = "Export only first LOD";
            this.cbExportOnlyFirstLOD.UseVisualStyleBackColor = true;
            this.cbExportOnlyFirstLOD.CheckedChanged += new System.EventHandler(this.cbExport_CheckedChanged);
            // 
            // cbH2O
            // 
            this.cbH2O.AutoSize = true;
            this.cbH2O.Checked = global::DecMECMesh.Properties.Settings.Default.ExportH2O;
            this.cbH2O.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbH2O.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DecMECMesh.Properties.Settings.Default, "ExportH2O", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbH2O.Location = new System.Drawing.Point(6, 161);
            this.cbH2O.Name = "cbH2O";
            this.cbH2O.Size = new System.Drawing.Size(184, 36);
            this.cbH2O.TabIndex = 2;
            this.cbH2O.Text = "Export .h2o";
            this.cbH2O.UseVisualStyleBackColor = true;
            this.cbH2O.CheckedChanged += new System.EventHandler(this.cbExport_CheckedChanged);
            // 
            // cbJson
            // 
            this.cbJson.AutoSize = true;
            this.cbJson.Checked = global::DecMECMesh.Properties.Settings.Default.ExportJson;
            this.cbJson.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbJson.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DecMECMesh.Properties.Settings.Default, "ExportJson", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbJson.Location = new System.Drawing.Point(6, 203);
            this.cbJson.Name = "cbJson";
            this.cbJson.Size = new System.Drawing.Size(188, 36);
            this.cbJson.TabIndex = 3;
            this.cbJson.Text = "Export .json";
            this.cbJson.UseVisualStyleBackColor = true;
            this.cbJson.CheckedChanged += new System.EventHandler(this.cbExport_CheckedChanged);
            // 
            // cbPy
            // 
            this.cbPy.AutoSize = true;
            this.cbPy.Checked = global::DecMECMesh.Properties.Settings.Default.ExportPy;
            this.cbPy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DecMECMesh.Properties.Settings.Default, "ExportPy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbPy.Location = new System.Drawing.Point(6, 119);
            this.cbPy.Name = "cbPy";
            this.cbPy.Size = new System.Drawing.Size(350, 36);
            this.cbPy.TabIndex = 1;
            this.cbPy.Text = "Export .py  BlenderScript";
            this.cbPy.UseVisualStyleBackColor = true;
            this.cbPy.CheckedChanged += new System.EventHandler(this.cbExport_CheckedChanged);
            // 
            // buttonConvertMesh
            // 
            this.buttonConvertMesh.AllowDrop = true;
            this.buttonConvertMesh.AutoSize = true;
            this.buttonConvertMesh.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonConvertMesh.Image = global::DecMECMesh.Properties.Resources.DROP1PG;
            this.buttonConvertMesh.Location = new System.Drawing.Point(8, 39);
            this.buttonConvertMesh.Name = "buttonConvertMesh";
            this.buttonConvertMesh.Size = new System.Drawing.Size(335, 74);
            this.buttonConvertMesh.TabIndex = 0;
            this.buttonConvertMesh.Text = "Drop file(s) or folder(s) …";
            this.buttonConvertMesh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonConvertMesh.UseVisualStyleBackColor = true;
            this.buttonConvertMesh.Click += new System.EventHandler(this.buttonConvertMesh_Click);
            this.buttonConvertMesh.DragDrop += new System.Windows.Forms.DragEventHandler(this.buttonConvertMesh_DragDrop);
            this.buttonConvertMesh.DragEnter += new System.Windows.Forms.DragEventHandler(this.buttonConvertMesh_DragEnter);
            // 
            // imageList32
            // 
            this.imageList32.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.imageList32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ofdMesh
            // 
            this.ofdMesh.DefaultExt = "mesh";
            this.ofdMesh.Filter = "*.mesh|*.mesh";
            this.ofdMesh.Multiselect = true;
            // 
            // fbdChunksDir
            // 
            this.fbdChunksDir.Description = "Select \"MEC\\chunks\"";
            // 
            // fbdSavePyTo
            // 
            this.fbdSavePyTo.Description = "Select a folder to save .py files";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(359, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(229, 64);
            this.label2.TabIndex = 6;
            this.label2.Text = "*.mesh\r\nor skeleton_*.ebx";
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(914, 587);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Arial", 14F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DecMECMesh";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonConvertDDS2png;
        private System.Windows.Forms.FolderBrowserDialog fbdResDir;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonConvertMesh;
        private System.Windows.Forms.ImageList imageList32;
        private System.Windows.Forms.OpenFileDialog ofdMesh;
        private System.Windows.Forms.FolderBrowserDialog fbdChunksDir;
        private System.Windows.Forms.FolderBrowserDialog fbdSavePyTo;
        private System.Windows.Forms.CheckBox cbPy;
        private System.Windows.Forms.CheckBox cbH2O;
        private System.Windows.Forms.CheckBox cbExportOnlyFirstLOD;
        private System.Windows.Forms.CheckBox cbJson;
        private System.Windows.Forms.Label label2;
    }
}
