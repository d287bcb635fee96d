/*
 * A PictureBox for one camera channel. It shows a channel-and-name label at the top left, a
 * centered status label for the no-video and connecting states, and a red five-pixel frame while
 * EventOccur is true. Double-clicks on the box or either label go to the handler passed to the
 * constructor, with the box as sender. SetImage shows copies of incoming frames while Running is
 * true, and a timer animates the connecting text. ExPictureBoxSplit only adds fill docking, a
 * one-pixel margin and zoom sizing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    public class ExPictureBoxCam : PictureBox
    {
        public ExPictureBoxCam(int idx, EventHandler evt)
        {
            // Idx is set before CamName so that the label built by the CamName setter shows the
            // right channel number.
            Idx = idx;
            CamName = "";
            EvtDoubleClick = evt;

            BackColor = Color.Black;
            DoubleClick += OnDoubleClick;

            LblCamName.ForeColor = Color.White;
            LblCamName.AutoSize = true;
            LblCamName.Location = new Point(5, 3);
            LblCamName.DoubleClick += OnDoubleClick;
            Controls.Add(LblCamName);

            LblState.Visible = false;
            LblState.ForeColor = Color.White;
            LblState.AutoSize = true;
            LblState.Font = new Font(LblState.Font.FontFamily, LblState.Font.Size + 3, LblState.Font.Style);
            LblState.Text = "映像なし";
            LblState.DoubleClick += OnDoubleClick;
            Controls.Add(LblState);

            // イベント発生表示パネル作成
            for (int i = 0; i < 4; i++)
            {
                PanelEventOccurs.Add(new Panel());
            }
            int sz = 5;
            // The four panels form the top, bottom, left and right edges, sized from the control's
            // size at construction; their anchors stretch them as the control is resized.
            PanelEventOccurs[0].Location = new Point(0, 0); PanelEventOccurs[0].Size = new Size(this.Width, sz);
            PanelEventOccurs[0].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PanelEventOccurs[1].Location = new Point(0, this.Bottom - sz); PanelEventOccurs[1].Size = new Size(this.Width, sz);
            PanelEventOccurs[1].Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PanelEventOccurs[2].Location = new Point(0, 0); PanelEventOccurs[2].Size = new Size(sz, this.Height);
            PanelEventOccurs[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            PanelEventOccurs[3].Location = new Point(this.Right - sz, 0); PanelEventOccurs[3].Size = new Size(sz, this.Height);
            PanelEventOccurs[3].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            foreach (var panel in PanelEventOccurs)
            {
                panel.BackColor = Color.Red;
                panel.Visible = false;
                Controls.Add(panel);
            }

            TmShowConnecting = new Timer();
            TmShowConnecting.Interval = 300;
            TmShowConnecting.Tick += OnTimerTick;
        }
        public int Idx;

        string _CamName;
        public string CamName
        {
            get { return _CamName; }
            set
            {
                _CamName = value;
                // Idx is zero-based while the label is one-based, so Idx 0 with the name Gate
                // shows CH1 : Gate.
                LblCamName.Text = $@"CH{Idx + 1} : " + _CamName;
            }
        }

        bool _Running = true;
        public bool Running
        {
            get { return _Running; }
            set
            {
                _Running = value;
                // Clearing Running removes the current image. While Running is false, SetImage
                // still hides the status label for a non-null frame but displays nothing.
                if (!_Running) Image = null;
            }
        }


        bool _EventOccur;
        public bool EventOccur
        {
            get { return _EventOccur; }
            set
            {
                _EventOccur = value;

                foreach (var panel in PanelEventOccurs)
                {
                    panel.Visible = _EventOccur;
                }
            }
        }

        readonly EventHandler EvtDoubleClick;

        readonly Label LblCamName = new Label();
        readonly Label LblState = new Label();

        readonly List<Panel> PanelEventOccurs = new List<Panel>();

        void OnDoubleClick(object sender, EventArgs e)
        {
            EvtDoubleClick?.Invoke(this, e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            try
            {
                var text = LblState.Text;
                // Centers the label using the size of the no-video text, whatever text is showing,
                // so the label stays in one place while the connecting dots change its width. The
                // real text is restored afterwards.
                LblState.Text = "映像なし";
                LblState.Top = (Height - LblState.Height) / 2;
                LblState.Left = (Width - LblState.Width) / 2;
                LblState.Text = text;
            }
            catch (Exception ex) { CommonFunc.ErrLogWrite(ex); }
        }

        public void SetImage(Bitmap image)
        {
            try
            {
                // A null frame leaves the status label as it is and, while running, clears the
                // picture.
                if (image != null)
                {
                    LblState.Visible = false;
                }
                if (_Running)
                {
                    // A copy is shown, so the caller may dispose or reuse its bitmap. The previous
                    // copy is disposed here.
                    var old = Image;
                    Image = image == null ? null : new Bitmap(image);
                    old?.Dispose();
                }
            }
            catch (Exception ex) { CommonFunc.ErrLogWrite(ex); }
        }

        public void ShowNoImage(bool value)
        {
            try
            {
                // Showing the message clears the picture and uses gray text; hiding it leaves the
                // picture alone.
                if (value)
                {
                    Image = null;
                    LblState.Text = "映像なし";
                    LblState.ForeColor = Color.Gray;
                }
                LblState.Visible = value;

            }
            catch (Exception e) { CommonFunc.ErrLogWrite(e); }
        }

        Timer TmShowConnecting;
        int ShowConnectingDotCount;
        public void ShowConnecting(bool value)
        {
            try
            {
                // The timer is started and stopped on the UI thread, whose message loop makes it
                // tick.
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        TmShowConnecting.Enabled = value;
                        if (value) LblState.ForeColor = Color.White;
                        LblState.Visible = value;
                    }));
                }
                else
                {
                    TmShowConnecting.Enabled = value;
                    if (value) LblState.ForeColor = Color.White;
                    LblState.Visible = value;
                }
            }
            catch(Exception e) { CommonFunc.ErrLogWrite(e); }
        }

        void OnTimerTick(object sender, EventArgs e)
        {
            // Cycles the count 1, 2, 3, 4, 1, ... and shows one fewer dot than the count. The text
            // therefore runs from no dots to three dots every 1.2 seconds at the 300 ms interval.
            ShowConnectingDotCount = ShowConnectingDotCount % 4 + 1;
            LblState.Text = $@"接続中" + new string('.', ShowConnectingDotCount - 1);
        }

        // 表示初期化
        public void Clear()
        {
            // Afterwards the label reads only the channel prefix, such as CH1 : for Idx 0.
            CamName = "";
            LblState.Visible = false;
            Image = null;
        }
    }

    public class ExPictureBoxSplit : ExPictureBoxCam
    {
        public ExPictureBoxSplit(int idx, EventHandler evt) : base(idx, evt)
        {
            // Fills its parent cell with a one-pixel gap and scales frames to fit while keeping
            // their aspect ratio.
            Dock = DockStyle.Fill;
            Margin = new Padding(1);
            SizeMode = PictureBoxSizeMode.Zoom;
        }
    }
}
