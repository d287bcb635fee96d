namespace AIBoxGuardViewer
{
    partial class FormSetApl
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.LblAIBoxIP = new System.Windows.Forms.Label();
            this.TxtBoxAIBoxIP = new System.Windows.Forms.TextBox();
            this.GrpAIBox = new System.Windows.Forms.GroupBox();
            this.TxtBoxMac = new System.Windows.Forms.TextBox();
            this.LblAIBoxRtspPortGuid = new System.Windows.Forms.Label();
            this.LblAIBoxPortGuid = new System.Windows.Forms.Label();
            this.LblMac = new System.Windows.Forms.Label();
            this.BtnConnect = new System.Windows.Forms.Button();
            this.NumAIBoxRtspPort = new System.Windows.Forms.NumericUpDown();
            this.NumAIBoxPort = new System.Windows.Forms.NumericUpDown();
            this.LblAIBoxPass = new System.Windows.Forms.Label();
            this.LblAIBoxUser = new System.Windows.Forms.Label();
            this.TxtBoxAIBoxPass = new System.Windows.Forms.TextBox();
            this.TxtBoxAIBoxUser = new System.Windows.Forms.TextBox();
            this.LblAIBoxRtspPort = new System.Windows.Forms.Label();
            this.RadBtnHttp = new System.Windows.Forms.RadioButton();
            this.RadBtnHttps = new System.Windows.Forms.RadioButton();
            this.LblAIBoxPort = new System.Windows.Forms.Label();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.GrpEventLog = new System.Windows.Forms.GroupBox();
            this.LblEventLog2 = new System.Windows.Forms.Label();
            this.NumEventLog = new System.Windows.Forms.NumericUpDown();
            this.LblEventLog = new System.Windows.Forms.Label();
            this.BtnPass = new System.Windows.Forms.Button();
            this.GrpAIBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumAIBoxRtspPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumAIBoxPort)).BeginInit();
            this.GrpEventLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumEventLog)).BeginInit();
            this.SuspendLayout();
            // 
            // LblAIBoxIP
            // 
            this.LblAIBoxIP.AutoSize = true;
            this.LblAIBoxIP.Location = new System.Drawing.Point(16, 35);
            this.LblAIBoxIP.Name = "LblAIBoxIP";
            this.LblAIBoxIP.Size = new System.Drawing.Size(20, 18);
            this.LblAIBoxIP.TabIndex = 0;
            this.LblAIBoxIP.Text = "IP";
            // 
            // TxtBoxAIBoxIP
            // 
            this.TxtBoxAIBoxIP.Location = new System.Drawing.Point(54, 32);
            this.TxtBoxAIBoxIP.MaxLength = 40;
            this.TxtBoxAIBoxIP.Name = "TxtBoxAIBoxIP";
            this.TxtBoxAIBoxIP.Size = new System.Drawing.Size(264, 25);
            this.TxtBoxAIBoxIP.TabIndex = 1;
            this.TxtBoxAIBoxIP.TextChanged += new System.EventHandler(this.TxtBoxAIBoxIP_TextChanged);
            // 
            // GrpAIBox
            // 
            this.GrpAIBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpAIBox.Controls.Add(this.BtnPass);
            this.GrpAIBox.Controls.Add(this.TxtBoxMac);
            this.GrpAIBox.Controls.Add(this.LblAIBoxRtspPortGuid);
            this.GrpAIBox.Controls.Add(this.LblAIBoxPortGuid);
            this.GrpAIBox.Controls.Add(this.LblMac);
            this.GrpAIBox.Controls.Add(this.BtnConnect);
            this.GrpAIBox.Controls.Add(this.NumAIBoxRtspPort);
            this.GrpAIBox.Controls.Add(this.NumAIBoxPort);
            this.GrpAIBox.Controls.Add(this.LblAIBoxPass);
            this.GrpAIBox.Controls.Add(this.LblAIBoxUser);
            this.GrpAIBox.Controls.Add(this.TxtBoxAIBoxPass);
            this.GrpAIBox.Controls.Add(this.TxtBoxAIBoxUser);
            this.GrpAIBox.Controls.Add(this.LblAIBoxRtspPort);
            this.GrpAIBox.Controls.Add(this.RadBtnHttp);
            this.GrpAIBox.Controls.Add(this.RadBtnHttps);
            this.GrpAIBox.Controls.Add(this.LblAIBoxPort);
            this.GrpAIBox.Controls.Add(this.TxtBoxAIBoxIP);
            this.GrpAIBox.Controls.Add(this.LblAIBoxIP);
            this.GrpAIBox.Location = new System.Drawing.Point(12, 12);
            this.GrpAIBox.Name = "GrpAIBox";
            this.GrpAIBox.Size = new System.Drawing.Size(418, 279);
            this.GrpAIBox.TabIndex = 0;
            this.GrpAIBox.TabStop = false;
            this.GrpAIBox.Text = "AI BOX 接続設定";
            // 
            // TxtBoxMac
            // 
            this.TxtBoxMac.Location = new System.Drawing.Point(152, 239);
            this.TxtBoxMac.MaxLength = 17;
            this.TxtBoxMac.Name = "TxtBoxMac";
            this.TxtBoxMac.ReadOnly = true;
            this.TxtBoxMac.Size = new System.Drawing.Size(170, 25);
            this.TxtBoxMac.TabIndex = 9;
            // 
            // LblAIBoxRtspPortGuid
            // 
            this.LblAIBoxRtspPortGuid.AutoSize = true;
            this.LblAIBoxRtspPortGuid.ForeColor = System.Drawing.Color.Red;
            this.LblAIBoxRtspPortGuid.Location = new System.Drawing.Point(187, 203);
            this.LblAIBoxRtspPortGuid.Name = "LblAIBoxRtspPortGuid";
            this.LblAIBoxRtspPortGuid.Size = new System.Drawing.Size(168, 18);
            this.LblAIBoxRtspPortGuid.TabIndex = 0;
            this.LblAIBoxRtspPortGuid.Text = "※デフォルト値は5554です。";
            // 
            // LblAIBoxPortGuid
            // 
            this.LblAIBoxPortGuid.AutoSize = true;
            this.LblAIBoxPortGuid.ForeColor = System.Drawing.Color.Red;
            this.LblAIBoxPortGuid.Location = new System.Drawing.Point(151, 68);
            this.LblAIBoxPortGuid.Name = "LblAIBoxPortGuid";
            this.LblAIBoxPortGuid.Size = new System.Drawing.Size(168, 18);
            this.LblAIBoxPortGuid.TabIndex = 0;
            this.LblAIBoxPortGuid.Text = "※デフォルト値は8443です。";
            // 
            // LblMac
            // 
            this.LblMac.AutoSize = true;
            this.LblMac.Location = new System.Drawing.Point(16, 242);
            this.LblMac.Name = "LblMac";
            this.LblMac.Size = new System.Drawing.Size(130, 18);
            this.LblMac.TabIndex = 0;
            this.LblMac.Text = "AI BOX MAC Address";
            // 
            // BtnConnect
            // 
            this.BtnConnect.Enabled = false;
            this.BtnConnect.Location = new System.Drawing.Point(318, 147);
            this.BtnConnect.Name = "BtnConnect";
            this.BtnConnect.Size = new System.Drawing.Size(84, 35);
            this.BtnConnect.TabIndex = 10;
            this.BtnConnect.Text = "接続テスト";
            this.BtnConnect.UseVisualStyleBackColor = true;
            this.BtnConnect.Click += new System.EventHandler(this.BtnConnect_Click);
            // 
            // NumAIBoxRtspPort
            // 
            this.NumAIBoxRtspPort.Location = new System.Drawing.Point(90, 200);
            this.NumAIBoxRtspPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumAIBoxRtspPort.Name = "NumAIBoxRtspPort";
            this.NumAIBoxRtspPort.Size = new System.Drawing.Size(91, 25);
            this.NumAIBoxRtspPort.TabIndex = 8;
            // 
            // NumAIBoxPort
            // 
            this.NumAIBoxPort.Location = new System.Drawing.Point(54, 65);
            this.NumAIBoxPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumAIBoxPort.Name = "NumAIBoxPort";
            this.NumAIBoxPort.Size = new System.Drawing.Size(91, 25);
            this.NumAIBoxPort.TabIndex = 2;
            // 
            // LblAIBoxPass
            // 
            this.LblAIBoxPass.AutoSize = true;
            this.LblAIBoxPass.Location = new System.Drawing.Point(16, 160);
            this.LblAIBoxPass.Name = "LblAIBoxPass";
            this.LblAIBoxPass.Size = new System.Drawing.Size(63, 18);
            this.LblAIBoxPass.TabIndex = 0;
            this.LblAIBoxPass.Text = "Password";
            // 
            // LblAIBoxUser
            // 
            this.LblAIBoxUser.AutoSize = true;
            this.LblAIBoxUser.Location = new System.Drawing.Point(16, 127);
            this.LblAIBoxUser.Name = "LblAIBoxUser";
            this.LblAIBoxUser.Size = new System.Drawing.Size(35, 18);
            this.LblAIBoxUser.TabIndex = 0;
            this.LblAIBoxUser.Text = "User";
            // 
            // TxtBoxAIBoxPass
            // 
            this.TxtBoxAIBoxPass.Location = new System.Drawing.Point(90, 157);
            this.TxtBoxAIBoxPass.MaxLength = 30;
            this.TxtBoxAIBoxPass.Name = "TxtBoxAIBoxPass";
            this.TxtBoxAIBoxPass.Size = new System.Drawing.Size(150, 25);
            this.TxtBoxAIBoxPass.TabIndex = 6;
            this.TxtBoxAIBoxPass.UseSystemPasswordChar = true;
            // 
            // TxtBoxAIBoxUser
            // 
            this.TxtBoxAIBoxUser.Location = new System.Drawing.Point(90, 124);
            this.TxtBoxAIBoxUser.MaxLength = 30;
            this.TxtBoxAIBoxUser.Name = "TxtBoxAIBoxUser";
            this.TxtBoxAIBoxUser.Size = new System.Drawing.Size(150, 25);
            this.TxtBoxAIBoxUser.TabIndex = 5;
            // 
            // LblAIBoxRtspPort
            // 
            this.LblAIBoxRtspPort.AutoSize = true;
            this.LblAIBoxRtspPort.Location = new System.Drawing.Point(16, 203);
            this.LblAIBoxRtspPort.Name = "LblAIBoxRtspPort";
            this.LblAIBoxRtspPort.Size = new System.Drawing.Size(67, 18);
            this.LblAIBoxRtspPort.TabIndex = 0;
            this.LblAIBoxRtspPort.Text = "RTSP Port";
            // 
            // RadBtnHttp
            // 
            this.RadBtnHttp.AutoSize = true;
            this.RadBtnHttp.Location = new System.Drawing.Point(19, 98);
            this.RadBtnHttp.Name = "RadBtnHttp";
            this.RadBtnHttp.Size = new System.Drawing.Size(58, 22);
            this.RadBtnHttp.TabIndex = 3;
            this.RadBtnHttp.Text = "HTTP";
            this.RadBtnHttp.UseVisualStyleBackColor = true;
            // 
            // RadBtnHttps
            // 
            this.RadBtnHttps.AutoSize = true;
            this.RadBtnHttps.Checked = true;
            this.RadBtnHttps.Location = new System.Drawing.Point(84, 98);
            this.RadBtnHttps.Name = "RadBtnHttps";
            this.RadBtnHttps.Size = new System.Drawing.Size(66, 22);
            this.RadBtnHttps.TabIndex = 4;
            this.RadBtnHttps.TabStop = true;
            this.RadBtnHttps.Text = "HTTPS";
            this.RadBtnHttps.UseVisualStyleBackColor = true;
            // 
            // LblAIBoxPort
            // 
            this.LblAIBoxPort.AutoSize = true;
            this.LblAIBoxPort.Location = new System.Drawing.Point(16, 68);
            this.LblAIBoxPort.Name = "LblAIBoxPort";
            this.LblAIBoxPort.Size = new System.Drawing.Size(32, 18);
            this.LblAIBoxPort.TabIndex = 0;
            this.LblAIBoxPort.Text = "Port";
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOk.Location = new System.Drawing.Point(224, 388);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(100, 29);
            this.BtnOk.TabIndex = 2;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(330, 388);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(100, 29);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // GrpEventLog
            // 
            this.GrpEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpEventLog.Controls.Add(this.LblEventLog2);
            this.GrpEventLog.Controls.Add(this.NumEventLog);
            this.GrpEventLog.Controls.Add(this.LblEventLog);
            this.GrpEventLog.Location = new System.Drawing.Point(12, 297);
            this.GrpEventLog.Name = "GrpEventLog";
            this.GrpEventLog.Size = new System.Drawing.Size(418, 79);
            this.GrpEventLog.TabIndex = 1;
            this.GrpEventLog.TabStop = false;
            this.GrpEventLog.Text = "イベントログ設定";
            // 
            // LblEventLog2
            // 
            this.LblEventLog2.AutoSize = true;
            this.LblEventLog2.Location = new System.Drawing.Point(220, 34);
            this.LblEventLog2.Name = "LblEventLog2";
            this.LblEventLog2.Size = new System.Drawing.Size(20, 18);
            this.LblEventLog2.TabIndex = 2;
            this.LblEventLog2.Text = "件";
            // 
            // NumEventLog
            // 
            this.NumEventLog.Location = new System.Drawing.Point(126, 32);
            this.NumEventLog.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.NumEventLog.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NumEventLog.Name = "NumEventLog";
            this.NumEventLog.Size = new System.Drawing.Size(87, 25);
            this.NumEventLog.TabIndex = 1;
            this.NumEventLog.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.NumEventLog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumEventLog_KeyPress);
            this.NumEventLog.Leave += new System.EventHandler(this.NumEventLog_Leave);
            // 
            // LblEventLog
            // 
            this.LblEventLog.AutoSize = true;
            this.LblEventLog.Location = new System.Drawing.Point(16, 34);
            this.LblEventLog.Name = "LblEventLog";
            this.LblEventLog.Size = new System.Drawing.Size(104, 18);
            this.LblEventLog.TabIndex = 0;
            this.LblEventLog.Text = "ログ保存件数制限";
            // 
            // BtnPass
            // 
            this.BtnPass.Location = new System.Drawing.Point(246, 157);
            this.BtnPass.Name = "BtnPass";
            this.BtnPass.Size = new System.Drawing.Size(48, 25);
            this.BtnPass.TabIndex = 7;
            this.BtnPass.Text = "表示";
            this.BtnPass.UseVisualStyleBackColor = true;
            this.BtnPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtnPass_KeyDown);
            this.BtnPass.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BtnPass_KeyUp);
            this.BtnPass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnPass_MouseDown);
            this.BtnPass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnPass_MouseUp);
            // 
            // FormSetApl
            // 
            this.AcceptButton = this.BtnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(442, 429);
            this.Controls.Add(this.GrpEventLog);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.GrpAIBox);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetApl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アプリケーション設定";
            this.Load += new System.EventHandler(this.FormSetApl_Load);
            this.GrpAIBox.ResumeLayout(false);
            this.GrpAIBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumAIBoxRtspPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumAIBoxPort)).EndInit();
            this.GrpEventLog.ResumeLayout(false);
            this.GrpEventLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumEventLog)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblAIBoxIP;
        private System.Windows.Forms.TextBox TxtBoxAIBoxIP;
        private System.Windows.Forms.GroupBox GrpAIBox;
        private System.Windows.Forms.Label LblAIBoxRtspPort;
        private System.Windows.Forms.RadioButton RadBtnHttp;
        private System.Windows.Forms.RadioButton RadBtnHttps;
        private System.Windows.Forms.Label LblAIBoxPort;
        private System.Windows.Forms.TextBox TxtBoxAIBoxUser;
        private System.Windows.Forms.TextBox TxtBoxAIBoxPass;
        private System.Windows.Forms.NumericUpDown NumAIBoxRtspPort;
        private System.Windows.Forms.NumericUpDown NumAIBoxPort;
        private System.Windows.Forms.Label LblAIBoxPass;
        private System.Windows.Forms.Label LblAIBoxUser;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnConnect;
        private System.Windows.Forms.TextBox TxtBoxMac;
        private System.Windows.Forms.Label LblMac;
        private System.Windows.Forms.GroupBox GrpEventLog;
        private System.Windows.Forms.Label LblEventLog2;
        private System.Windows.Forms.NumericUpDown NumEventLog;
        private System.Windows.Forms.Label LblEventLog;
        private System.Windows.Forms.Label LblAIBoxRtspPortGuid;
        private System.Windows.Forms.Label LblAIBoxPortGuid;
        private System.Windows.Forms.Button BtnPass;
    }
}
