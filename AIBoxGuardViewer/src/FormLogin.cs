using System;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    public partial class FormLogin : Form
    {
        public FormLogin()
        {
            InitializeComponent();
        }

        // テキストボックス テキスト変更
        private void TxtBoxUid_TextChanged(object sender, EventArgs e)
        {
            try
            {
                BtnOk.Enabled = !string.IsNullOrEmpty(TxtBoxUid.Text);
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // ログインボタン
        // ------------------------------------------------
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UserFunc.Userinfo user in UserFunc.Users)
                {
                    if (user.Uid.Equals(TxtBoxUid.Text) && user.Pass.Equals(TxtBoxPass.Text))
                    {
                        UserFunc.LoginUser = user;
                        DialogResult = DialogResult.OK;
                        return;
                    }
                }

                MessageBox.Show("ユーザーIDまたはパスワードが正しくありません。", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TxtBoxPass.Focus();
                TxtBoxPass.SelectAll();
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }
    }
}
