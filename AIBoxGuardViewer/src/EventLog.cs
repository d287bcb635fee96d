/*
 * Records events to daily CSV files under Log\Event, with optional JPEG snapshots under
 * Log\Event\Snapshot, and reads them back. SaveAsync holds a one-slot semaphore while it appends
 * one row and saves the bitmap. When the row count has reached AplSet.Xd.EventLogMax, it also
 * deletes whole days of rows and their snapshots, oldest first. Load scans the same files,
 * filtering by file date and row time; the trim calls it in count-only mode. CamNames is shared
 * state that LogInfo.CamName reads while rows are written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AIBoxGuardViewer
{
    public static class EventLog
    {
        public static readonly Dictionary<Kinds, string> KindString = new Dictionary<Kinds, string>
        {
            {Kinds.App, "アプリケーション" },
            {Kinds.AbAction, "AI BOXアクション" },
            {Kinds.AbWatch, "AI BOX状態監視" },
        };

        public static List<string> CamNames = new List<string>();

        static readonly string DirEvent = Path.Combine(Application.StartupPath, "Log", "Event");
        static readonly string DirSnapshot = Path.Combine(DirEvent, "Snapshot");
        static readonly string LogFileString = "EventLog_";

        /// <summary>
        /// Serializes saves so that rows from concurrent calls never interleave in one file and the
        /// trim never overlaps another save.
        /// </summary>
        static readonly SemaphoreSlim SaveSemapore = new SemaphoreSlim(1, 1);
        static bool LogMaxChecking = false;

        public class LogInfo
        {
            public DateTime Time;
            public Kinds Kind;
            public int Ch;
            public Bitmap Bmp;

            public string KindName => KindString[Kind];

            public bool CamCh;
            /// <summary>
            /// Looks up a name only when CamCh is set. Ch is 1-based, so Ch 2 reads CamNames[1],
            /// and a channel outside 1..Count gives an empty name.
            /// </summary>
            public string CamName
            {
                get
                {
                    if (CamCh)
                    {
                        if (Ch < 1 || Ch > CamNames.Count)
                            return "";

                        return CamNames[Ch - 1];
                    }
                    return "";
                }
            }

            public string EventName = "";
            public string Uid = "";

            public string ImgFile = "";

            // 保存時のみ利用
            public string SavedKindName = "";
            public string SavedCamName = "";
        }

        public enum Kinds
        { App, AbAction, AbWatch, }

        /// <summary>
        /// Fire-and-forget wrapper: the returned path, including a null for failure, is discarded.
        /// </summary>
        public static async void Save(LogInfo info)
            => await SaveAsync(info);
        /// <summary>
        /// Returns the full snapshot path, an empty string when info has no bitmap, or null when
        /// writing failed.
        /// </summary>
        public static async Task<string> SaveAsync(LogInfo info)
        {
            await SaveSemapore.WaitAsync();
            string imgFile = "";

            try
            {
                if (!Directory.Exists(DirSnapshot))
                {
                    Directory.CreateDirectory(DirSnapshot);
                }

                // The file is chosen from info.Time, not the current clock, so an event stamped
                // before midnight goes into the earlier day's file even if it is saved after
                // midnight.
                var file = $@"{DirEvent}\{LogFileString}{info.Time:yyyyMMdd}.csv";

                // A header row is written only when the day's file is new; Load and the trim both
                // skip this first line.
                if (!File.Exists(file))
                {
                    using (var sw = new StreamWriter(file, false, Encoding.UTF8))
                    {
                        sw.WriteLine("日時,イベント種別,CH,カメラ名,イベント名,ユーザー,画像ファイル");
                    }
                }

                // カラム順：日時,種別,CH,カメラ名,イベント名,ユーザー,画像ファイル
                var imgfile = info.Bmp == null ? "" : $"{info.Time:yyyyMMddHHmmssfff}.jpg";
                // FileShare.ReadWrite lets other open handles on the file stay open while the row
                // is appended. The CH column is blank when Ch is below 1, and the camera name is
                // blank unless CamCh is set.
                using (var fs = new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                using (var sw = new StreamWriter(fs, Encoding.UTF8))
                    sw.WriteLine($"{info.Time:yyyy/MM/dd HH:mm:ss},{info.KindName},{(info.Ch >= 1 ? info.Ch.ToString() : "")}," +
                        $"{info.CamName},{info.EventName},{info.Uid},{imgfile}");


                if (info.Bmp != null)
                {
                    imgFile = Path.Combine(DirSnapshot, imgfile);
                    info.Bmp.Save(imgFile, ImageFormat.Jpeg);
                }

                // 保存件数が制限値に達してる場合は制限値以内に収まるように古い記録から削除する
                if (!LogMaxChecking)
                {
                    // The trim is awaited before the semaphore is released in finally, so later
                    // saves wait until it finishes.
                    LogMaxChecking = true;
                    await Task.Run(() =>
                    {
                        try
                        {
                            // Each pass recounts every row in every file and deletes whole days,
                            // oldest first. With a limit of 1000 and 1200 rows, days are removed
                            // until fewer than 1000 remain. The newest day is always kept.
                            while (Load(true,default(DateTime),default(DateTime),true).Count >= AplSet.Xd.EventLogMax)
                            {
                                // With the list sorted newest first, Skip(1) drops the newest day
                                // and LastOrDefault takes the oldest of the rest. With three daily
                                // files, the oldest is deleted; with one file, the result is null
                                // and the loop stops. A file name that doesn't parse as a date
                                // throws here and ends the pass through the catch.
                                var deletefile = Directory.GetFiles(DirEvent, LogFileString + "*.csv")
                                    .Select((f) => new { FilePath = f, Date = DateTime.ParseExact(Path.GetFileNameWithoutExtension(f).Substring(LogFileString.Length), "yyyyMMdd", null) })
                                    .OrderByDescending(x => x.Date).Skip(1).LastOrDefault();

                                if (deletefile != null)
                                {
                                    using (var sr = new StreamReader(deletefile.FilePath))
                                    {
                                        // Skips the header, then deletes the snapshot named in the
                                        // seventh column of each row. Deleting a file that is
                                        // already gone doesn't throw.
                                        sr.ReadLine();
                                        while (!sr.EndOfStream)
                                        {
                                            var ss = sr.ReadLine().Split(',');
                                            if (!string.IsNullOrEmpty(ss[6]))
                                            {
                                                File.Delete($"{DirSnapshot}\\{ss[6]}");
                                            }
                                        }
                                    }
                                    File.Delete(deletefile.FilePath);
                                }
                                else
                                {
                                    // Only the newest day is left, so no more rows are removed,
                                    // even if that day alone exceeds the limit.
                                    break;
                                }
                            }
                        }
                        catch (Exception ex) { CommonFunc.ErrLogWrite(ex); }
                        finally { LogMaxChecking = false; }
                    });
                }

            }
            catch (Exception e)
            {
                CommonFunc.ErrLogWrite(e);
                return null;
            }
            finally
            {
                SaveSemapore.Release();
            }
            return imgFile;
        }

        /// <summary>
        /// Returns null when Log\Event doesn't exist, and otherwise a list that may be empty. When
        /// dAll is true, both dates are ignored. When countOnly is true, each matching row adds an
        /// empty LogInfo, so only Count is meaningful.
        /// </summary>
        public static List<LogInfo> Load(bool dAll, DateTime dStart, DateTime dEnd, bool countOnly)
        {
            var list = new List<LogInfo>();
            try
            {
                if (!Directory.Exists(DirEvent))
                {
                    return null;
                }
                var files = new List<string>();
                foreach (string file in Directory.GetFiles(DirEvent, LogFileString + "*.csv"))
                {
                    if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file).Substring(LogFileString.Length), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) continue;

                    // Whole days are chosen by file date first. With dStart at 10:00 and dEnd at
                    // 12:00 on the same day, only that day's file is read, and the row check below
                    // then drops rows before 10:00 or after 12:00.
                    if (!dAll && (date.Date < dStart.Date || date > dEnd.Date)) continue;
                    files.Add(file);
                }
                foreach (string file in files)
                {
                    // A failure inside one file, such as a row with fewer than seven columns or a
                    // time that doesn't parse, ends that file. Rows already added are kept, and
                    // reading moves on to the next file.
                    try
                    {
                        using (var sr = new StreamReader(file))
                        {
                            sr.ReadLine();
                            while (!sr.EndOfStream)
                            {
                                // カラム順：日時,種別,CH,カメラ名,イベント名,ユーザー,画像ファイル
                                var ss = sr.ReadLine().Split(',');
                                var info = new LogInfo { Time = DateTime.Parse(ss[0], CultureInfo.InvariantCulture) };
                                
                                if (!dAll && (info.Time < dStart || info.Time > dEnd)) continue;

                                if (countOnly)
                                {
                                    // 件数だけ知りたい場合
                                    list.Add(new LogInfo());
                                    continue;
                                }

                                info.SavedKindName = ss[1];
                                info.SavedCamName = ss[3];
                                info.EventName = ss[4];
                                info.Uid = ss[5];
                                if (!string.IsNullOrEmpty(ss[2]))
                                {
                                    // A channel that doesn't parse leaves Ch at 0, as does a blank
                                    // column.
                                    int.TryParse(ss[2], out info.Ch);
                                }

                                var imgfile = string.IsNullOrEmpty(ss[6]) ? "" : ss[6];
                                if (!string.IsNullOrEmpty(imgfile))
                                {
                                    // Stored as a full path under the snapshot folder, while the
                                    // CSV keeps only the file name.
                                    info.ImgFile = Path.Combine(DirSnapshot, imgfile);
                                }

                                list.Add(info);
                            }
                        }
                    }
                    catch (Exception e) { CommonFunc.ErrLogWrite(e); }
                }
            }
            catch (Exception e) { CommonFunc.ErrLogWrite(e); }
            return list;
        }


    }
}
