using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    public partial class FormEventLog : Form
    {
        public FormEventLog()
        {
            InitializeComponent();

            // イベントリスト ヘッダ
            ListViewLog.Columns.Add("日時", 150);
            ListViewLog.Columns.Add("イベント種別", 150);
            ListViewLog.Columns.Add("CH", 50);
            ListViewLog.Columns.Add("カメラ名", 150);
            ListViewLog.Columns.Add("イベント名", 300);
            ListViewLog.Columns.Add("ユーザー", 100);

            DtpStart.Value = DateTime.Today;
            DtpEnd.Value = DateTime.Now;
        }

        // ------------------------------------------------
        // 検索ボタン
        // ------------------------------------------------
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            try
            {
                PicSnapshot.Visible = false;
                ListViewLog.BeginUpdate();
                ListViewLog.Items.Clear();

                var list = EventLog.Load(false, DtpStart.Value, DtpEnd.Value, false);
                if (list != null)
                {
                    foreach (var info in list.OrderByDescending(x => x.Time))
                    {
                        ListViewItem item = new ListViewItem(string.Format("{0:yyyy/MM/dd HH:mm:ss}", info.Time));
                        item.SubItems.Add(info.SavedKindName);
                        item.SubItems.Add(info.Ch >= 1 ? info.Ch.ToString() : "");
                        item.SubItems.Add(info.SavedCamName);
                        item.SubItems.Add(info.EventName);
                        item.SubItems.Add(info.Uid);
                        item.Tag = info;
                        ListViewLog.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
            finally
            {
                ListViewLog.EndUpdate();
                UseWaitCursor = false;
            }
        }

        // ------------------------------------------------
        // リストビュー項目選択変更
        // ------------------------------------------------
        private void ListViewLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ListViewLog.SelectedItems.Count > 0
                    && !string.IsNullOrEmpty(((EventLog.LogInfo)ListViewLog.SelectedItems[0].Tag).ImgFile))
                {
                    EventLog.LogInfo info = (EventLog.LogInfo)ListViewLog.SelectedItems[0].Tag;
                    PicSnapshot.Image = new Bitmap(info.ImgFile);
                    PicSnapshot.Tag = info;
                    PicSnapshot.Visible = true;
                }
                else
                {
                    PicSnapshot.Visible = false;
                }
            }
            catch (Exception ex)
            {
                PicSnapshot.Visible = false;
                CommonFunc.ErrLogWrite(ex);
            }
        }

        // ------------------------------------------------
        // スナップ画像クリック
        // ------------------------------------------------
        private void PicSnapshot_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormPicZoom frm = new FormPicZoom(PicSnapshot.Image, (EventLog.LogInfo)PicSnapshot.Tag))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }
    }
}
