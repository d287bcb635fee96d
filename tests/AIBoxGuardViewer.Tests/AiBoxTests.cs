/*
 * Drives the viewer against the AI box that AiBoxFixture provides, with AiBoxFixture.Command
 * pushing events and alarm inputs from the test side. The tests cover API state switches, the
 * connection test in FormSetApl, events reaching FormMain's list and camera split, the
 * single-camera stream and its failure log, and recorded-clip playback from FormPicZoom.
 * Membership in the "AiBox" collection keeps these tests from running in parallel with other
 * classes of that collection, so the box's state is shared one test at a time. Tests that change
 * that state, such as alarm input 2, set it back before they end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace AIBoxGuardViewer.Tests
{
    [Collection("AiBox")]
    public class AiBoxTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with
        /// AiBoxFixture.UseSettings applied and admin as the only user, already logged in.
        /// </summary>
        public AiBoxTests()
        {
            AiBoxFixture.UseSettings();
            UserFunc.Users = new List<UserFunc.Userinfo> { new UserFunc.Userinfo { Uid = "admin", Pass = "Secret123" } };
            UserFunc.LoginUser = UserFunc.Users[0];
        }

        [Fact]
        public void ApiSwitchesArmAndRelayAndReadsSnapshots()
        {
            // UIを使わないテストなので、スレッドプール上で待つ
            Task.Run(async () =>
            {
                var api = new APIFunc();
                Assert.True(api.InitClient());
                // Each pass arms and then disarms, writing a state and reading it back.
                // SetDisarmStatus takes channel 5 while the read side is checked at channels[4].
                // The relay read must hold exactly one value, "1" or "0".
                foreach (var arm in new[] { true, false })
                {
                    Assert.Equal(HttpStatusCode.OK, await api.SetDisarmStatus(5, arm));
                    Assert.Equal(arm ? "arm" : "disarm", (await api.GetDisarmStatus()).Item2.channels[4]);
                    Assert.Equal(HttpStatusCode.OK, await api.SetRelayStatus(1, arm));
                    Assert.Equal(arm ? "1" : "0", (await api.GetRelayStatus()).Item2.Single());
                }

                // Fetches the first snapshot name the box lists; with no snapshots, names[0] would
                // throw and fail the test.
                var (_, names) = await api.GetSnapshotImages();
                var (snapCode, bmp) = await api.GetSnapshots(names[0]);
                Assert.Equal(HttpStatusCode.OK, snapCode);
                Assert.NotNull(bmp);
            }).GetAwaiter().GetResult();
        }

        [Fact]
        public void ConnectionTestShowsModelAndMac()
        {
            using (var form = new FormSetApl())
            {
                Ui.Show(form);
                // Clearing the MAC first shows that a successful connect fills it in with
                // AiBoxFixture.Mac.
                Ui.Find<TextBox>(form, "TxtBoxMac").Text = "";
                var boxes = Ui.MessageBoxes(() => Ui.Find<Button>(form, "BtnConnect").PerformClick(), 1);
                Assert.StartsWith("SECURE AI BOXとの接続に成功しました。", boxes.Single());
                Assert.Contains("model: SE-AIBOX-08A", boxes[0]);
                Assert.Equal(AiBoxFixture.Mac, Ui.Find<TextBox>(form, "TxtBoxMac").Text);

                // ユーザー名とパスワードが空でも接続先のURLは同じ
                Ui.Find<TextBox>(form, "TxtBoxAIBoxUser").Text = Ui.Find<TextBox>(form, "TxtBoxAIBoxPass").Text = "";
                boxes = Ui.MessageBoxes(() => Ui.Find<Button>(form, "BtnConnect").PerformClick(), 1);
                Assert.StartsWith("SECURE AI BOXとの接続に成功しました。", boxes.Single());

                // The port after the box's port must give the failure message and leave the MAC
                // box empty again.
                Ui.Find<NumericUpDown>(form, "NumAIBoxPort").Value = AiBoxFixture.Port + 1;
                boxes = Ui.MessageBoxes(() => Ui.Find<Button>(form, "BtnConnect").PerformClick(), 1);
                Assert.StartsWith("SECURE AI BOXとの接続に失敗しました。", boxes.Single());
                Assert.Equal("", Ui.Find<TextBox>(form, "TxtBoxMac").Text);
            }
        }

        [Fact]
        public void PushedEventAndAlarmInputReachTheEventList()
        {
            using (var form = new FormMain())
            {
                var list = Ui.Find<ListView>(form, "ListViewEvent");
                // Finds the first row whose fifth column, the event name, matches; rows are
                // matched by text only.
                Func<string, ListViewItem> row = name => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[4].Text == name);
                Ui.Show(form);
                // Before anything is pushed, the startup connection event must be listed and alarm
                // input 2 must read OFF.
                Assert.True(Ui.Pump(() => row("AI BOX接続成功") != null && Ui.Find<Label>(form, "LblAlarmCh2").Text == "OFF"));

                // The push runs on the thread pool so this thread stays free for the form. The
                // wait needs both the row and the finished command, and the command's reply must
                // be "200".
                Task<string> push = Task.Run(() => AiBoxFixture.Command("event --ch 1 --name 侵入検知"));
                Assert.True(Ui.Pump(() => row("侵入検知") != null && push.IsCompleted));
                Assert.Equal("200", push.Result);
                var info = (EventLog.LogInfo)row("侵入検知").Tag;
                // The channel 1 event is logged as an AI box action named カメラ1, its snapshot file
                // exists, and BtnBuzStop is enabled.
                Assert.Equal((EventLog.Kinds.AbAction, 1, "カメラ1"), (info.Kind, info.Ch, info.CamName));
                Assert.True(File.Exists(info.ImgFile));
                Assert.True(Ui.Find<Button>(form, "BtnBuzStop").Enabled);

                // ４分割表示中に別グループのカメラでイベントが起きたら、そのグループに切り替わる
                Ui.Find<Button>(form, "BtnClear").PerformClick();
                var split = Ui.Find<TableLayoutPanel>(form, "TableLayoutPanelCam");
                // Row 0 must show the channel just pushed, so the newest event sits at the top of
                // the list.
                foreach (int ch in new[] { 5, 6 })
                {
                    push = Task.Run(() => AiBoxFixture.Command($"event --ch {ch}"));
                    Assert.True(Ui.Pump(() => push.IsCompleted && list.Items[0].SubItems[2].Text == ch.ToString()));
                }
                // After BtnCamLeft the split holds indexes 0 to 3, and an event on channel 7 then
                // moves it to 4 to 7.
                Ui.Find<Button>(form, "BtnCamLeft").PerformClick();
                Assert.Equal(new[] { 0, 1, 2, 3 }, split.Controls.Cast<ExPictureBoxCam>().Select(p => p.Idx));
                push = Task.Run(() => AiBoxFixture.Command("event --ch 7"));
                Assert.True(Ui.Pump(() => push.IsCompleted && list.Items[0].SubItems[2].Text == "7"));
                Assert.Equal(new[] { 4, 5, 6, 7 }, split.Controls.Cast<ExPictureBoxCam>().Select(p => p.Idx));

                Task.Run(() => AiBoxFixture.Command("alarmin --id 2 --state on")).Wait();
                Assert.True(Ui.Pump(() => row("入力状態切替 OFF→ON") != null));
                Assert.Equal("ON", Ui.Find<Label>(form, "LblAlarmCh2").Text);
                // Setting input 2 back to off leaves the box as this test's first wait expects it
                // on the next run.
                Task.Run(() => AiBoxFixture.Command("alarmin --id 2 --state off")).Wait();

                form.DialogResult = DialogResult.Retry;
                form.Close();
            }
        }

        [Fact]
        public void SingleViewShowsTheLiveStream()
        {
            using (var form = new Form { Size = new System.Drawing.Size(400, 300) })
            {
                var pic = new ExPictureBoxSingle(0, null) { Dock = DockStyle.Fill };
                form.Controls.Add(pic);
                Ui.Show(form);
                pic.DoConnect = true;
                pic.ConnectCam();
                Assert.True(Ui.Pump(() => pic.Image != null));
                var first = pic.Image;
                Assert.Equal(320, first.Width);
                // 次のフレームが表示されたら前のフレームは破棄されている
                Assert.True(Ui.Pump(() => pic.Image != first));
                // A disposed GDI+ Bitmap throws ArgumentException from Width, which is how
                // disposal of the earlier frame is observed.
                Assert.Throws<ArgumentException>(() => first.Width);
                pic.DisconnectCameraAsync();
                Assert.True(Ui.Pump(() => pic.Image == null));
            }
        }

        [Fact]
        public void SingleViewLogsWhenTheStreamCannotOpen()
        {
            // RTSP port 1 makes the stream fail to open; the expected log is today's file under
            // Log/System in the startup folder.
            AplSet.Xd.AIBoxRtspPort = 1;
            string log = Path.Combine(Application.StartupPath, "Log", "System", $"Log_{DateTime.Now:yyyyMMdd}.txt");
            using (var form = new Form())
            {
                // Idx 3 appears as CH:4 in the expected log line.
                var pic = new ExPictureBoxSingle(0, null) { Idx = 3 };
                form.Controls.Add(pic);
                Ui.Show(form);
                pic.ConnectCam();
                Assert.True(Ui.Pump(() => File.Exists(log) && File.ReadAllText(log).Contains("RTSP処理エラー(CH:4) ファイルがオープンできませんでした。")));
                pic.DisconnectCameraAsync();
                Ui.Pump(() => false, 500);
            }
        }

        [Fact]
        public void ZoomPlaysTheRecordedClipAndDeletesItOnClose()
        {
            // An event is pushed on channel 1 first so that a recording exists for the LogInfo
            // built next, which has the same channel and name.
            AiBoxFixture.Command("event --ch 1 --name 録画確認");
            var info = new EventLog.LogInfo { Time = DateTime.Now, Kind = EventLog.Kinds.AbAction, Ch = 1, EventName = "録画確認" };
            // Clip files already in the temp folder are listed first, so only the clip created by
            // this playback is counted.
            Func<string[]> clips = () => Directory.GetFiles(Path.GetTempPath(), "AIBoxRec_*.mp4");
            string[] before = clips(), playing = null;
            using (var zoom = new FormPicZoom(new System.Drawing.Bitmap(16, 9), info))
            using (var timer = new Timer { Interval = 100 })
            {
                // 録画再生画面はモーダルなので、映像が表示されたらタイマーで閉じる
                timer.Tick += (s, e) =>
                {
                    var rec = Application.OpenForms.OfType<FormRecPlay>().FirstOrDefault();
                    if (rec != null && Ui.Find<PictureBox>(rec, "PicVideo").Image != null)
                    {
                        // The clip is captured while FormRecPlay still plays it, before closing
                        // can remove it.
                        playing = clips().Except(before).ToArray();
                        rec.Close();
                    }
                };
                Ui.Show(zoom);
                // This Timer is the Windows Forms one, so it ticks on the UI thread and still
                // fires inside the modal FormRecPlay loop that the click starts.
                timer.Start();
                var boxes = Ui.MessageBoxes(() =>
                {
                    Ui.Find<Button>(zoom, "BtnRecPlay").PerformClick();
                    // The wait condition asks for a captured clip and for the zoom form to have
                    // left its wait cursor.
                    Ui.Pump(() => playing != null && !zoom.UseWaitCursor, 30000);
                });
                Assert.Empty(boxes);
            }
            Assert.NotNull(playing);
            // Exactly one new clip appeared, and it no longer exists once the forms have closed.
            Assert.False(File.Exists(Assert.Single(playing)));
        }
    }
}
