namespace DecMECMesh
{
    partial class ConvMeshForm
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
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.bwConv = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.ForeColor = System.Drawing.Color.Black;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(1059, 371);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // bwConv
            // 
            this.bwConv.WorkerSupportsCancellation = true;
            this.bwConv.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwConv_DoWork);
            this.bwConv.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwConv_ProgressChanged);
            this.bwConv.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwConv_RunWorkerCompleted);
            // 
            // ConvMeshForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1059, 371);
            this.Controls.Add(this.richTextBox1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.Name = "ConvMeshForm";
            this.Text = "ConvMeshForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConvMeshForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox richTextBox1;
        public System.ComponentModel.BackgroundWorker bwConv;
    }
}
