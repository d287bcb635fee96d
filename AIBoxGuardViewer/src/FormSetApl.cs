/*
 * Loads the stored connection settings and event-log limit from AplSet.Xd into the controls, lets
 * a user at Admin level or higher edit them, and on OK writes them back and saves them. The
 * connection test builds an APIFunc client from the current, unsaved control values and calls
 * GetSystemInfo; when the device model is recognised, the returned MAC fills the read-only MAC
 * box, and OK then stores it. OK also sets ConnectSetChanged so the caller can tell whether the
 * IP, port, scheme, user, password or RTSP port differ from the stored values. Changes to the MAC
 * or the event-log limit do not set the flag. The password stays masked except while the reveal
 * button is held down by mouse, Space or Enter.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    /// <summary>アプリケーション設定画面</summary>
    public partial class FormSetApl : Form
    {
        /// <summary>アプリケーション設定画面</summary>
        public FormSetApl()
        {
            // This must run before the limits below are set, because the designer code assigns its
            // own Minimum, Maximum and Value to NumEventLog.
            this.InitializeComponent();

            // These replace the designer's range for NumEventLog with the AplSet limits.
            // NumericUpDown pulls its current Value into the new range.
            this.NumEventLog.Minimum = AplSet.EventLogMaxLimitLow;
            this.NumEventLog.Maximum = AplSet.EventLogMaxLimitUp;
        }

        /// <summary>接続設定変更フラグ</summary>
        public bool ConnectSetChanged = false;

        /// <summary>
        /// 画面のロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSetApl_Load(object sender, EventArgs e)
        {
            // If any assignment throws, an error box is shown. The fields after the failing one
            // keep their designer defaults.
            try
            {
                // AI BOX接続設定
                this.TxtBoxAIBoxIP.Text = AplSet.Xd.AIBoxIP;
                // NumericUpDown.Value throws when the stored value is outside the designer range
                // of 0 to 65535.
                this.NumAIBoxPort.Value = AplSet.Xd.AIBoxPort;
                // Both radio buttons sit in GrpAIBox, so checking one unchecks the other and
                // exactly one scheme is selected.
                if (AplSet.Xd.AIBoxHttps)
                {
                    this.RadBtnHttps.Checked = true;
                }
                else
                {
                    this.RadBtnHttp.Checked = true;
                }
                this.TxtBoxAIBoxUser.Text = AplSet.Xd.AIBoxUser;
                this.TxtBoxAIBoxPass.Text = AplSet.Xd.AIBoxPass;
                this.NumAIBoxRtspPort.Value = AplSet.Xd.AIBoxRtspPort;
                this.TxtBoxMac.Text = AplSet.Xd.AIBoxMac;

                // イベントログ最大件数
                this.NumEventLog.Value = AplSet.Xd.EventLogMax;

                // 更新権限有の場合
                var isPowerUser = UserFunc.LoginUser.Perm >= UserFunc.Permisson.Admin;
                // Administrators may edit. For lower levels, both groups and OK are disabled,
                // so this dialog cannot save anything.
                this.GrpEventLog.Enabled = this.GrpAIBox.Enabled = this.BtnOk.Enabled = isPowerUser;

                // AI BOX ユーザー名、パスワードは空白にしておく
                if (!isPowerUser)
                {
                    // The values are blanked only in the controls. AplSet.Xd keeps the stored
                    // credentials, because this user cannot press OK.
                    this.TxtBoxAIBoxUser.Text = this.TxtBoxAIBoxPass.Text = "";
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
        }

        /// <summary>
        /// IP アドレス 変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtBoxAIBoxIP_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting the IP text in Load fires this handler, so the initially disabled test
                // button follows the stored IP. Text made only of spaces still enables the button.
                this.BtnConnect.Enabled = !string.IsNullOrEmpty(this.TxtBoxAIBoxIP.Text);
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
        }

        /// <summary>
        /// AI BOX 接続テスト クリック時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnConnect_Click(object sender, EventArgs e)
        {
            // Disabling the whole form stops a second click or an OK press while the request is
            // pending. The finally block restores the form on every path, including exceptions.
            this.Enabled = false;
            this.UseWaitCursor = true;
            try
            {
                // クライアント初期化・・・
                var apiFunc = new APIFunc();
                // When InitClient returns false, no request is sent and the user is told the
                // settings are invalid.
                if (apiFunc.InitClient(this.TxtBoxAIBoxIP.Text, (int)this.NumAIBoxPort.Value, this.RadBtnHttps.Checked, this.TxtBoxAIBoxUser.Text, this.TxtBoxAIBoxPass.Text))
                {
                    // capability取得・・・
                    var ret = await apiFunc.GetSystemInfo();
                    // Item1 is the HTTP status and Item2 is the system info, which is read only
                    // when the status is OK.
                    var status = ret.Item1;

                    // 取得出来た場合
                    if (status.Equals(HttpStatusCode.OK))
                    {
                        var gsi = ret.Item2;
                        // 機器モデル判定
                        if (CommonFunc.GetAiBoxModel(gsi.model) != "")
                        {
                            // 取得した値表示
                            MessageBox.Show("SECURE AI BOXとの接続に成功しました。" +
                                $"\r\n model: {gsi.model}" +
                                $"\r\n swver: {gsi.swver}" +
                                $"\r\n mac: {gsi.mac}" +
                                $"\r\n num_ch: {gsi.num_ch}" +
                                $"\r\n uptime: {gsi.uptime}",
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The MAC shown here is not saved until OK is pressed. An unrecognised
                            // model leaves the previous MAC unchanged.
                            this.TxtBoxMac.Text = gsi.mac;
                        }
                        else
                        {
                            MessageBox.Show("対象のデバイスではありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("SECURE AI BOXとの接続に失敗しました。" +
                            $"\r\nGetCapability failed.\r\ncode={status}",
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Clearing the MAC after a failed test means pressing OK would store an
                        // empty MAC.
                        this.TxtBoxMac.Text = "";
                    }
                }
                else
                {
                    MessageBox.Show("接続設定が異常です。設定を見直してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
            finally
            {
                this.Enabled = true;
                this.UseWaitCursor = false;
                // This resets the cursor directly as well, so the wait cursor does not linger
                // after UseWaitCursor is turned off.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// OK ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // 接続設定が変更されたか判定
                this.ConnectSetChanged = AplSet.Xd.AIBoxIP != TxtBoxAIBoxIP.Text ||
                    AplSet.Xd.AIBoxPort != (int)NumAIBoxPort.Value ||
                    AplSet.Xd.AIBoxHttps != RadBtnHttps.Checked ||
                    AplSet.Xd.AIBoxUser != TxtBoxAIBoxUser.Text ||
                    AplSet.Xd.AIBoxPass != TxtBoxAIBoxPass.Text ||
                    AplSet.Xd.AIBoxRtspPort != (int)NumAIBoxRtspPort.Value;

                // コントロールの値を退避
                AplSet.Xd.AIBoxIP = TxtBoxAIBoxIP.Text;
                AplSet.Xd.AIBoxPort = (int)NumAIBoxPort.Value;
                AplSet.Xd.AIBoxHttps = RadBtnHttps.Checked;
                AplSet.Xd.AIBoxUser = TxtBoxAIBoxUser.Text;
                AplSet.Xd.AIBoxPass = TxtBoxAIBoxPass.Text;
                AplSet.Xd.AIBoxRtspPort = (int)NumAIBoxRtspPort.Value;
                AplSet.Xd.AIBoxMac = TxtBoxMac.Text;
                int max = (int)NumEventLog.Value;
                // The value is clamped into the range from EventLogMaxLimitLow to
                // EventLogMaxLimitUp. For example, a value above EventLogMaxLimitUp is stored as
                // EventLogMaxLimitUp.
                AplSet.Xd.EventLogMax = max < AplSet.EventLogMaxLimitLow ? AplSet.EventLogMaxLimitLow : max > AplSet.EventLogMaxLimitUp ? AplSet.EventLogMaxLimitUp : max;
                // 設定保存
                AplSet.SaveSetting();
                // DialogResult is set only after SaveSetting succeeds. If saving throws, the
                // dialog stays open and shows the error.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
        }

        /// <summary>
        /// イベントログ保存件数入力制限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumEventLog_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                NumericUpDown c = sender as NumericUpDown;
                // テキスト未選択かつ規定外入力値の場合、ブロックする
                if (!(c.Controls.OfType<TextBox>().First<TextBox>().SelectionLength > 0 || (char.IsDigit(e.KeyChar) && c.Text.Length < 8) || e.KeyChar == (char)8))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
        }

        /// <summary>
        /// イベントログ保存件数制限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumEventLog_Leave(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown c = (NumericUpDown)sender;
                // 未入力（削除された）場合、入力値を再設定する
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    // When the user has erased the text, the inner TextBox is refilled with the
                    // control's last committed Value so the field does not stay blank.
                    c.Controls.OfType<TextBox>().First<TextBox>().Text = c.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, this.Text);
            }
        }

        /// <summary>
        /// 表示ボタンマウスダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPass_MouseDown(object sender, MouseEventArgs e) => TxtBoxAIBoxPass.UseSystemPasswordChar = false;
        /// <summary>
        /// 表示ボタンマウスアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPass_MouseUp(object sender, MouseEventArgs e) => TxtBoxAIBoxPass.UseSystemPasswordChar = true;
        /// <summary>
        /// 表示ボタンキーダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPass_KeyDown(object sender, KeyEventArgs e)
        {
            // This is the keyboard counterpart of the mouse press. The password is shown only
            // while Space or Enter is held down.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                TxtBoxAIBoxPass.UseSystemPasswordChar = false;
            }
        }
        /// <summary>
        /// 表示ボタンキーアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPass_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing the same key masks the password again.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                TxtBoxAIBoxPass.UseSystemPasswordChar = true;
            }
        }
    }
}
