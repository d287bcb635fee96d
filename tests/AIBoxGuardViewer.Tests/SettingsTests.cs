/*
 * Checks settings and users. AplSet saves and reloads settings, and UserFunc writes users to the
 * users file without the plain password and loads them back. The model and MAC rules of CommonFunc
 * and AplSet are tested. FormSetUser enables adding only for administrators and keeps the
 * auto-login user after a delete. FormLogin rejects a wrong password and accepts the right one.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AIBoxGuardViewer.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAndEncryptedUsersComeBack()
        {
            AplSet.Xd = new XMLData { AIBoxIP = "192.0.2.10", AIBoxPort = 9443, AIBoxHttps = false, AutoLoginUid = "admin", EventLogMax = 5000 };
            Assert.True(AplSet.SaveSetting());
            // Replacing the settings with a new XMLData before loading shows that the values come
            // back from the saved file, not from memory.
            AplSet.Xd = new XMLData();
            Assert.True(AplSet.LoadSetting());
            Assert.Equal(("192.0.2.10", 9443, false, "admin", 5000),
                (AplSet.Xd.AIBoxIP, AplSet.Xd.AIBoxPort, AplSet.Xd.AIBoxHttps, AplSet.Xd.AutoLoginUid, AplSet.Xd.EventLogMax));

            UserFunc.Users = new List<UserFunc.Userinfo>
            {
                new UserFunc.Userinfo { Uid = "admin", Pass = "Secret123", Perm = UserFunc.Permisson.Admin },
                new UserFunc.Userinfo { Uid = "viewer", Pass = "View4567", Perm = UserFunc.Permisson.View },
            };
            Assert.True(UserFunc.SaveUsers());
            string file = Path.Combine(Application.StartupPath, "users");
            // Read as UTF-8, the file must not contain the admin's password text.
            Assert.DoesNotContain("Secret123", Encoding.UTF8.GetString(File.ReadAllBytes(file)));
            UserFunc.Users = new List<UserFunc.Userinfo>();
            Assert.True(UserFunc.LoadUsers());
            // Users come back in their saved order, with password and permission intact.
            Assert.Equal(new[] { "admin:Secret123:Admin", "viewer:View4567:View" },
                UserFunc.Users.ConvertAll(u => $"{u.Uid}:{u.Pass}:{u.Perm}"));
            Assert.True(UserFunc.ContainAdmin);
        }

        [Fact]
        public void ModelPrefixAndMacRules()
        {
            // Prefix SE-AIBOX- gives StrModel and SE-AIBOX2- gives StrModel2; a name that matches
            // neither gives an empty string.
            Assert.Equal(AplSet.StrModel, CommonFunc.GetAiBoxModel("SE-AIBOX-04A"));
            Assert.Equal(AplSet.StrModel2, CommonFunc.GetAiBoxModel("SE-AIBOX2-08"));
            Assert.Equal("", CommonFunc.GetAiBoxModel("OTHER-CAM"));

            AplSet.Xd = new XMLData { AIBoxMac = "02:00:5E:00:53:01" };
            // The MAC check ignores dashes versus colons and letter case, and rejects a different
            // last byte and null.
            Assert.True(AplSet.CheckMac("02-00-5e-00-53-01"));
            Assert.False(AplSet.CheckMac("02:00:5E:00:53:02"));
            Assert.False(AplSet.CheckMac(null));
        }

        [Fact]
        public void OnlyAdministratorsMayAddUsers()
        {
            UserFunc.Users = new List<UserFunc.Userinfo>
            {
                new UserFunc.Userinfo { Uid = "admin", Pass = "Secret123", Perm = UserFunc.Permisson.Admin },
                new UserFunc.Userinfo { Uid = "user", Pass = "User1234", Perm = UserFunc.Permisson.Use },
            };
            // The admin (index 0) may add users and the Use user (index 1) may not, while both see
            // the two users listed.
            foreach (var (login, canAdd) in new[] { (0, true), (1, false) })
            {
                UserFunc.LoginUser = UserFunc.Users[login];
                using (var form = new FormSetUser())
                {
                    Ui.Show(form);
                    Assert.Equal(canAdd, Ui.Find<Button>(form, "BtnAdd").Enabled);
                    Assert.Equal(2, Ui.Find<ListView>(form, "ListViewUsers").Items.Count);
                }
            }

            // ユーザーを削除しても、自動ログインのユーザーは選ばれたまま保存される
            AplSet.Xd = new XMLData { AutoLoginUid = "user" };
            UserFunc.Users.Add(new UserFunc.Userinfo { Uid = "guest", Pass = "Guest123", Perm = UserFunc.Permisson.View });
            UserFunc.LoginUser = UserFunc.Users[0];
            using (var form = new FormSetUser())
            {
                Ui.Show(form);
                // Row 2 is guest, the user just added. After deleting it and pressing OK, admin
                // and user remain, and AutoLoginUid is still "user".
                Ui.Find<ListView>(form, "ListViewUsers").Items[2].Selected = true;
                Ui.Find<Button>(form, "BtnDel").PerformClick();
                Ui.Find<Button>(form, "BtnOk").PerformClick();
                Assert.Equal(new[] { "admin", "user" }, UserFunc.Users.ConvertAll(u => u.Uid));
                Assert.Equal("user", AplSet.Xd.AutoLoginUid);
            }
        }
    }

    public class LoginTests
    {
        [Fact]
        public void RightPasswordLogsInWrongOneWarns()
        {
            UserFunc.Users = new List<UserFunc.Userinfo>
            {
                new UserFunc.Userinfo { Uid = "admin", Pass = "Secret123", Perm = UserFunc.Permisson.Admin },
                new UserFunc.Userinfo { Uid = "viewer", Pass = "View4567", Perm = UserFunc.Permisson.View },
            };
            UserFunc.LoginUser = null;
            using (var form = new FormLogin())
            {
                Ui.Show(form);
                var ok = Ui.Find<Button>(form, "BtnOk");
                // OK stays disabled until both user ID and password are entered.
                Assert.False(ok.Enabled);
                Ui.Find<TextBox>(form, "TxtBoxUid").Text = "viewer";
                Ui.Find<TextBox>(form, "TxtBoxPass").Text = "Secret123";
                Assert.True(ok.Enabled);

                // viewer with admin's password must give exactly this one message, no login, and
                // DialogResult None, so the form stays open.
                var boxes = Ui.MessageBoxes(ok.PerformClick, 1);
                Assert.Equal(new[] { "ユーザーIDまたはパスワードが正しくありません。" }, boxes);
                Assert.Null(UserFunc.LoginUser);
                Assert.Equal(DialogResult.None, form.DialogResult);

                Ui.Find<TextBox>(form, "TxtBoxPass").Text = "View4567";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The right password closes the form with OK, and the logged-in user is the same
                // object as Users[1].
                Assert.Same(UserFunc.Users[1], UserFunc.LoginUser);
            }
        }
    }
}
