/*
 * Dialog that collects a user ID, a password entered twice and a permission kind, either for a new
 * account or to edit an existing one. The constructor fills the fields from the Userinfo passed in
 * for editing, and TxtBox_TextChanged keeps OK disabled until the ID is non-empty and both
 * passwords match with at least 6 characters. BtnOk_Click then checks for a duplicate ID, blocks
 * changes to the logged-in user's kind or ID, validates the password's length and characters, and
 * only then stores a new Userinfo in UInfo and sets DialogResult to OK, which closes the dialog so
 * the caller can read UInfo.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace AIBoxGuardViewer
{
    public partial class FormUserEdit : Form
    {
        /// <summary>
        /// May be null, as the single-argument constructor passes null, in which case no duplicate
        /// check is done.
        /// </summary>
        private List<UserFunc.Userinfo> Users;
        /// <summary>
        /// In edit mode holds the entry being edited; on success it is replaced by a new object, so
        /// the original is never modified.
        /// </summary>
        public UserFunc.Userinfo UInfo;
        private bool ModeAdd;


        public FormUserEdit(bool modeAdd, List<UserFunc.Userinfo> users, UserFunc.Userinfo info = null)
        {
            InitializeComponent();
            this.Users = users;
            this.UInfo = info;
            this.ModeAdd = modeAdd;

            CmbKind.DataSource = new BindingSource(UserFunc.PermissonHelper.Labels, null);
            CmbKind.DisplayMember = "Value";
            CmbKind.ValueMember = "Key";
            // Default kind for a new user is the third entry of Labels.
            CmbKind.SelectedIndex = 2;

            Text = modeAdd ? "ユーザー登録" : "ユーザー編集";

            if (!modeAdd && info != null)
            {
                // Perm is used directly as the combo index, so this relies on Labels being ordered
                // by permission value starting at 0.
                this.CmbKind.SelectedIndex = (int)info.Perm;
                this.TxtBoxUid.Text = info.Uid;
                // Only the first password box is filled; the confirmation stays empty, so OK
                // remains disabled until the password is typed again.
                this.TxtBoxPass.Text = info.Pass;
                // The logged-in user cannot change their own kind or ID.
                this.CmbKind.Enabled = this.TxtBoxUid.Enabled = !(info.Uid.Equals(UserFunc.LoginUserID));
            }
        }

        /// <summary>
        /// Add mode without a user list; with modeAdmin the kind is locked to the default chosen in
        /// the main constructor.
        /// </summary>
        public FormUserEdit(bool modeAdmin) : this(true, null)
        {
            if (modeAdmin)
            {
                this.StartPosition = FormStartPosition.CenterScreen;
                CmbKind.Enabled = false;
            }
        }

        // パスワードの表示切り替え
        private void ChkShowPass_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TxtBoxPass.UseSystemPasswordChar = !ChkShowPass.Checked;
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // パスワードの表示切り替え（確認）
        private void ChkShowPass2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TxtBoxPass2.UseSystemPasswordChar = !ChkShowPass2.Checked;
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // テキストボックス テキスト変更
        private void TxtBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the lower length bound is checked here; MaxLength already limits both boxes
                // to 20 characters, and full validation happens in BtnOk_Click.
                BtnOk.Enabled = (!string.IsNullOrEmpty(TxtBoxUid.Text) &&
                    TxtBoxPass.Text.Length >= 6 && (TxtBoxPass.Text.Equals(TxtBoxPass2.Text)));
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // OKボタン
        // ------------------------------------------------
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                bool exists = false;
                if (Users != null)
                {
                    foreach (var user in Users)
                    {
                        // In add mode any equal ID is a duplicate; in edit mode only a changed ID
                        // matching another entry is, e.g. saving "alice" unchanged is allowed
                        // although alice is in Users.
                        if ((ModeAdd && this.TxtBoxUid.Text.Equals(user.Uid)) ||
                            (!ModeAdd && !this.TxtBoxUid.Text.Equals(UInfo.Uid)
                            && this.TxtBoxUid.Text.Equals(user.Uid)))
                        {
                            exists = true;
                            break;
                        }
                    }
                }
                var chk = false;
                if (exists)
                {
                    MessageBox.Show("ユーザーIDが重複しています。", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (this.UInfo != null && this.UInfo.Uid.Equals(UserFunc.LoginUserID))
                {
                    // Backs up the disabled controls for the logged-in user; comparing through
                    // SelectedValue works because ValueMember is the Labels key.
                    if (this.UInfo.Perm != (UserFunc.Permisson)this.CmbKind.SelectedValue)
                    {
                        MessageBox.Show("ログイン中のユーザー種別は変更できません。", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!this.UInfo.Uid.Equals(this.TxtBoxUid.Text))
                    {
                        MessageBox.Show("ログイン中のユーザーIDは変更できません。", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        chk = true;
                    }
                }
                else
                {
                    chk = true;
                }

                if (chk)
                {
                    // パスワードチェック
                    var WorkCharCode = "^[a-zA-Z0-9!@#$%^&*()]+$";
                    var pass = this.TxtBoxPass.Text;
                    if (!pass.Equals(this.TxtBoxPass2.Text))
                    {
                        // 再入力確認
                        MessageBox.Show("パスワードを確認してください。", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (pass.Length < 6 || pass.Length > 20)
                    {
                        // 6文字未満 or 20文字超
                        MessageBox.Show("パスワードは6文字以上20文字以下で設定してください。", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Every character must be an ASCII letter, a digit or one of !@#$%^&*(); e.g.
                    // "abc 123" fails on the space.
                    if (!Regex.IsMatch(pass, WorkCharCode))
                    {
                        // 文字チェック
                        MessageBox.Show("パスワードは英大文字、英小文字、数字、および[!@#$%^&*()]で設定してください。",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // OK
                    this.UInfo = new UserFunc.Userinfo
                    {
                        Uid = this.TxtBoxUid.Text,
                        Pass = pass,
                        Perm = (UserFunc.Permisson)this.CmbKind.SelectedValue
                    };
                    // Only this assignment closes the dialog, since BtnOk has no DialogResult of
                    // its own; each failed check above leaves it open.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }
    }
}
