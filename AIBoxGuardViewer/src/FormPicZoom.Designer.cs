using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    partial class FormPicZoom
    {
        private IContainer components = null;
        private PictureBox PicImg;
        private Button BtnRecPlay;
        private Label LblEventInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PicImg = new System.Windows.Forms.PictureBox();
            this.BtnRecPlay = new System.Windows.Forms.Button();
            this.LblEventInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PicImg)).BeginInit();
            this.SuspendLayout();
            // 
            // PicImg
            // 
            this.PicImg.BackColor = System.Drawing.Color.Black;
            this.PicImg.Location = new System.Drawing.Point(181, 3);
            this.PicImg.Name = "PicImg";
            this.PicImg.Size = new System.Drawing.Size(1614, 908);
            this.PicImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicImg.TabIndex = 0;
            this.PicImg.TabStop = false;
            this.PicImg.Click += new System.EventHandler(this.PicImg_Click);
            // 
            // BtnRecPlay
            // 
            this.BtnRecPlay.Location = new System.Drawing.Point(102, 106);
            this.BtnRecPlay.Name = "BtnRecPlay";
            this.BtnRecPlay.Size = new System.Drawing.Size(76, 40);
            this.BtnRecPlay.TabIndex = 2;
            this.BtnRecPlay.Text = "動画再生";
            this.BtnRecPlay.UseVisualStyleBackColor = true;
            this.BtnRecPlay.Click += new System.EventHandler(this.BtnRecPlay_Click);
            // 
            // LblEventInfo
            // 
            this.LblEventInfo.BackColor = System.Drawing.Color.DimGray;
            this.LblEventInfo.ForeColor = System.Drawing.Color.White;
            this.LblEventInfo.Location = new System.Drawing.Point(3, 3);
            this.LblEventInfo.Name = "LblEventInfo";
            this.LblEventInfo.Size = new System.Drawing.Size(175, 100);
            this.LblEventInfo.TabIndex = 3;
            // 
            // FormPicZoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1798, 913);
            this.ControlBox = false;
            this.Controls.Add(this.BtnRecPlay);
            this.Controls.Add(this.LblEventInfo);
            this.Controls.Add(this.PicImg);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FormPicZoom";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Click += new System.EventHandler(this.FormPicZoom_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPicZoom_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.PicImg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
