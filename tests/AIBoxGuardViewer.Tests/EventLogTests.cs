/*
 * Checks the event log: saving with EventLog.SaveAsync, loading by period with EventLog.Load,
 * pruning of the oldest day once EventLogMax is reached, and the period listing in FormEventLog.
 * Before each test, the constructor deletes Log/Event under the startup path and puts a new
 * XMLData in AplSet.Xd. It also sets two camera names. As a result, every test starts with no
 * saved events.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AIBoxGuardViewer.Tests
{
    public class EventLogTests
    {
        private static readonly string DirEvent = Path.Combine(Application.StartupPath, "Log", "Event");

        public EventLogTests()
        {
            if (Directory.Exists(DirEvent))
            {
                Directory.Delete(DirEvent, true);
            }
            AplSet.Xd = new XMLData();
            EventLog.CamNames.Clear();
            EventLog.CamNames.AddRange(new[] { "玄関", "裏口" });
        }

        /// <summary>
        /// A channel above 0 makes a camera event (AbAction, CamCh true) and channel 0 an
        /// application event; the camera names used later are looked up from the two names set in
        /// the constructor.
        /// </summary>
        private static EventLog.LogInfo Info(DateTime time, string name, int ch = 0, Bitmap bmp = null)
        {
            return new EventLog.LogInfo { Time = time, Kind = ch > 0 ? EventLog.Kinds.AbAction : EventLog.Kinds.App, Ch = ch, CamCh = ch > 0, EventName = name, Uid = "admin", Bmp = bmp };
        }

        [Fact]
        public void LoadFindsEventsInsideThePeriodOnly()
        {
            // Events fall at 9:00, 12:00 and 1:00 the next day, so the 10:00 to 23:00 period holds
            // only the 12:00 one. That event is on channel 2, which is shown as the second camera
            // name, 裏口.
            var day = new DateTime(2026, 3, 10);
            EventLog.SaveAsync(Info(day.AddHours(9), "朝")).Wait();
            string img = EventLog.SaveAsync(Info(day.AddHours(12), "侵入検知", 2, new Bitmap(8, 8))).Result;
            EventLog.SaveAsync(Info(day.AddDays(1).AddHours(1), "翌日")).Wait();

            var list = EventLog.Load(false, day.AddHours(10), day.AddHours(23), false);
            var row = Assert.Single(list);
            Assert.Equal(("侵入検知", "AI BOXアクション", "裏口", 2, "admin"), (row.EventName, row.SavedKindName, row.SavedCamName, row.Ch, row.Uid));
            Assert.Equal(img, row.ImgFile);
            Assert.True(File.Exists(row.ImgFile));

            Assert.Empty(EventLog.Load(false, day.AddDays(-5), day.AddDays(-4), false));
            // With the first flag set, the default dates leave all three saved events in the
            // result.
            Assert.Equal(3, EventLog.Load(true, default, default, true).Count);
        }

        [Fact]
        public void ReachingEventLogMaxDeletesTheOldestDayAndItsSnapshots()
        {
            // With a limit of 3, the two old events plus one new one reach the limit. That removes
            // the old day's CSV and the snapshot saved with it, so only the new event remains.
            AplSet.Xd.EventLogMax = 3;
            var old = new DateTime(2026, 1, 5, 8, 0, 0);
            string img = EventLog.SaveAsync(Info(old, "古い侵入", 1, new Bitmap(8, 8))).Result;
            EventLog.SaveAsync(Info(old.AddMinutes(1), "古い操作")).Wait();
            Assert.True(File.Exists(img));

            EventLog.SaveAsync(Info(DateTime.Now, "新しい操作")).Wait();

            Assert.False(File.Exists(img));
            Assert.False(File.Exists(Path.Combine(DirEvent, "EventLog_20260105.csv")));
            Assert.Equal(new[] { "新しい操作" }, EventLog.Load(true, default, default, false).Select(i => i.EventName));

            // 当日のファイルしかなければ、制限値に達しても当日の記録は残る
            EventLog.SaveAsync(Info(DateTime.Now, "操作2")).Wait();
            EventLog.SaveAsync(Info(DateTime.Now, "操作3")).Wait();
            Assert.Equal(3, EventLog.Load(true, default, default, true).Count);
        }

        [Fact]
        public void EventLogFormListsThePeriodNewestFirst()
        {
            // Events at today plus 1 and 2 seconds fall inside the period ending at plus 3
            // seconds, and yesterday's falls outside it; the list must show the later one first.
            var today = DateTime.Today;
            EventLog.SaveAsync(Info(today.AddSeconds(1), "ログイン")).Wait();
            EventLog.SaveAsync(Info(today.AddSeconds(2), "侵入検知", 1, new Bitmap(8, 8))).Wait();
            EventLog.SaveAsync(Info(today.AddDays(-1), "昨日")).Wait();

            using (var form = new FormEventLog())
            {
                Ui.Show(form);
                var list = Ui.Find<ListView>(form, "ListViewLog");
                var search = Ui.Find<Button>(form, "BtnSearch");
                Ui.Find<DateTimePicker>(form, "DtpEnd").Value = today.AddSeconds(3);
                search.PerformClick();
                Assert.Equal(new[] { "侵入検知", "ログイン" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
                // Columns 1, 2, 3 and 5 hold the kind, channel, camera name and user; channel 1
                // maps to the first camera name, 玄関, and the application event has an empty
                // channel column.
                Assert.Equal(new[] { "AI BOXアクション", "1", "玄関", "admin" },
                    new[] { 1, 2, 3, 5 }.Select(c => list.Items[0].SubItems[c].Text));
                Assert.Equal("", list.Items[1].SubItems[2].Text);

                // PicSnapshot is visible only while the selected row is the camera event that has
                // a snapshot.
                list.Items[0].Selected = true;
                Assert.True(Ui.Find<PictureBox>(form, "PicSnapshot").Visible);
                list.SelectedIndices.Clear();
                list.Items[1].Selected = true;
                Assert.False(Ui.Find<PictureBox>(form, "PicSnapshot").Visible);

                // A period from three to two days ago excludes yesterday's event, so the list
                // comes back empty.
                Ui.Find<DateTimePicker>(form, "DtpStart").Value = today.AddDays(-3);
                Ui.Find<DateTimePicker>(form, "DtpEnd").Value = today.AddDays(-2);
                search.PerformClick();
                Assert.Empty(list.Items);
            }
        }
    }
}
