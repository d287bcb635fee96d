/*
 * Shows a captured image enlarged, either alone or next to a text summary of an event-log entry
 * with a button to replay that event's recording. A click on the form or the picture, or any key
 * press, closes the window. The replay button creates an API client, fetches the event's details
 * by channel and time, and opens a modal player; it reports failures in message boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    public partial class FormPicZoom : Form
    {
        /// <summary>
        /// Set only by the event constructor; the image-only form leaves it unset and hides the
        /// replay button that reads it.
        /// </summary>
        private EventLog.LogInfo Info;

        public FormPicZoom(Image img)
        {
            InitializeComponent();
            // Overrides the designer layout so the picture spans the whole form, covering the
            // space of the hidden label and button.
            this.Size = new Size(1758, 991);
            PicImg.Location = new Point(3, 3);
            PicImg.Size = new Size(1750, 984);
            PicImg.Image = img;
            LblEventInfo.Visible = false;
            BtnRecPlay.Visible = false;
        }

        public FormPicZoom(Image img, EventLog.LogInfo info)
        {
            InitializeComponent();
            PicImg.Image = img;
            Info = info;
            // Label lines are joined with CRLF; the channel line appears only for channels above
            // zero, and the camera and user lines only when non-empty.
            LblEventInfo.Text = string.Format("日時：{0:yyyy/MM/dd HH:mm:ss}", info.Time);
            LblEventInfo.Text += string.Format("\r\nイベント種別：{0}", info.SavedKindName);
            if (info.Ch > 0)
            {
                LblEventInfo.Text += string.Format("\r\nCH：{0}", info.Ch);
            }
            if (!string.IsNullOrEmpty(info.SavedCamName))
            {
                LblEventInfo.Text += string.Format("\r\nカメラ名：{0}", info.SavedCamName);
            }
            LblEventInfo.Text += string.Format("\r\nイベント名：{0}", info.EventName);
            if (!string.IsNullOrEmpty(info.Uid))
            {
                LblEventInfo.Text += string.Format("\r\nユーザー：{0}", info.Uid);
            }
        }

        private void FormPicZoom_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormPicZoom_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so the form receives every key before child controls
            // and any key closes it.
            FormPicZoom_Click(sender, e);
        }

        private void PicImg_Click(object sender, EventArgs e)
        {
            FormPicZoom_Click(sender, e);
        }

        private async void BtnRecPlay_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            try
            {
                APIFunc api = new APIFunc();
                if (!api.InitClient())
                {
                    MessageBox.Show("接続設定が異常です。設定を見直してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A null result means the box returned no event for this channel and time.
                APIFunc.EventInfoResult result = await api.GetEventInfo(Info.Ch, Info.Time);
                if (result == null)
                {
                    MessageBox.Show("イベント情報が取得できませんでした。\r\nSECURE AI BOXを確認してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                using (FormRecPlay frm = new FormRecPlay(result, Info.Time, Info.Ch, Info.SavedCamName))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
            finally
            {
                // Runs on early returns and exceptions too, so the wait cursor is always cleared.
                this.UseWaitCursor = false;
            }
        }
    }
}
