namespace AIBoxGuardViewer
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.TableLayoutPanelCam = new System.Windows.Forms.TableLayoutPanel();
            this.GrpBoxArm = new System.Windows.Forms.GroupBox();
            this.LblArmName8 = new System.Windows.Forms.Label();
            this.LblArmName7 = new System.Windows.Forms.Label();
            this.LblArmName6 = new System.Windows.Forms.Label();
            this.LblArmName5 = new System.Windows.Forms.Label();
            this.LblArmName4 = new System.Windows.Forms.Label();
            this.LblArmName3 = new System.Windows.Forms.Label();
            this.LblArmName2 = new System.Windows.Forms.Label();
            this.LblArmName1 = new System.Windows.Forms.Label();
            this.BtnArmOff = new System.Windows.Forms.Button();
            this.BtnArmOn = new System.Windows.Forms.Button();
            this.ChkArm8 = new System.Windows.Forms.CheckBox();
            this.ChkArm7 = new System.Windows.Forms.CheckBox();
            this.ChkArm6 = new System.Windows.Forms.CheckBox();
            this.ChkArm5 = new System.Windows.Forms.CheckBox();
            this.ChkArm4 = new System.Windows.Forms.CheckBox();
            this.ChkArm3 = new System.Windows.Forms.CheckBox();
            this.ChkArm2 = new System.Windows.Forms.CheckBox();
            this.ChkArm1 = new System.Windows.Forms.CheckBox();
            this.ChkArmAll = new System.Windows.Forms.CheckBox();
            this.LblArmCam8 = new System.Windows.Forms.Label();
            this.LblArmCam7 = new System.Windows.Forms.Label();
            this.LblArmCam6 = new System.Windows.Forms.Label();
            this.LblArmCam5 = new System.Windows.Forms.Label();
            this.LblArmCam4 = new System.Windows.Forms.Label();
            this.LblArmCam3 = new System.Windows.Forms.Label();
            this.LblArmCam2 = new System.Windows.Forms.Label();
            this.LblArmCam1 = new System.Windows.Forms.Label();
            this.PnlSnapshot = new System.Windows.Forms.Panel();
            this.PicSnapshot = new System.Windows.Forms.PictureBox();
            this.GrpBoxRelay = new System.Windows.Forms.GroupBox();
            this.BtnRelayOff = new System.Windows.Forms.Button();
            this.LblRelayTitle = new System.Windows.Forms.Label();
            this.BtnRelayOn = new System.Windows.Forms.Button();
            this.LblRelay = new System.Windows.Forms.Label();
            this.GrpBoxAlarm = new System.Windows.Forms.GroupBox();
            this.LblAlarmTitle4 = new System.Windows.Forms.Label();
            this.LblAlarmTitle3 = new System.Windows.Forms.Label();
            this.LblAlarmTitle2 = new System.Windows.Forms.Label();
            this.LblAlarmCh4 = new System.Windows.Forms.Label();
            this.LblAlarmCh3 = new System.Windows.Forms.Label();
            this.LblAlarmCh2 = new System.Windows.Forms.Label();
            this.LblAlarmTitle1 = new System.Windows.Forms.Label();
            this.LblAlarmCh1 = new System.Windows.Forms.Label();
            this.ListViewEvent = new System.Windows.Forms.ListView();
            this.BtnClear = new System.Windows.Forms.Button();
            this.BtnBuzStop = new System.Windows.Forms.Button();
            this.LblEventOccur = new System.Windows.Forms.Label();
            this.TmLblEventOccur = new System.Windows.Forms.Timer(this.components);
            this.TmBuzStopBtn = new System.Windows.Forms.Timer(this.components);
            this.BtnEventLog = new System.Windows.Forms.Button();
            this.PnlMenu = new System.Windows.Forms.Panel();
            this.BtnUserGuide = new System.Windows.Forms.Button();
            this.BtnLogout = new System.Windows.Forms.Button();
            this.BtnSetUser = new System.Windows.Forms.Button();
            this.BtnSetApl = new System.Windows.Forms.Button();
            this.BtnSetAibox = new System.Windows.Forms.Button();
            this.PnlLogo = new System.Windows.Forms.Panel();
            this.PicLogo = new System.Windows.Forms.PictureBox();
            this.LblUser = new System.Windows.Forms.Label();
            this.TmCamImageLoad = new System.Windows.Forms.Timer(this.components);
            this.PicUser = new System.Windows.Forms.PictureBox();
            this.BtnCamRight = new System.Windows.Forms.Button();
            this.BtnCamLeft = new System.Windows.Forms.Button();
            this.RadBtnCam8 = new System.Windows.Forms.RadioButton();
            this.RadBtnCam4 = new System.Windows.Forms.RadioButton();
            this.RadBtnCam1 = new System.Windows.Forms.RadioButton();
            this.GrpBoxArm.SuspendLayout();
            this.PnlSnapshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicSnapshot)).BeginInit();
            this.GrpBoxRelay.SuspendLayout();
            this.GrpBoxAlarm.SuspendLayout();
            this.PnlMenu.SuspendLayout();
            this.PnlLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicUser)).BeginInit();
            this.SuspendLayout();
            // 
            // TableLayoutPanelCam
            // 
            this.TableLayoutPanelCam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanelCam.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.TableLayoutPanelCam.ColumnCount = 3;
            this.TableLayoutPanelCam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayoutPanelCam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayoutPanelCam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayoutPanelCam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanelCam.Location = new System.Drawing.Point(219, 35);
            this.TableLayoutPanelCam.Name = "TableLayoutPanelCam";
            this.TableLayoutPanelCam.RowCount = 3;
            this.TableLayoutPanelCam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayoutPanelCam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayoutPanelCam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TableLayoutPanelCam.Size = new System.Drawing.Size(1466, 830);
            this.TableLayoutPanelCam.TabIndex = 8;
            // 
            // GrpBoxArm
            // 
            this.GrpBoxArm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpBoxArm.Controls.Add(this.LblArmName8);
            this.GrpBoxArm.Controls.Add(this.LblArmName7);
            this.GrpBoxArm.Controls.Add(this.LblArmName6);
            this.GrpBoxArm.Controls.Add(this.LblArmName5);
            this.GrpBoxArm.Controls.Add(this.LblArmName4);
            this.GrpBoxArm.Controls.Add(this.LblArmName3);
            this.GrpBoxArm.Controls.Add(this.LblArmName2);
            this.GrpBoxArm.Controls.Add(this.LblArmName1);
            this.GrpBoxArm.Controls.Add(this.BtnArmOff);
            this.GrpBoxArm.Controls.Add(this.BtnArmOn);
            this.GrpBoxArm.Controls.Add(this.ChkArm8);
            this.GrpBoxArm.Controls.Add(this.ChkArm7);
            this.GrpBoxArm.Controls.Add(this.ChkArm6);
            this.GrpBoxArm.Controls.Add(this.ChkArm5);
            this.GrpBoxArm.Controls.Add(this.ChkArm4);
            this.GrpBoxArm.Controls.Add(this.ChkArm3);
            this.GrpBoxArm.Controls.Add(this.ChkArm2);
            this.GrpBoxArm.Controls.Add(this.ChkArm1);
            this.GrpBoxArm.Controls.Add(this.ChkArmAll);
            this.GrpBoxArm.Controls.Add(this.LblArmCam8);
            this.GrpBoxArm.Controls.Add(this.LblArmCam7);
            this.GrpBoxArm.Controls.Add(this.LblArmCam6);
            this.GrpBoxArm.Controls.Add(this.LblArmCam5);
            this.GrpBoxArm.Controls.Add(this.LblArmCam4);
            this.GrpBoxArm.Controls.Add(this.LblArmCam3);
            this.GrpBoxArm.Controls.Add(this.LblArmCam2);
            this.GrpBoxArm.Controls.Add(this.LblArmCam1);
            this.GrpBoxArm.Location = new System.Drawing.Point(1699, 40);
            this.GrpBoxArm.Name = "GrpBoxArm";
            this.GrpBoxArm.Size = new System.Drawing.Size(193, 314);
            this.GrpBoxArm.TabIndex = 11;
            this.GrpBoxArm.TabStop = false;
            this.GrpBoxArm.Text = "警備状態";
            // 
            // LblArmName8
            // 
            this.LblArmName8.AutoEllipsis = true;
            this.LblArmName8.Location = new System.Drawing.Point(110, 242);
            this.LblArmName8.Name = "LblArmName8";
            this.LblArmName8.Size = new System.Drawing.Size(80, 18);
            this.LblArmName8.TabIndex = 24;
            this.LblArmName8.Text = "Camera";
            // 
            // LblArmName7
            // 
            this.LblArmName7.AutoEllipsis = true;
            this.LblArmName7.Location = new System.Drawing.Point(110, 215);
            this.LblArmName7.Name = "LblArmName7";
            this.LblArmName7.Size = new System.Drawing.Size(80, 18);
            this.LblArmName7.TabIndex = 23;
            this.LblArmName7.Text = "Camera";
            // 
            // LblArmName6
            // 
            this.LblArmName6.AutoEllipsis = true;
            this.LblArmName6.Location = new System.Drawing.Point(110, 188);
            this.LblArmName6.Name = "LblArmName6";
            this.LblArmName6.Size = new System.Drawing.Size(80, 18);
            this.LblArmName6.TabIndex = 22;
            this.LblArmName6.Text = "Camera";
            // 
            // LblArmName5
            // 
            this.LblArmName5.AutoEllipsis = true;
            this.LblArmName5.Location = new System.Drawing.Point(110, 161);
            this.LblArmName5.Name = "LblArmName5";
            this.LblArmName5.Size = new System.Drawing.Size(80, 18);
            this.LblArmName5.TabIndex = 21;
            this.LblArmName5.Text = "Camera";
            // 
            // LblArmName4
            // 
            this.LblArmName4.AutoEllipsis = true;
            this.LblArmName4.Location = new System.Drawing.Point(110, 134);
            this.LblArmName4.Name = "LblArmName4";
            this.LblArmName4.Size = new System.Drawing.Size(80, 18);
            this.LblArmName4.TabIndex = 20;
            this.LblArmName4.Text = "Camera";
            // 
            // LblArmName3
            // 
            this.LblArmName3.AutoEllipsis = true;
            this.LblArmName3.Location = new System.Drawing.Point(110, 107);
            this.LblArmName3.Name = "LblArmName3";
            this.LblArmName3.Size = new System.Drawing.Size(80, 18);
            this.LblArmName3.TabIndex = 19;
            this.LblArmName3.Text = "Camera";
            // 
            // LblArmName2
            // 
            this.LblArmName2.AutoEllipsis = true;
            this.LblArmName2.Location = new System.Drawing.Point(110, 80);
            this.LblArmName2.Name = "LblArmName2";
            this.LblArmName2.Size = new System.Drawing.Size(80, 18);
            this.LblArmName2.TabIndex = 18;
            this.LblArmName2.Text = "Camera";
            // 
            // LblArmName1
            // 
            this.LblArmName1.AutoEllipsis = true;
            this.LblArmName1.Location = new System.Drawing.Point(110, 53);
            this.LblArmName1.Name = "LblArmName1";
            this.LblArmName1.Size = new System.Drawing.Size(80, 18);
            this.LblArmName1.TabIndex = 17;
            this.LblArmName1.Text = "Camera";
            // 
            // BtnArmOff
            // 
            this.BtnArmOff.Enabled = false;
            this.BtnArmOff.Location = new System.Drawing.Point(99, 272);
            this.BtnArmOff.Name = "BtnArmOff";
            this.BtnArmOff.Size = new System.Drawing.Size(78, 30);
            this.BtnArmOff.TabIndex = 26;
            this.BtnArmOff.Text = "解除";
            this.BtnArmOff.UseVisualStyleBackColor = true;
            this.BtnArmOff.Click += new System.EventHandler(this.BtnArm_Click);
            // 
            // BtnArmOn
            // 
            this.BtnArmOn.Enabled = false;
            this.BtnArmOn.Location = new System.Drawing.Point(15, 272);
            this.BtnArmOn.Name = "BtnArmOn";
            this.BtnArmOn.Size = new System.Drawing.Size(78, 30);
            this.BtnArmOn.TabIndex = 25;
            this.BtnArmOn.Text = "有効";
            this.BtnArmOn.UseVisualStyleBackColor = true;
            this.BtnArmOn.Click += new System.EventHandler(this.BtnArm_Click);
            // 
            // ChkArm8
            // 
            this.ChkArm8.AutoSize = true;
            this.ChkArm8.Location = new System.Drawing.Point(11, 241);
            this.ChkArm8.Name = "ChkArm8";
            this.ChkArm8.Size = new System.Drawing.Size(51, 22);
            this.ChkArm8.TabIndex = 8;
            this.ChkArm8.Text = "CH8";
            this.ChkArm8.UseVisualStyleBackColor = true;
            this.ChkArm8.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm7
            // 
            this.ChkArm7.AutoSize = true;
            this.ChkArm7.Location = new System.Drawing.Point(11, 214);
            this.ChkArm7.Name = "ChkArm7";
            this.ChkArm7.Size = new System.Drawing.Size(51, 22);
            this.ChkArm7.TabIndex = 7;
            this.ChkArm7.Text = "CH7";
            this.ChkArm7.UseVisualStyleBackColor = true;
            this.ChkArm7.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm6
            // 
            this.ChkArm6.AutoSize = true;
            this.ChkArm6.Location = new System.Drawing.Point(11, 187);
            this.ChkArm6.Name = "ChkArm6";
            this.ChkArm6.Size = new System.Drawing.Size(51, 22);
            this.ChkArm6.TabIndex = 6;
            this.ChkArm6.Text = "CH6";
            this.ChkArm6.UseVisualStyleBackColor = true;
            this.ChkArm6.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm5
            // 
            this.ChkArm5.AutoSize = true;
            this.ChkArm5.Location = new System.Drawing.Point(11, 160);
            this.ChkArm5.Name = "ChkArm5";
            this.ChkArm5.Size = new System.Drawing.Size(51, 22);
            this.ChkArm5.TabIndex = 5;
            this.ChkArm5.Text = "CH5";
            this.ChkArm5.UseVisualStyleBackColor = true;
            this.ChkArm5.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm4
            // 
            this.ChkArm4.AutoSize = true;
            this.ChkArm4.Location = new System.Drawing.Point(11, 133);
            this.ChkArm4.Name = "ChkArm4";
            this.ChkArm4.Size = new System.Drawing.Size(51, 22);
            this.ChkArm4.TabIndex = 4;
            this.ChkArm4.Text = "CH4";
            this.ChkArm4.UseVisualStyleBackColor = true;
            this.ChkArm4.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm3
            // 
            this.ChkArm3.AutoSize = true;
            this.ChkArm3.Location = new System.Drawing.Point(11, 106);
            this.ChkArm3.Name = "ChkArm3";
            this.ChkArm3.Size = new System.Drawing.Size(51, 22);
            this.ChkArm3.TabIndex = 3;
            this.ChkArm3.Text = "CH3";
            this.ChkArm3.UseVisualStyleBackColor = true;
            this.ChkArm3.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm2
            // 
            this.ChkArm2.AutoSize = true;
            this.ChkArm2.Location = new System.Drawing.Point(11, 79);
            this.ChkArm2.Name = "ChkArm2";
            this.ChkArm2.Size = new System.Drawing.Size(51, 22);
            this.ChkArm2.TabIndex = 2;
            this.ChkArm2.Text = "CH2";
            this.ChkArm2.UseVisualStyleBackColor = true;
            this.ChkArm2.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArm1
            // 
            this.ChkArm1.AutoSize = true;
            this.ChkArm1.Location = new System.Drawing.Point(11, 52);
            this.ChkArm1.Name = "ChkArm1";
            this.ChkArm1.Size = new System.Drawing.Size(51, 22);
            this.ChkArm1.TabIndex = 1;
            this.ChkArm1.Text = "CH1";
            this.ChkArm1.UseVisualStyleBackColor = true;
            this.ChkArm1.CheckedChanged += new System.EventHandler(this.ChkArm_CheckedChanged);
            // 
            // ChkArmAll
            // 
            this.ChkArmAll.AutoSize = true;
            this.ChkArmAll.Location = new System.Drawing.Point(11, 26);
            this.ChkArmAll.Name = "ChkArmAll";
            this.ChkArmAll.Size = new System.Drawing.Size(51, 22);
            this.ChkArmAll.TabIndex = 0;
            this.ChkArmAll.Text = "全て";
            this.ChkArmAll.UseVisualStyleBackColor = true;
            this.ChkArmAll.CheckedChanged += new System.EventHandler(this.ChkArmAll_CheckedChanged);
            // 
            // LblArmCam8
            // 
            this.LblArmCam8.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam8.Location = new System.Drawing.Point(62, 240);
            this.LblArmCam8.Name = "LblArmCam8";
            this.LblArmCam8.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam8.TabIndex = 16;
            this.LblArmCam8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam7
            // 
            this.LblArmCam7.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam7.Location = new System.Drawing.Point(62, 213);
            this.LblArmCam7.Name = "LblArmCam7";
            this.LblArmCam7.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam7.TabIndex = 15;
            this.LblArmCam7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam6
            // 
            this.LblArmCam6.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam6.Location = new System.Drawing.Point(62, 186);
            this.LblArmCam6.Name = "LblArmCam6";
            this.LblArmCam6.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam6.TabIndex = 14;
            this.LblArmCam6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam5
            // 
            this.LblArmCam5.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam5.Location = new System.Drawing.Point(62, 159);
            this.LblArmCam5.Name = "LblArmCam5";
            this.LblArmCam5.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam5.TabIndex = 13;
            this.LblArmCam5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam4
            // 
            this.LblArmCam4.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam4.Location = new System.Drawing.Point(62, 132);
            this.LblArmCam4.Name = "LblArmCam4";
            this.LblArmCam4.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam4.TabIndex = 12;
            this.LblArmCam4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam3
            // 
            this.LblArmCam3.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam3.Location = new System.Drawing.Point(62, 105);
            this.LblArmCam3.Name = "LblArmCam3";
            this.LblArmCam3.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam3.TabIndex = 11;
            this.LblArmCam3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam2
            // 
            this.LblArmCam2.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam2.Location = new System.Drawing.Point(62, 78);
            this.LblArmCam2.Name = "LblArmCam2";
            this.LblArmCam2.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam2.TabIndex = 10;
            this.LblArmCam2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblArmCam1
            // 
            this.LblArmCam1.BackColor = System.Drawing.Color.Gray;
            this.LblArmCam1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblArmCam1.Location = new System.Drawing.Point(62, 51);
            this.LblArmCam1.Name = "LblArmCam1";
            this.LblArmCam1.Size = new System.Drawing.Size(46, 22);
            this.LblArmCam1.TabIndex = 9;
            this.LblArmCam1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PnlSnapshot
            // 
            this.PnlSnapshot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PnlSnapshot.BackColor = System.Drawing.Color.Black;
            this.PnlSnapshot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PnlSnapshot.Controls.Add(this.PicSnapshot);
            this.PnlSnapshot.Location = new System.Drawing.Point(219, 872);
            this.PnlSnapshot.Name = "PnlSnapshot";
            this.PnlSnapshot.Size = new System.Drawing.Size(218, 124);
            this.PnlSnapshot.TabIndex = 9;
            // 
            // PicSnapshot
            // 
            this.PicSnapshot.BackColor = System.Drawing.Color.Black;
            this.PicSnapshot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicSnapshot.Location = new System.Drawing.Point(0, 0);
            this.PicSnapshot.Name = "PicSnapshot";
            this.PicSnapshot.Size = new System.Drawing.Size(216, 122);
            this.PicSnapshot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicSnapshot.TabIndex = 0;
            this.PicSnapshot.TabStop = false;
            this.PicSnapshot.Visible = false;
            this.PicSnapshot.Click += new System.EventHandler(this.PicEvent_Click);
            // 
            // GrpBoxRelay
            // 
            this.GrpBoxRelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpBoxRelay.Controls.Add(this.BtnRelayOff);
            this.GrpBoxRelay.Controls.Add(this.LblRelayTitle);
            this.GrpBoxRelay.Controls.Add(this.BtnRelayOn);
            this.GrpBoxRelay.Controls.Add(this.LblRelay);
            this.GrpBoxRelay.Location = new System.Drawing.Point(1699, 360);
            this.GrpBoxRelay.Name = "GrpBoxRelay";
            this.GrpBoxRelay.Size = new System.Drawing.Size(193, 58);
            this.GrpBoxRelay.TabIndex = 12;
            this.GrpBoxRelay.TabStop = false;
            this.GrpBoxRelay.Text = "出力状態";
            // 
            // BtnRelayOff
            // 
            this.BtnRelayOff.Enabled = false;
            this.BtnRelayOff.Location = new System.Drawing.Point(143, 25);
            this.BtnRelayOff.Name = "BtnRelayOff";
            this.BtnRelayOff.Size = new System.Drawing.Size(44, 24);
            this.BtnRelayOff.TabIndex = 3;
            this.BtnRelayOff.Text = "OFF";
            this.BtnRelayOff.UseVisualStyleBackColor = true;
            this.BtnRelayOff.Click += new System.EventHandler(this.BtnRelay_Click);
            // 
            // LblRelayTitle
            // 
            this.LblRelayTitle.AutoSize = true;
            this.LblRelayTitle.Location = new System.Drawing.Point(6, 28);
            this.LblRelayTitle.Name = "LblRelayTitle";
            this.LblRelayTitle.Size = new System.Drawing.Size(41, 18);
            this.LblRelayTitle.TabIndex = 0;
            this.LblRelayTitle.Text = "OUT1";
            // 
            // BtnRelayOn
            // 
            this.BtnRelayOn.Enabled = false;
            this.BtnRelayOn.Location = new System.Drawing.Point(99, 25);
            this.BtnRelayOn.Name = "BtnRelayOn";
            this.BtnRelayOn.Size = new System.Drawing.Size(44, 24);
            this.BtnRelayOn.TabIndex = 2;
            this.BtnRelayOn.Text = "ON";
            this.BtnRelayOn.UseVisualStyleBackColor = true;
            this.BtnRelayOn.Click += new System.EventHandler(this.BtnRelay_Click);
            // 
            // LblRelay
            // 
            this.LblRelay.BackColor = System.Drawing.Color.Gray;
            this.LblRelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblRelay.Location = new System.Drawing.Point(49, 26);
            this.LblRelay.Name = "LblRelay";
            this.LblRelay.Size = new System.Drawing.Size(46, 22);
            this.LblRelay.TabIndex = 1;
            this.LblRelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GrpBoxAlarm
            // 
            this.GrpBoxAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmTitle4);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmTitle3);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmTitle2);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmCh4);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmCh3);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmCh2);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmTitle1);
            this.GrpBoxAlarm.Controls.Add(this.LblAlarmCh1);
            this.GrpBoxAlarm.Location = new System.Drawing.Point(1699, 424);
            this.GrpBoxAlarm.Name = "GrpBoxAlarm";
            this.GrpBoxAlarm.Size = new System.Drawing.Size(193, 139);
            this.GrpBoxAlarm.TabIndex = 13;
            this.GrpBoxAlarm.TabStop = false;
            this.GrpBoxAlarm.Text = "入力状態";
            // 
            // LblAlarmTitle4
            // 
            this.LblAlarmTitle4.AutoSize = true;
            this.LblAlarmTitle4.Location = new System.Drawing.Point(8, 109);
            this.LblAlarmTitle4.Name = "LblAlarmTitle4";
            this.LblAlarmTitle4.Size = new System.Drawing.Size(29, 18);
            this.LblAlarmTitle4.TabIndex = 3;
            this.LblAlarmTitle4.Text = "IN4";
            // 
            // LblAlarmTitle3
            // 
            this.LblAlarmTitle3.AutoSize = true;
            this.LblAlarmTitle3.Location = new System.Drawing.Point(8, 82);
            this.LblAlarmTitle3.Name = "LblAlarmTitle3";
            this.LblAlarmTitle3.Size = new System.Drawing.Size(29, 18);
            this.LblAlarmTitle3.TabIndex = 2;
            this.LblAlarmTitle3.Text = "IN3";
            // 
            // LblAlarmTitle2
            // 
            this.LblAlarmTitle2.AutoSize = true;
            this.LblAlarmTitle2.Location = new System.Drawing.Point(8, 55);
            this.LblAlarmTitle2.Name = "LblAlarmTitle2";
            this.LblAlarmTitle2.Size = new System.Drawing.Size(29, 18);
            this.LblAlarmTitle2.TabIndex = 1;
            this.LblAlarmTitle2.Text = "IN2";
            // 
            // LblAlarmCh4
            // 
            this.LblAlarmCh4.BackColor = System.Drawing.Color.Gray;
            this.LblAlarmCh4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblAlarmCh4.Location = new System.Drawing.Point(49, 107);
            this.LblAlarmCh4.Name = "LblAlarmCh4";
            this.LblAlarmCh4.Size = new System.Drawing.Size(46, 22);
            this.LblAlarmCh4.TabIndex = 7;
            this.LblAlarmCh4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblAlarmCh3
            // 
            this.LblAlarmCh3.BackColor = System.Drawing.Color.Gray;
            this.LblAlarmCh3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblAlarmCh3.Location = new System.Drawing.Point(49, 80);
            this.LblAlarmCh3.Name = "LblAlarmCh3";
            this.LblAlarmCh3.Size = new System.Drawing.Size(46, 22);
            this.LblAlarmCh3.TabIndex = 6;
            this.LblAlarmCh3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblAlarmCh2
            // 
            this.LblAlarmCh2.BackColor = System.Drawing.Color.Gray;
            this.LblAlarmCh2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblAlarmCh2.Location = new System.Drawing.Point(49, 53);
            this.LblAlarmCh2.Name = "LblAlarmCh2";
            this.LblAlarmCh2.Size = new System.Drawing.Size(46, 22);
            this.LblAlarmCh2.TabIndex = 5;
            this.LblAlarmCh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblAlarmTitle1
            // 
            this.LblAlarmTitle1.AutoSize = true;
            this.LblAlarmTitle1.Location = new System.Drawing.Point(8, 28);
            this.LblAlarmTitle1.Name = "LblAlarmTitle1";
            this.LblAlarmTitle1.Size = new System.Drawing.Size(29, 18);
            this.LblAlarmTitle1.TabIndex = 0;
            this.LblAlarmTitle1.Text = "IN1";
            // 
            // LblAlarmCh1
            // 
            this.LblAlarmCh1.BackColor = System.Drawing.Color.Gray;
            this.LblAlarmCh1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblAlarmCh1.Location = new System.Drawing.Point(49, 26);
            this.LblAlarmCh1.Name = "LblAlarmCh1";
            this.LblAlarmCh1.Size = new System.Drawing.Size(46, 22);
            this.LblAlarmCh1.TabIndex = 4;
            this.LblAlarmCh1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListViewEvent
            // 
            this.ListViewEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListViewEvent.FullRowSelect = true;
            this.ListViewEvent.GridLines = true;
            this.ListViewEvent.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewEvent.HideSelection = false;
            this.ListViewEvent.Location = new System.Drawing.Point(444, 872);
            this.ListViewEvent.MultiSelect = false;
            this.ListViewEvent.Name = "ListViewEvent";
            this.ListViewEvent.Size = new System.Drawing.Size(1241, 124);
            this.ListViewEvent.TabIndex = 10;
            this.ListViewEvent.UseCompatibleStateImageBehavior = false;
            this.ListViewEvent.View = System.Windows.Forms.View.Details;
            this.ListViewEvent.SelectedIndexChanged += new System.EventHandler(this.ListViewEvent_SelectedIndexChanged);
            // 
            // BtnClear
            // 
            this.BtnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClear.Enabled = false;
            this.BtnClear.Font = new System.Drawing.Font("メイリオ", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnClear.Location = new System.Drawing.Point(1699, 872);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(189, 124);
            this.BtnClear.TabIndex = 15;
            this.BtnClear.Text = "クリア";
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // BtnBuzStop
            // 
            this.BtnBuzStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBuzStop.Enabled = false;
            this.BtnBuzStop.Font = new System.Drawing.Font("メイリオ", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnBuzStop.Location = new System.Drawing.Point(1699, 742);
            this.BtnBuzStop.Name = "BtnBuzStop";
            this.BtnBuzStop.Size = new System.Drawing.Size(189, 124);
            this.BtnBuzStop.TabIndex = 14;
            this.BtnBuzStop.Text = "ブザー停止";
            this.BtnBuzStop.UseVisualStyleBackColor = true;
            this.BtnBuzStop.Click += new System.EventHandler(this.BtnBuzStop_Click);
            // 
            // LblEventOccur
            // 
            this.LblEventOccur.AutoSize = true;
            this.LblEventOccur.BackColor = System.Drawing.Color.Yellow;
            this.LblEventOccur.Font = new System.Drawing.Font("游ゴシック", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.LblEventOccur.ForeColor = System.Drawing.Color.Red;
            this.LblEventOccur.Location = new System.Drawing.Point(843, -4);
            this.LblEventOccur.Name = "LblEventOccur";
            this.LblEventOccur.Size = new System.Drawing.Size(219, 38);
            this.LblEventOccur.TabIndex = 0;
            this.LblEventOccur.Text = "イベント発生！";
            this.LblEventOccur.Visible = false;
            // 
            // TmLblEventOccur
            // 
            this.TmLblEventOccur.Interval = 1000;
            this.TmLblEventOccur.Tick += new System.EventHandler(this.TmLblEventOccur_Tick);
            // 
            // TmBuzStopBtn
            // 
            this.TmBuzStopBtn.Tick += new System.EventHandler(this.TmBuzStopBtn_Tick);
            // 
            // BtnEventLog
            // 
            this.BtnEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEventLog.FlatAppearance.BorderSize = 0;
            this.BtnEventLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnEventLog.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnEventLog.Location = new System.Drawing.Point(0, 64);
            this.BtnEventLog.Name = "BtnEventLog";
            this.BtnEventLog.Size = new System.Drawing.Size(205, 55);
            this.BtnEventLog.TabIndex = 1;
            this.BtnEventLog.TabStop = false;
            this.BtnEventLog.Text = "イベントログ";
            this.BtnEventLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnEventLog.UseVisualStyleBackColor = false;
            this.BtnEventLog.Click += new System.EventHandler(this.BtnEventLog_Click);
            // 
            // PnlMenu
            // 
            this.PnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PnlMenu.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.PnlMenu.Controls.Add(this.BtnUserGuide);
            this.PnlMenu.Controls.Add(this.BtnLogout);
            this.PnlMenu.Controls.Add(this.BtnSetUser);
            this.PnlMenu.Controls.Add(this.BtnSetApl);
            this.PnlMenu.Controls.Add(this.BtnSetAibox);
            this.PnlMenu.Controls.Add(this.BtnEventLog);
            this.PnlMenu.Controls.Add(this.PnlLogo);
            this.PnlMenu.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.PnlMenu.Location = new System.Drawing.Point(3, 35);
            this.PnlMenu.Name = "PnlMenu";
            this.PnlMenu.Size = new System.Drawing.Size(205, 961);
            this.PnlMenu.TabIndex = 7;
            // 
            // BtnUserGuide
            // 
            this.BtnUserGuide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnUserGuide.FlatAppearance.BorderSize = 0;
            this.BtnUserGuide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnUserGuide.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnUserGuide.Location = new System.Drawing.Point(0, 856);
            this.BtnUserGuide.Name = "BtnUserGuide";
            this.BtnUserGuide.Size = new System.Drawing.Size(205, 55);
            this.BtnUserGuide.TabIndex = 22;
            this.BtnUserGuide.TabStop = false;
            this.BtnUserGuide.Text = "ユーザーガイド";
            this.BtnUserGuide.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnUserGuide.UseVisualStyleBackColor = false;
            this.BtnUserGuide.Click += new System.EventHandler(this.BtnUserGuide_Click);
            // 
            // BtnLogout
            // 
            this.BtnLogout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLogout.FlatAppearance.BorderSize = 0;
            this.BtnLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLogout.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnLogout.Location = new System.Drawing.Point(0, 214);
            this.BtnLogout.Name = "BtnLogout";
            this.BtnLogout.Size = new System.Drawing.Size(205, 55);
            this.BtnLogout.TabIndex = 4;
            this.BtnLogout.TabStop = false;
            this.BtnLogout.Text = "ログアウト";
            this.BtnLogout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnLogout.UseVisualStyleBackColor = false;
            this.BtnLogout.Click += new System.EventHandler(this.BtnLogout_Click);
            // 
            // BtnSetUser
            // 
            this.BtnSetUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSetUser.FlatAppearance.BorderSize = 0;
            this.BtnSetUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSetUser.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnSetUser.Location = new System.Drawing.Point(0, 164);
            this.BtnSetUser.Name = "BtnSetUser";
            this.BtnSetUser.Size = new System.Drawing.Size(205, 55);
            this.BtnSetUser.TabIndex = 3;
            this.BtnSetUser.TabStop = false;
            this.BtnSetUser.Text = "ユーザー設定";
            this.BtnSetUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSetUser.UseVisualStyleBackColor = false;
            this.BtnSetUser.Click += new System.EventHandler(this.BtnSetUser_Click);
            // 
            // BtnSetApl
            // 
            this.BtnSetApl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSetApl.FlatAppearance.BorderSize = 0;
            this.BtnSetApl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSetApl.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnSetApl.Location = new System.Drawing.Point(0, 114);
            this.BtnSetApl.Name = "BtnSetApl";
            this.BtnSetApl.Size = new System.Drawing.Size(205, 55);
            this.BtnSetApl.TabIndex = 2;
            this.BtnSetApl.TabStop = false;
            this.BtnSetApl.Text = "アプリケーション設定";
            this.BtnSetApl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSetApl.UseVisualStyleBackColor = false;
            this.BtnSetApl.Click += new System.EventHandler(this.BtnSetApl_Click);
            // 
            // BtnSetAibox
            // 
            this.BtnSetAibox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSetAibox.FlatAppearance.BorderSize = 0;
            this.BtnSetAibox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSetAibox.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.BtnSetAibox.Location = new System.Drawing.Point(0, 906);
            this.BtnSetAibox.Name = "BtnSetAibox";
            this.BtnSetAibox.Size = new System.Drawing.Size(205, 55);
            this.BtnSetAibox.TabIndex = 21;
            this.BtnSetAibox.TabStop = false;
            this.BtnSetAibox.Text = "AI BOX設定";
            this.BtnSetAibox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSetAibox.UseVisualStyleBackColor = false;
            this.BtnSetAibox.Click += new System.EventHandler(this.BtnSetAibox_Click);
            // 
            // PnlLogo
            // 
            this.PnlLogo.BackColor = System.Drawing.Color.Black;
            this.PnlLogo.Controls.Add(this.PicLogo);
            this.PnlLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlLogo.Location = new System.Drawing.Point(0, 0);
            this.PnlLogo.Name = "PnlLogo";
            this.PnlLogo.Size = new System.Drawing.Size(205, 65);
            this.PnlLogo.TabIndex = 0;
            // 
            // PicLogo
            // 
            this.PicLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PicLogo.Image = global::AIBoxGuardViewer.Properties.Resources.SecureLogo;
            this.PicLogo.Location = new System.Drawing.Point(7, 7);
            this.PicLogo.Name = "PicLogo";
            this.PicLogo.Size = new System.Drawing.Size(190, 51);
            this.PicLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicLogo.TabIndex = 17;
            this.PicLogo.TabStop = false;
            // 
            // LblUser
            // 
            this.LblUser.AutoEllipsis = true;
            this.LblUser.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.LblUser.Location = new System.Drawing.Point(1699, 8);
            this.LblUser.Name = "LblUser";
            this.LblUser.Size = new System.Drawing.Size(151, 20);
            this.LblUser.TabIndex = 6;
            this.LblUser.Text = "ユーザー名";
            this.LblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TmCamImageLoad
            // 
            this.TmCamImageLoad.Interval = 1000;
            this.TmCamImageLoad.Tick += new System.EventHandler(this.TmCamImageLoad_Tick);
            // 
            // PicUser
            // 
            this.PicUser.Image = global::AIBoxGuardViewer.Properties.Resources.user;
            this.PicUser.Location = new System.Drawing.Point(1852, 3);
            this.PicUser.Name = "PicUser";
            this.PicUser.Size = new System.Drawing.Size(40, 29);
            this.PicUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PicUser.TabIndex = 20;
            this.PicUser.TabStop = false;
            // 
            // BtnCamRight
            // 
            this.BtnCamRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCamRight.Enabled = false;
            this.BtnCamRight.Image = global::AIBoxGuardViewer.Properties.Resources.IonCamRight;
            this.BtnCamRight.Location = new System.Drawing.Point(1661, 9);
            this.BtnCamRight.Name = "BtnCamRight";
            this.BtnCamRight.Size = new System.Drawing.Size(23, 23);
            this.BtnCamRight.TabIndex = 5;
            this.BtnCamRight.UseVisualStyleBackColor = true;
            this.BtnCamRight.Click += new System.EventHandler(this.BtnCamRight_Click);
            this.BtnCamRight.Enter += new System.EventHandler(this.CamBtn_FocusEnter);
            // 
            // BtnCamLeft
            // 
            this.BtnCamLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCamLeft.Enabled = false;
            this.BtnCamLeft.Image = global::AIBoxGuardViewer.Properties.Resources.IonCamLeft;
            this.BtnCamLeft.Location = new System.Drawing.Point(1638, 9);
            this.BtnCamLeft.Name = "BtnCamLeft";
            this.BtnCamLeft.Size = new System.Drawing.Size(23, 23);
            this.BtnCamLeft.TabIndex = 4;
            this.BtnCamLeft.UseVisualStyleBackColor = true;
            this.BtnCamLeft.Click += new System.EventHandler(this.BtnCamLeft_Click);
            this.BtnCamLeft.Enter += new System.EventHandler(this.CamBtn_FocusEnter);
            // 
            // RadBtnCam8
            // 
            this.RadBtnCam8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RadBtnCam8.Appearance = System.Windows.Forms.Appearance.Button;
            this.RadBtnCam8.Image = global::AIBoxGuardViewer.Properties.Resources.IonCam3x3;
            this.RadBtnCam8.Location = new System.Drawing.Point(1609, 9);
            this.RadBtnCam8.Name = "RadBtnCam8";
            this.RadBtnCam8.Size = new System.Drawing.Size(23, 23);
            this.RadBtnCam8.TabIndex = 3;
            this.RadBtnCam8.UseVisualStyleBackColor = true;
            this.RadBtnCam8.CheckedChanged += new System.EventHandler(this.RadBtnCam8_CheckedChanged);
            this.RadBtnCam8.Enter += new System.EventHandler(this.CamBtn_FocusEnter);
            // 
            // RadBtnCam4
            // 
            this.RadBtnCam4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RadBtnCam4.Appearance = System.Windows.Forms.Appearance.Button;
            this.RadBtnCam4.Image = global::AIBoxGuardViewer.Properties.Resources.IonCam2x2;
            this.RadBtnCam4.Location = new System.Drawing.Point(1585, 9);
            this.RadBtnCam4.Name = "RadBtnCam4";
            this.RadBtnCam4.Size = new System.Drawing.Size(23, 23);
            this.RadBtnCam4.TabIndex = 2;
            this.RadBtnCam4.UseVisualStyleBackColor = true;
            this.RadBtnCam4.CheckedChanged += new System.EventHandler(this.RadBtnCam4_CheckedChanged);
            this.RadBtnCam4.Enter += new System.EventHandler(this.CamBtn_FocusEnter);
            // 
            // RadBtnCam1
            // 
            this.RadBtnCam1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RadBtnCam1.Appearance = System.Windows.Forms.Appearance.Button;
            this.RadBtnCam1.Image = global::AIBoxGuardViewer.Properties.Resources.IonCam1x1;
            this.RadBtnCam1.Location = new System.Drawing.Point(1561, 9);
            this.RadBtnCam1.Name = "RadBtnCam1";
            this.RadBtnCam1.Size = new System.Drawing.Size(23, 23);
            this.RadBtnCam1.TabIndex = 1;
            this.RadBtnCam1.UseVisualStyleBackColor = true;
            this.RadBtnCam1.CheckedChanged += new System.EventHandler(this.RadBtnCam1_CheckedChanged);
            this.RadBtnCam1.Enter += new System.EventHandler(this.CamBtn_FocusEnter);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1904, 1001);
            this.Controls.Add(this.LblUser);
            this.Controls.Add(this.PicUser);
            this.Controls.Add(this.PnlMenu);
            this.Controls.Add(this.LblEventOccur);
            this.Controls.Add(this.BtnBuzStop);
            this.Controls.Add(this.BtnClear);
            this.Controls.Add(this.PnlSnapshot);
            this.Controls.Add(this.ListViewEvent);
            this.Controls.Add(this.BtnCamRight);
            this.Controls.Add(this.BtnCamLeft);
            this.Controls.Add(this.RadBtnCam8);
            this.Controls.Add(this.RadBtnCam4);
            this.Controls.Add(this.RadBtnCam1);
            this.Controls.Add(this.GrpBoxAlarm);
            this.Controls.Add(this.GrpBoxRelay);
            this.Controls.Add(this.GrpBoxArm);
            this.Controls.Add(this.TableLayoutPanelCam);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SECURE AI BOX 監視ビューアー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.GrpBoxArm.ResumeLayout(false);
            this.GrpBoxArm.PerformLayout();
            this.PnlSnapshot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicSnapshot)).EndInit();
            this.GrpBoxRelay.ResumeLayout(false);
            this.GrpBoxRelay.PerformLayout();
            this.GrpBoxAlarm.ResumeLayout(false);
            this.GrpBoxAlarm.PerformLayout();
            this.PnlMenu.ResumeLayout(false);
            this.PnlLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TableLayoutPanelCam;
        private System.Windows.Forms.GroupBox GrpBoxArm;
        private System.Windows.Forms.Label LblArmCam8;
        private System.Windows.Forms.Label LblArmCam7;
        private System.Windows.Forms.Label LblArmCam6;
        private System.Windows.Forms.Label LblArmCam5;
        private System.Windows.Forms.Label LblArmCam4;
        private System.Windows.Forms.Label LblArmCam3;
        private System.Windows.Forms.Label LblArmCam2;
        private System.Windows.Forms.Label LblArmCam1;
        private System.Windows.Forms.Panel PnlSnapshot;
        private System.Windows.Forms.GroupBox GrpBoxRelay;
        private System.Windows.Forms.GroupBox GrpBoxAlarm;
        private System.Windows.Forms.Label LblAlarmTitle4;
        private System.Windows.Forms.Label LblAlarmTitle3;
        private System.Windows.Forms.Label LblAlarmTitle2;
        private System.Windows.Forms.Label LblAlarmCh4;
        private System.Windows.Forms.Label LblAlarmCh3;
        private System.Windows.Forms.Label LblAlarmCh2;
        private System.Windows.Forms.Label LblAlarmTitle1;
        private System.Windows.Forms.Label LblAlarmCh1;
        private System.Windows.Forms.Label LblRelayTitle;
        private System.Windows.Forms.Label LblRelay;
        private System.Windows.Forms.RadioButton RadBtnCam1;
        private System.Windows.Forms.RadioButton RadBtnCam4;
        private System.Windows.Forms.RadioButton RadBtnCam8;
        private System.Windows.Forms.Button BtnCamLeft;
        private System.Windows.Forms.Button BtnCamRight;
        private System.Windows.Forms.ListView ListViewEvent;
        private System.Windows.Forms.PictureBox PicSnapshot;
        private System.Windows.Forms.Button BtnClear;
        private System.Windows.Forms.Button BtnBuzStop;
        private System.Windows.Forms.Label LblEventOccur;
        private System.Windows.Forms.Timer TmLblEventOccur;
        private System.Windows.Forms.Timer TmBuzStopBtn;
        private System.Windows.Forms.PictureBox PicLogo;
        private System.Windows.Forms.Button BtnEventLog;
        private System.Windows.Forms.Panel PnlMenu;
        private System.Windows.Forms.Panel PnlLogo;
        private System.Windows.Forms.Button BtnSetApl;
        private System.Windows.Forms.Button BtnSetAibox;
        private System.Windows.Forms.PictureBox PicUser;
        private System.Windows.Forms.Label LblUser;
        private System.Windows.Forms.Button BtnLogout;
        private System.Windows.Forms.Button BtnSetUser;
        private System.Windows.Forms.Timer TmCamImageLoad;
        private System.Windows.Forms.Button BtnRelayOff;
        private System.Windows.Forms.Button BtnRelayOn;
        private System.Windows.Forms.Label LblArmName8;
        private System.Windows.Forms.Label LblArmName7;
        private System.Windows.Forms.Label LblArmName6;
        private System.Windows.Forms.Label LblArmName5;
        private System.Windows.Forms.Label LblArmName4;
        private System.Windows.Forms.Label LblArmName3;
        private System.Windows.Forms.Label LblArmName2;
        private System.Windows.Forms.Label LblArmName1;
        private System.Windows.Forms.Button BtnArmOff;
        private System.Windows.Forms.Button BtnArmOn;
        private System.Windows.Forms.CheckBox ChkArm8;
        private System.Windows.Forms.CheckBox ChkArm7;
        private System.Windows.Forms.CheckBox ChkArm6;
        private System.Windows.Forms.CheckBox ChkArm5;
        private System.Windows.Forms.CheckBox ChkArm4;
        private System.Windows.Forms.CheckBox ChkArm3;
        private System.Windows.Forms.CheckBox ChkArm2;
        private System.Windows.Forms.CheckBox ChkArm1;
        private System.Windows.Forms.CheckBox ChkArmAll;
        private System.Windows.Forms.Button BtnUserGuide;
    }
}
