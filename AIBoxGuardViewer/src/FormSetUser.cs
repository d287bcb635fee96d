/*
 * Lets the user review the registered accounts, add, edit or delete them, and pick an account for
 * automatic login, then commits the result on OK. The form works on its own list Users, filled
 * from UserFunc.Users on load and kept index-for-index in step with the rows of ListViewUsers,
 * each row's Tag holding the same Userinfo. Adding and editing go through the FormUserEdit dialog,
 * which returns a new Userinfo, and after each change ChkAutoLogin_CheckedChanged rebuilds the
 * auto-login combo from Users. Only on OK is the list handed back to UserFunc and saved, followed
 * by the auto-login setting; cancelling leaves UserFunc.Users untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace AIBoxGuardViewer
{
    public partial class FormSetUser : Form
    {
        /// <summary>
        /// Working copy of the accounts; Users[i] always describes ListViewUsers.Items[i], so every
        /// add, edit and delete changes both at the same index.
        /// </summary>
        private List<UserFunc.Userinfo> Users = new();

        public FormSetUser()
        {
            InitializeComponent();
            // リストビュー
            this.ListViewUsers.Columns.Add("ユーザーID", 140);
            this.ListViewUsers.Columns.Add("種別", 60);
            // Only Admin or higher may add users or change auto-login; Permisson values are
            // compared by order, so any level above Admin also passes.
            BtnAdd.Enabled = ChkAutoLogin.Enabled = UserFunc.LoginUser.Perm >= UserFunc.Permisson.Admin;
        }

        private void FormSetUser_Load(object sender, EventArgs e)
        {
            try
            {
                // Rows are added in UserFunc.Users order, which also becomes the order of Users
                // and of the auto-login combo.
                foreach (var user in UserFunc.Users)
                {
                    AddUser(user);
                }
                // 自動ログイン
                ChkAutoLogin.Checked = !string.IsNullOrEmpty(AplSet.Xd.AutoLoginUid);
                // Setting Checked to true above raises CheckedChanged, which fills CmbAutoLoginUid
                // from Users and selects index 0; this loop then moves the selection to the saved
                // ID, and if that ID is no longer registered the first user stays selected.
                if (ChkAutoLogin.Checked)
                {
                    for (int i = 0; i < CmbAutoLoginUid.Items.Count; i++)
                    {
                        if (CmbAutoLoginUid.Items[i].Equals(AplSet.Xd.AutoLoginUid))
                        {
                            CmbAutoLoginUid.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // ユーザー追加
        // ------------------------------------------------
        private void AddUser(UserFunc.Userinfo user)
        {
            Users.Add(user);
            var item = new ListViewItem(user.Uid);
            // The second column shows the permission label looked up by Perm; the Tag keeps the
            // Userinfo so the handlers can read it back from the selected row.
            item.SubItems.Add(UserFunc.PermissonHelper.Labels[user.Perm]);
            item.Tag = user;
            this.ListViewUsers.Items.Add(item);
        }

        // ------------------------------------------------
        // 追加ボタン
        // ------------------------------------------------
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // ユーザー数チェック
                const int limit = 30;
                // With 30 users already listed the dialog is not opened at all.
                if (Users.Count >= limit)
                {
                    MessageBox.Show(string.Format("登録できるユーザー数は{0}までです。", limit),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Users is passed so the dialog can reject an ID that is already registered.
                using (var frm = new FormUserEdit(true, Users))
                {
                    frm.ShowDialog();
                    if (frm.DialogResult.Equals(DialogResult.OK))
                    {
                        AddUser(frm.UInfo);
                        // Rebuild the auto-login combo so the new ID can be chosen, keeping the
                        // current choice.
                        ChkAutoLogin_CheckedChanged(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // 編集ボタン
        // ------------------------------------------------
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedItems[0] needs a selected row; both the button and the double-click path
                // run this only while BtnEdit is enabled, which requires a selection.
                var tInfo = ((UserFunc.Userinfo)this.ListViewUsers.SelectedItems[0].Tag);
                using (var frm = new FormUserEdit(false, Users, tInfo))
                {
                    frm.ShowDialog();
                    if (frm.DialogResult.Equals(DialogResult.OK))
                    {
                        var item = new ListViewItem(frm.UInfo.Uid);
                        item.SubItems.Add(UserFunc.PermissonHelper.Labels[frm.UInfo.Perm]);
                        item.Tag = frm.UInfo;
                        var idx = this.ListViewUsers.SelectedIndices[0];
                        this.ListViewUsers.BeginUpdate();
                        // The row is replaced rather than edited in place and then reselected;
                        // removing it clears the selection, so the reselect is what makes
                        // SelectedIndices[0] equal idx again when Users is updated below.
                        this.ListViewUsers.Items.RemoveAt(idx);
                        this.ListViewUsers.Items.Insert(idx, item);
                        this.ListViewUsers.Items[idx].Selected = true;
                        Users[ListViewUsers.SelectedIndices[0]] = frm.UInfo;


                        // Rebuilds the combo for admins; if the edited user was the selected one
                        // and was renamed, IndexOf finds no match and the first user becomes
                        // selected.
                        if (UserFunc.LoginUser.Perm >= UserFunc.Permisson.Admin)
                        {
                            ChkAutoLogin_CheckedChanged(null, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
            finally
            {
                this.ListViewUsers.EndUpdate();
            }
        }

        // ------------------------------------------------
        // 削除ボタン
        // ------------------------------------------------
        private void BtnDel_Click(object sender, EventArgs e)
        {
            try
            {
                var item = this.ListViewUsers.SelectedItems[0];
                if (!((UserFunc.Userinfo)item.Tag).Uid.Equals(UserFunc.LoginUserID))
                {
                    // Users is updated first because once the row leaves the list view item.Index
                    // becomes -1, so swapping these two lines would break the index pairing.
                    Users.RemoveAt(item.Index);
                    this.ListViewUsers.Items.RemoveAt(item.Index);
                    // If the deleted ID was the auto-login choice, the rebuilt combo falls back to
                    // the first user.
                    ChkAutoLogin_CheckedChanged(null, null);
                }
                else
                {
                    MessageBox.Show("ログイン中のユーザーを削除することはできません。", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // リストビュー項目選択変更
        // ------------------------------------------------
        private void ListViewUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ListViewUsers.SelectedItems.Count <= 0)
                {
                    BtnEdit.Enabled = BtnDel.Enabled = false;
                    return;
                }

                var tInfo = ((UserFunc.Userinfo)this.ListViewUsers.SelectedItems[0].Tag);
                // Admins may edit anyone and delete anyone but themselves; other users may only
                // edit their own entry, and BtnDel is never enabled for them.
                if (UserFunc.LoginUser.Perm >= UserFunc.Permisson.Admin)
                {
                    BtnEdit.Enabled = true;
                    BtnDel.Enabled = !tInfo.Uid.Equals(UserFunc.LoginUserID);
                }
                else
                {
                    BtnEdit.Enabled = tInfo.Uid.Equals(UserFunc.LoginUserID);
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }
        private void ListViewUsers_DoubleClick(object sender, EventArgs e)
        {
            // Double-click is a shortcut for Edit and obeys the same enablement.
            if (BtnEdit.Enabled)
            {
                BtnEdit_Click(null, null);
            }
        }


        // ------------------------------------------------
        // 自動ログインチェック変更
        // ------------------------------------------------
        private void ChkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo is usable only for admins with the box checked.
                CmbAutoLoginUid.Enabled = (ChkAutoLogin.Checked &&
                    UserFunc.LoginUser.Perm >= UserFunc.Permisson.Admin);
                if (ChkAutoLogin.Checked)
                {
                    var selectedUid = CmbAutoLoginUid.Text;
                    CmbAutoLoginUid.Items.Clear();
                    foreach (var uInfo in Users)
                    {
                        CmbAutoLoginUid.Items.Add(uInfo.Uid);
                    }
                    // IndexOf gives -1 when the previous text is no longer listed, and Math.Max
                    // turns that into 0; e.g. with "bob" selected and then deleted, the first user
                    // is chosen.
                    CmbAutoLoginUid.SelectedIndex = Math.Max(CmbAutoLoginUid.Items.IndexOf(selectedUid), 0);
                }
                else
                {
                    CmbAutoLoginUid.Items.Clear();
                }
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
                // BtnOk has DialogResult OK, so the form closes after this handler whether or not
                // saving succeeded.
                UserFunc.Users = Users;
                if (UserFunc.SaveUsers())
                {
                    // Auto-login is written only after SaveUsers returns true; an unchecked box
                    // stores an empty ID, which FormSetUser_Load reads as auto-login off.
                    AplSet.Xd.AutoLoginUid = (ChkAutoLogin.Checked ? CmbAutoLoginUid.Text : "");
                    AplSet.SaveSetting();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

    }
}
