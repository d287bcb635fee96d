namespace AIBoxGuardViewer
{
    partial class FormRecPlay
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.LblEventInfo = new System.Windows.Forms.Label();
            this.PicVideo = new System.Windows.Forms.PictureBox();
            this.BtnPlay = new System.Windows.Forms.Button();
            this.BtnBrk = new System.Windows.Forms.Button();
            this.BtnStop = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideo)).BeginInit();
            this.SuspendLayout();
            // 
            // LblEventInfo
            // 
            this.LblEventInfo.AutoSize = true;
            this.LblEventInfo.Location = new System.Drawing.Point(12, 12);
            this.LblEventInfo.Name = "LblEventInfo";
            this.LblEventInfo.Size = new System.Drawing.Size(0, 18);
            this.LblEventInfo.TabIndex = 0;
            // 
            // PicVideo
            // 
            this.PicVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PicVideo.BackColor = System.Drawing.Color.Black;
            this.PicVideo.Location = new System.Drawing.Point(12, 40);
            this.PicVideo.Name = "PicVideo";
            this.PicVideo.Size = new System.Drawing.Size(800, 450);
            this.PicVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicVideo.TabIndex = 1;
            this.PicVideo.TabStop = false;
            // 
            // BtnPlay
            // 
            this.BtnPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnPlay.Image = global::AIBoxGuardViewer.Properties.Resources.play;
            this.BtnPlay.Location = new System.Drawing.Point(12, 500);
            this.BtnPlay.Name = "BtnPlay";
            this.BtnPlay.Size = new System.Drawing.Size(100, 32);
            this.BtnPlay.TabIndex = 2;
            this.BtnPlay.Text = "再生";
            this.BtnPlay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnPlay.UseVisualStyleBackColor = true;
            this.BtnPlay.Click += new System.EventHandler(this.BtnPlay_Click);
            // 
            // BtnBrk
            // 
            this.BtnBrk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnBrk.Image = global::AIBoxGuardViewer.Properties.Resources.brk;
            this.BtnBrk.Location = new System.Drawing.Point(118, 500);
            this.BtnBrk.Name = "BtnBrk";
            this.BtnBrk.Size = new System.Drawing.Size(100, 32);
            this.BtnBrk.TabIndex = 3;
            this.BtnBrk.Text = "一時停止";
            this.BtnBrk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnBrk.UseVisualStyleBackColor = true;
            this.BtnBrk.Click += new System.EventHandler(this.BtnBrk_Click);
            // 
            // BtnStop
            // 
            this.BtnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnStop.Image = global::AIBoxGuardViewer.Properties.Resources.stop;
            this.BtnStop.Location = new System.Drawing.Point(224, 500);
            this.BtnStop.Name = "BtnStop";
            this.BtnStop.Size = new System.Drawing.Size(100, 32);
            this.BtnStop.TabIndex = 4;
            this.BtnStop.Text = "停止";
            this.BtnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnStop.UseVisualStyleBackColor = true;
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
            // 
            // FormRecPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(824, 544);
            this.Controls.Add(this.BtnStop);
            this.Controls.Add(this.BtnBrk);
            this.Controls.Add(this.BtnPlay);
            this.Controls.Add(this.PicVideo);
            this.Controls.Add(this.LblEventInfo);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRecPlay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "録画再生";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormRecPlay_FormClosed);
            this.Shown += new System.EventHandler(this.FormRecPlay_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PicVideo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblEventInfo;
        private System.Windows.Forms.PictureBox PicVideo;
        private System.Windows.Forms.Button BtnPlay;
        private System.Windows.Forms.Button BtnBrk;
        private System.Windows.Forms.Button BtnStop;
    }
}
