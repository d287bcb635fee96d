/*
 * Runs the main monitoring window. It connects to the device through APIFunc, shows camera images
 * either as a split grid or one camera at a time, polls arm, relay and input state, and receives
 * pushed action events on a local HTTP listener. When connecting succeeds, FormInit starts three
 * thread-pool timers (arm every 500 ms, I/O every 1 s, connection every 5 s), the 1 s image timer
 * and the listener. FormReset stops them and returns every state flag to its start value, and a
 * changed connection setting calls FormReset and then FormInit. Results from timers and the
 * listener reach controls only through Invoke, usually ending in SetEventList. EventOccurCams
 * raises the buzzer, the blinking banner and the view switch through its add callback, and its
 * clear callback undoes them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Newtonsoft.Json;
using FFMpegWrap;

namespace AIBoxGuardViewer
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Zero-based camera index (0..7) used by the single view, and also to pick the 4-split
        /// group: below 4 means cameras 0..3, otherwise 4..7.
        /// </summary>
        private int CamViewSelectIdx = 0;
        /// <summary>
        /// Written only by SetEventOccur, which keeps it in step with BtnClear.Enabled and the
        /// blinking banner.
        /// </summary>
        private bool EventOccur = false;

        /// <summary>
        /// Eight grid tiles, one per channel, with list index equal to channel minus one. Only the
        /// tiles currently placed in TableLayoutPanelCam have Running set.
        /// </summary>
        private readonly List<ExPictureBoxSplit> ExPicCams = new List<ExPictureBoxSplit>();
        /// <summary>
        /// Eight full-size single-camera views, laid over the grid area and hidden. At most one is
        /// made visible, by single view or the arrow buttons.
        /// </summary>
        private readonly List<ExPictureBoxSingle> PicCams = new List<ExPictureBoxSingle>();
        /// <summary>
        /// The split mode (4 or 8) that PicCam_DoubleClick returns to from single view. It is set
        /// whenever the 4 or 8 radio button loses its check.
        /// </summary>
        private int CamViewSplitBack = 8;

        /// <summary>
        /// A list of ints that runs a callback after each add and after each clear. Other code
        /// therefore reacts to event arrival without polling the list.
        /// </summary>
        private class ExList : List<int>
        {
            /// <summary>
            /// Runs after AddIdx has appended, so the callback already sees the new index.
            /// </summary>
            public Action AddAction = null;
            public Action ClearAction = null;

            /// <summary>
            /// Adds without checking for duplicates. The same camera can appear several times, and
            /// AddEventOccurList removes the repeats itself.
            /// </summary>
            public void AddIdx(int idx)
            {
                this.Add(idx);
                AddAction?.Invoke();
            }

            /// <summary>
            /// Only ClearIdx runs ClearAction. A plain Clear() empties the list silently.
            /// </summary>
            public void ClearIdx()
            {
                this.Clear();
                ClearAction?.Invoke();
            }
        }
        /// <summary>
        /// Zero-based indices of the cameras that sent action events since the last clear. Its
        /// callbacks are wired at the end of the constructor.
        /// </summary>
        private ExList EventOccurCams = new ExList();
        /// <summary>
        /// Non-null exactly while the buzzer loops. SetBuzzer uses this to ignore repeated start or
        /// stop requests.
        /// </summary>
        private SoundPlayer BuzPlayer = null;
        /// <summary>
        /// The button colour captured at construction. Blinking and BtnBuzStop_Click restore it.
        /// </summary>
        private readonly Color BuzStopBtnColor;

        /// <summary>
        /// The checkboxes, state labels and name labels share the same index order: index 0 is CH1,
        /// index 7 is CH8.
        /// </summary>
        private List<CheckBox> ChkArms;
        /// <summary>
        /// Filled only in the permission-zero layout, where plain CH labels replace the checkboxes.
        /// </summary>
        private List<Label> LblArms;
        private List<Label> LblArmCams;
        private List<Label> LblArmNames;

        /// <summary>
        /// While true, the next arm poll paints every label but writes no log entries. This stops
        /// the start-up state from being logged as changes.
        /// </summary>
        private bool ArmCheckInit = true;
        /// <summary>
        /// Nine entries: index 0 holds the master arm state and indexes 1..8 hold the channels.
        /// FormReset rebuilds it with the same shape.
        /// </summary>
        private List<bool> ArmStateList = new List<bool>() { false, false, false, false, false, false, false, false, false };
        private System.Timers.Timer TmArmCheck;
        /// <summary>
        /// Set while a poll is awaiting the device, so ticks that fire during a slow request return
        /// at once instead of stacking up.
        /// </summary>
        private bool TmArmChecking = false;
        
        private System.Timers.Timer TmIOCheck ;
        private bool TmIOChecking = false;
        /// <summary>
        /// Same role as ArmCheckInit, for the single relay output.
        /// </summary>
        private bool RelayCheckInit = true;
        private bool RelayState = false;
        /// <summary>
        /// Same role as ArmCheckInit, for the four alarm inputs. AlarmStateList holds one entry per
        /// input.
        /// </summary>
        private bool AlarmCheckInit = true;
        private List<bool> AlarmStateList = new List<bool>() { false, false, false, false };

        System.Timers.Timer TmWatchConnection;
        private bool TmConnectionChecking = false;
        /// <summary>
        /// While true, the arm and I/O polls return immediately. Only TmWatchConnection_Elapsed
        /// sets or clears it.
        /// </summary>
        private bool Disconnected = false;
        /// <summary>
        /// Counts consecutive failed connection checks. Any reply resets it to zero.
        /// </summary>
        private int ConnectionCheckRetry = 0;

        /// <summary>
        /// Created in FormInit only when an address is configured. It stays null until then.
        /// </summary>
        private APIFunc Api;

        /// <summary>
        /// The last state that was not minimized. AddEventOccurList uses it to restore the window
        /// when an event arrives.
        /// </summary>
        private FormWindowState WindowStateBack;
        /// <summary>
        /// The log entry behind the snapshot shown in PicSnapshot, passed to the zoom dialog on
        /// click.
        /// </summary>
        private EventLog.LogInfo TmpInfo;

        /// <summary>
        /// True while an arm change request is in flight. It stops the arm poll from re-enabling
        /// the arm buttons during the request.
        /// </summary>
        private bool ArmSetChanging = false;

        /// <summary>
        /// Guards TmCamImageLoad_Tick against overlap. The handler awaits, so the next 1 s tick can
        /// fire before it finishes.
        /// </summary>
        private bool CamImageLoading = false;

        /// <summary>
        /// Created on a worker thread by HttpListen. FormReset closes it to unblock GetContext.
        /// </summary>
        private HttpListener Listener;
        /// <summary>
        /// Set before closing the listener, so the exception GetContext throws ends the receive
        /// loop instead of being logged.
        /// </summary>
        private bool HttpListenStop = false;

        public FormMain()
        {
            InitializeComponent();

            // ビルドバージョン表示 
            AssemblyName nameAssembly = Assembly.GetExecutingAssembly().GetName();
            string str = nameAssembly.Version.Major.ToString() + "." + nameAssembly.Version.Minor.ToString() + "." + nameAssembly.Version.Build.ToString() + "." + nameAssembly.Version.Revision.ToString();
            Text += string.Format("  Ver.{0}", str);

            // ユーザー名表示
            LblUser.Text = UserFunc.LoginUserID;

            // パネル
            for (int ch = 0; ch < 8; ch++)
            {
                // Each tile gets its zero-based channel number and the double-click handler that
                // opens that channel in single view.
                ExPictureBoxSplit pic = new ExPictureBoxSplit(ch, PicPanel_DoubleClick);
                // The designer grid starts empty, so these eight tiles fill it in order until a
                // view radio button rearranges it.
                TableLayoutPanelCam.Controls.Add(pic);
                ExPicCams.Add(pic);
            }
            for (int ch = 0; ch < 8; ch++)
            {
                // Each single view copies the grid's bounds and anchor so it covers the same area.
                // FormMain_Resize keeps the bounds in sync afterwards.
                ExPictureBoxSingle pic = new ExPictureBoxSingle(0, PicCam_DoubleClick)
                {
                    Idx = ch,
                    Visible = false,
                    Location = TableLayoutPanelCam.Location,
                    Size = TableLayoutPanelCam.Size,
                    Anchor = TableLayoutPanelCam.Anchor
                };
                // Added to the form itself, not to the grid, so clearing the grid's controls never
                // removes them.
                Controls.Add(pic);
                PicCams.Add(pic);
            }

            // 警備状態

            ChkArms = new List<CheckBox>
            {
                ChkArm1, ChkArm2, ChkArm3, ChkArm4, ChkArm5, ChkArm6, ChkArm7, ChkArm8
            };

            LblArmCams = new List<Label>
            {
                LblArmCam1, LblArmCam2, LblArmCam3, LblArmCam4, LblArmCam5, LblArmCam6, LblArmCam7, LblArmCam8
            };

            LblArmNames = new List<Label>
            {
                LblArmName1, LblArmName2, LblArmName3, LblArmName4, LblArmName5, LblArmName6, LblArmName7, LblArmName8
            };
            // The designer placeholder text is cleared. Names appear only after GetVideoSources
            // succeeds.
            foreach(var label in LblArmNames)
            {
                label.Text = "";
            }

            // A permission value of zero or below gets a read-only layout: checkboxes and arm and
            // relay buttons are hidden, plain CH labels take their place, and the lower group
            // boxes move up.
            if(UserFunc.LoginUser.Perm <= 0)
            {
                // 閲覧ユーザーならレイアウトを変更

                LblArms = new List<Label>();
                // One auto-sized "CH1".."CH8" label is created per channel, standing where the
                // hidden checkboxes were.
                for (int idx = 0; idx < 8; idx++)
                {
                    Label lbl = new Label
                    {
                        AutoSize = true,
                        Text = string.Format("CH{0}", idx + 1)
                    };
                    GrpBoxArm.Controls.Add(lbl);
                    LblArms.Add(lbl);
                }

                // Chained assignment hides all five control elements at once, so no arm or relay
                // request can start from this layout.
                ChkArmAll.Visible = BtnArmOn.Visible = BtnArmOff.Visible
                    = BtnRelayOn.Visible = BtnRelayOff.Visible = false;
                foreach (var chk in ChkArms)
                {
                    chk.Visible = false;
                }
                // Each row sits 27 px below the last, starting at 28. For example, idx 0 is at Top
                // 28 and idx 7 at 28 + 27 × 7 = 217. The state label is raised 2 px to line up
                // with the text.
                for (int idx = 0; idx < 8; idx++)
                {
                    LblArms[idx].Top = 28 + 27 * idx;
                    LblArms[idx].Left = 6;

                    LblArmCams[idx].Top = LblArms[idx].Top - 2;
                    LblArmCams[idx].Left = 49;

                    LblArmNames[idx].Top = LblArms[idx].Top;
                    // The name label moves left to 2 px after its state label, and its width grows
                    // by the same shift. Its right edge therefore stays where the designer put it.
                    int orgLeft = LblArmNames[idx].Left;
                    LblArmNames[idx].Left = LblArmCams[idx].Right + 2;
                    LblArmNames[idx].Width += orgLeft - LblArmNames[idx].Left;
                }
                // Shrinks the group because the "all" checkbox row and the button row are no
                // longer shown.
                GrpBoxArm.Height -= 66;

                // Keeps a 6 px gap between the stacked group boxes after the arm box has shrunk.
                GrpBoxRelay.Top = GrpBoxArm.Bottom + 6;
                GrpBoxAlarm.Top = GrpBoxRelay.Bottom + 6;
            }

            // イベントリスト ヘッダ
            ListViewEvent.Columns.Add("日時", 150);
            // The column order here must match the SubItems order in SetEventList: time, kind,
            // channel, camera name, event name.
            ListViewEvent.Columns.Add("イベント種別", 150);
            ListViewEvent.Columns.Add("CH", 50);
            ListViewEvent.Columns.Add("カメラ名", 150);
            ListViewEvent.Columns.Add("イベント名", 700);
            // The login entry is only displayed here. Unlike the other app events, it is not
            // passed to EventLog.Save in this file.
            SetEventList(new EventLog.LogInfo
            {
                Time = DateTime.Now,
                Kind = EventLog.Kinds.App,
                EventName = "ユーザーログイン",
                Uid = UserFunc.LoginUserID
            });

            // イベント発生時の処理登録
            EventOccurCams.AddAction = AddEventOccurList;
            // Both callbacks are wired before any event can arrive, since the listener starts only
            // later in FormInit.
            EventOccurCams.ClearAction = ClearEventOccurList;

            // Read after InitializeComponent, so it holds the designer's colour for the button.
            BuzStopBtnColor = BtnBuzStop.BackColor;

            // Sets the outer size after the layout has been built, which triggers FormMain_Resize
            // and places the single views.
            this.Size = new Size(1920, 1040);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores the maximized state saved by FormMain_Resize in the previous session.
                if (AplSet.Xd.FormMaximized)
                {
                    WindowState = FormWindowState.Maximized;
                }

                // Applies saved widths only for columns that exist in both lists, so a shorter or
                // longer saved list is tolerated.
                for (int i = 0; i < ListViewEvent.Columns.Count && i < AplSet.Xd.EventListViewColumnWidths.Count; i++)
                {
                    ListViewEvent.Columns[i].Width = AplSet.Xd.EventListViewColumnWidths[i];
                }
                // Subscribed only after the saved widths are applied, so restoring them does not
                // trigger the save handler.
                ListViewEvent.ColumnWidthChanged += ListViewEvent_ColumnWidthChanged;

                // 機器と接続
                FormInit();
            }
            catch (Exception ex)
            {
                // This catch covers only the synchronous part. FormInit is async void and keeps
                // running after it returns.
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Connects to the device, checks its model, and on success starts every timer, camera
        /// connection and the listener. It then picks the default split view. Each failure path
        /// shows a message and leaves the timers stopped.
        /// </summary>
        private async void FormInit()
        {
            // No address means nothing to connect to, so the user is only told to configure one.
            if (string.IsNullOrEmpty(AplSet.Xd.AIBoxIP))
            {
                MessageBox.Show(
                    "アプリケーション設定メニューからAI BOXとの接続設定を行ってください。",
                    AplSet.AplName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Api = new APIFunc();
                // Proceeds only when the client could be built from the saved connection settings.
                if (Api.InitClient())
                {
                    (HttpStatusCode code, APIFunc.SystemInfo info) = await Api.GetSystemInfo();
                    // Any status other than 200 takes the failure branch, which logs "connection
                    // failed" and clears the saved MAC.
                    if (code.Equals(HttpStatusCode.OK))
                    {
                        string infoMsg = "GetSystemInfo successed."
                                        + string.Format("\r\n model: {0}", info.model)
                                        + string.Format("\r\n swver: {0}", info.swver)
                                        + string.Format("\r\n mac: {0}", info.mac)
                                        + string.Format("\r\n num_ch: {0}", info.num_ch)
                                        + string.Format("\r\n uptime: {0}", info.uptime);

                        // An empty result means the model is not accepted. Everything else uses
                        // the returned prefix to locate the channel-count digits.
                        var model = CommonFunc.GetAiBoxModel(info.model);
                        if (model != "")
                        {
                            EventLog.LogInfo logInfo = new EventLog.LogInfo
                            {
                                Time = DateTime.Now,
                                Kind = EventLog.Kinds.App,
                                EventName = "AI BOX接続成功",
                                Uid = UserFunc.LoginUserID,
                            };
                            EventLog.Save(logInfo);
                            SetEventList(logInfo);
                            // The MAC saved here is presumably what AplSet.CheckMac compares
                            // against the "aibox" header in HttpListen.
                            AplSet.Xd.AIBoxMac = info.mac;
                            AplSet.SaveSetting();

                            // 4chモードかチェック
                            AplSet.Mode4ch = info.model.Substring(model.Length, 2) == "04";
                            // The two characters right after the prefix decide the mode: prefix P
                            // with model "P04…" gives 4 cameras, any other pair gives 8.
                            int camCount = AplSet.Mode4ch ? 4 : 8;

                            // 警備状態チェックボックスリセット
                            foreach (var item in ChkArms)
                            {
                                // Unchecking all channels fires ChkArm_CheckedChanged, which
                                // disables the arm buttons until the user checks a channel again.
                                item.Checked = false;
                            }

                            // 警備状態表示のUI調整
                            for (int ch = 4; ch < 8; ch++)
                            {
                                var chk = ChkArms[ch];
                                // In 4-channel mode the CH5..CH8 checkbox, state label and name
                                // label are disabled. In 8-channel mode they are enabled again.
                                LblArmCams[ch].Enabled = LblArmNames[ch].Enabled = chk.Enabled = !AplSet.Mode4ch;
                            }

                            // The 3x3 view is unavailable with only four cameras.
                            RadBtnCam8.Enabled = !AplSet.Mode4ch;

                            // 監視映像 表示開始
                            TmCamImageLoad.Start();

                            // カメラ名一覧取得
                            (HttpStatusCode code1, List<APIFunc.VideoSource> camList) = await Api.GetVideoSources();
                            // Names are applied only on a 200 reply with a list. Each loop is
                            // capped by both the camera count and the list length, so a short list
                            // leaves the remaining cameras unnamed.
                            if (code1.Equals(HttpStatusCode.OK) && camList != null)
                            {
                                // カメラ名リスト
                                for (int ch = 0; ch < camCount && ch < camList.Count; ch++)
                                {
                                    PicCams[ch].CamName = camList[ch].name;
                                    // A camera is connected later only if the device reports a
                                    // non-empty state for it.
                                    PicCams[ch].DoConnect = !string.IsNullOrEmpty(camList[ch].state);
                                }
                                for (int ch = 0; ch < camCount && ch < camList.Count; ch++)
                                {
                                    ExPicCams[ch].CamName = camList[ch].name;
                                }
                                for (int ch = 0; ch < camCount && ch < camList.Count; ch++)
                                {
                                    LblArmNames[ch].Text = camList[ch].name;
                                }

                                // Unlike the per-view loops, this refills the shared name list
                                // with every source the device returned, not just camCount
                                // entries.
                                EventLog.CamNames.Clear();
                                for (int ch = 0; ch < camList.Count; ch++)
                                {
                                    EventLog.CamNames.Add(camList[ch].name);
                                }
                            }
                            else
                            {
                                MessageBox.Show(
                                    "映像情報が取得できませんでした。"
                                    + string.Format("\r\nGetVideoSources failed.\r\ncode={0}", code1),
                                    AplSet.AplName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            
                            // カメラ映像取得
                            for (int ch = 0; ch < camCount; ch++)
                            {
                                // Only cameras flagged in the loop above connect. If
                                // GetVideoSources failed, every DoConnect keeps its earlier value.
                                if(PicCams[ch].DoConnect)
                                {
                                    PicCams[ch].ConnectCam();
                                }
                            }

                            BtnRelayOn.Enabled = BtnRelayOff.Enabled = true;

                            // A System.Timers.Timer fires on a thread-pool thread, so its handler
                            // must use Invoke for any control access.
                            TmArmCheck = new System.Timers.Timer
                            {
                                Interval = 500
                            };
                            TmArmCheck.Elapsed += TmArmCheck_Elapsed;
                            TmArmCheck.Start();

                            TmIOCheck = new System.Timers.Timer
                            {
                                Interval = 1000
                            };
                            TmIOCheck.Elapsed += TmIOCheck_Elapsed;
                            TmIOCheck.Start();

                            // Cleared before the watchdog starts so the arm and I/O polls run
                            // immediately.
                            this.Disconnected = false;
                            TmWatchConnection = new System.Timers.Timer
                            {
                                Interval = 5 * 1000
                            };
                            TmWatchConnection.Elapsed += TmWatchConnection_Elapsed;
                            TmWatchConnection.Start();

                            // Starts the background listener that receives pushed action events.
                            // It is not awaited, so FormInit continues at once.
                            HttpListen();

                            // All three are unchecked first so the following assignment always
                            // raises CheckedChanged, even if that button was checked before a
                            // reset. Unchecking RadBtnCam4 also sets CamViewSplitBack, which is
                            // why that field is assigned afterwards.
                            RadBtnCam1.Checked = RadBtnCam4.Checked = RadBtnCam8.Checked = false;
                            CamViewSelectIdx = 0;
                            if(AplSet.Mode4ch)
                            {
                                CamViewSplitBack = 4;
                                RadBtnCam4.Checked = true;
                            }
                            else
                            {
                                CamViewSplitBack = 8;
                                RadBtnCam8.Checked = true;
                            }
                        }
                        else
                        {
                            // A rejected model clears the saved MAC, so no pushed event can match
                            // it.
                            AplSet.Xd.AIBoxMac = "";
                            AplSet.SaveSetting();
                            MessageBox.Show(
                                "対象のデバイスではありません。",
                                AplSet.AplName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        EventLog.LogInfo logInfo = new EventLog.LogInfo
                        {
                            Time = DateTime.Now,
                            Kind = EventLog.Kinds.App,
                            EventName = "AI BOX接続失敗",
                            Uid = UserFunc.LoginUserID,
                        };
                        EventLog.Save(logInfo);
                        SetEventList(logInfo);
                        AplSet.Xd.AIBoxMac = "";
                        AplSet.SaveSetting();

                        MessageBox.Show(
                            "SECURE AI BOXとの接続に失敗しました。"
                            + string.Format("\r\nGetCapability failed.\r\ncode={0}", code),
                            AplSet.AplName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(
                        "接続設定が異常です。設定を見直してください。",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Undoes FormInit: stops timers and the listener, disconnects cameras, and restores every
        /// label and Init flag. The next FormInit therefore repaints state without logging it as a
        /// change.
        /// </summary>
        private void FormReset()
        {
            TmCamImageLoad.Stop();

            // Timers are checked for null because FormInit creates them only after a successful
            // connection.
            if (TmArmCheck != null)
            {
                TmArmCheck.Stop();
                TmArmCheck.Dispose();
            }
            if (TmIOCheck != null)
            {
                TmIOCheck.Stop();
                TmIOCheck.Dispose();
            }

            if (TmWatchConnection != null)
            {
                TmWatchConnection.Stop();
                TmWatchConnection.Dispose();
            }

            // The flag is set before Close, so the GetContext exception that Close causes makes
            // the listener loop exit instead of logging.
            HttpListenStop = true;
            if(Listener != null)
            {
                Listener.Close();
            }

            // カメラ映像
            for (int ch = 0; ch < 8; ch++)
            {
                // All eight slots are reset regardless of the 4 or 8 mode, because both lists
                // always hold eight views.
                PicCams[ch].DisconnectCameraAsync();
                PicCams[ch].Clear();
                ExPicCams[ch].Running = false;
                ExPicCams[ch].Clear();
            }

            // 警備状態
            ChkArmAll.Checked = false;
            foreach (var label in LblArmCams)
            {
                label.Text = "";
                label.BackColor = Color.Gray;
            }
            foreach (var label in LblArmNames)
            {
                label.Text = "";
            }
            // The state list is rebuilt with nine entries, so the first poll after reconnecting
            // compares against a clean baseline.
            ArmCheckInit = true;
            ArmStateList = new List<bool>() { false, false, false, false, false, false, false, false, false };

            // 出力状態
            LblRelay.Text = "";
            LblRelay.BackColor = Color.Gray;
            RelayCheckInit = true;
            RelayState = false;

            // 入力状態
            LblAlarmCh1.Text = LblAlarmCh2.Text = LblAlarmCh3.Text = LblAlarmCh4.Text = "";
            LblAlarmCh1.BackColor = LblAlarmCh2.BackColor = LblAlarmCh3.BackColor = LblAlarmCh4.BackColor = Color.Gray;
            AlarmCheckInit = true;
            AlarmStateList = new List<bool>() { false, false, false, false };

            BtnArmOn.Enabled = BtnArmOff.Enabled
                = BtnRelayOn.Enabled = BtnRelayOff.Enabled
                = false;
        }

        /// <summary>
        /// Tracks the last non-minimized state, centres the event banner over the camera area, and
        /// resizes the single views to match the grid.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            try
            {
                if (!WindowState.Equals(FormWindowState.Minimized))
                {
                    // Minimized is never stored, so restoring from an event always goes back to
                    // Normal or Maximized.
                    WindowStateBack = WindowState;
                }

                // Centres the banner horizontally over the grid. For example, a grid at 219 with
                // width 1466 and a banner of 219 gives 219 + (1466 − 219) / 2 = 842.
                LblEventOccur.Left = TableLayoutPanelCam.Left + (TableLayoutPanelCam.Width - LblEventOccur.Width) / 2;
                foreach (var pic in PicCams)
                {
                    pic.Location = TableLayoutPanelCam.Location;
                    pic.Size = TableLayoutPanelCam.Size;
                }

                // Saved to settings on close by FormMain_FormClosed, and read back in
                // FormMain_Load.
                AplSet.Xd.FormMaximized = WindowState.Equals(FormWindowState.Maximized);
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Retry is set only by BtnLogout_Click, so logging out closes without the exit prompt.
            if (!DialogResult.Equals(DialogResult.Retry))
            {
                // Only a user-initiated close asks for confirmation. Other close reasons pass
                // straight through.
                if (e.CloseReason.Equals(CloseReason.UserClosing))
                {
                    if (MessageBox.Show(
                        "アプリケーションを終了します。\r\nよろしいですか？",
                        AplSet.AplName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        .Equals(DialogResult.Yes))
                    {
                        // OK marks a confirmed exit. It differs from Retry, which marks a logout.
                        DialogResult = DialogResult.OK;
                        // 以降の処理はFormMain_FormClosedで行われる
                    }
                    else
                    {
                        // Answering No cancels the close and keeps the window open.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                AplSet.SaveSetting();
                // Saving comes first, so settings are stored even if the reset then throws.
                FormReset();
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        private void PicPanel_DoubleClick(Object sender, EventArgs e)
        {
            // The tile's index becomes the selected camera before the radio change, because
            // RadBtnCam1_CheckedChanged reads it.
            CamViewSelectIdx = ((ExPictureBoxSplit)sender).Idx;
            RadBtnCam1.Checked = true;
        }

        /// <summary>
        /// Returns to whichever split was last left. RadBtnCam4_CheckedChanged uses
        /// CamViewSelectIdx to choose the group of four.
        /// </summary>
        private void PicCam_DoubleClick(Object sender, EventArgs e)
        {
            if (CamViewSplitBack == 4)
            {
                RadBtnCam4.Checked = true;
            }
            else
            {
                RadBtnCam8.Checked = true;
            }
        }

        /// <summary>
        /// Switches to single view. Arrow states follow the index: for example, index 0 disables
        /// Left, and index 7 in 8-camera mode disables Right, since 7 &lt; 8 − 1 is false.
        /// </summary>
        private void RadBtnCam1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RadBtnCam1.Checked)
                {
                    BtnCamLeft.Enabled = CamViewSelectIdx > 0;
                    int camCount = AplSet.Mode4ch ? 4 : 8;
                    BtnCamRight.Enabled = CamViewSelectIdx < camCount - 1;

                    // Carries the split tile's event highlight over to the single view being
                    // shown.
                    PicCams[CamViewSelectIdx].EventOccur = ExPicCams[CamViewSelectIdx].EventOccur;
                    foreach (var item in PicCams)
                    {
                        item.Visible = false;
                    }
                    PicCams[CamViewSelectIdx].Visible = true;
                    // The grid is hidden and its tiles stop running, so the image timer stops
                    // fetching snapshots for them while one camera is shown.
                    TableLayoutPanelCam.Visible = false;
                    foreach (var item in ExPicCams)
                    {
                        item.Running = false;
                    }
                    TableLayoutPanelCam.Controls.Clear();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Shows one group of four in a 2x2 grid. CamViewSelectIdx below 4 selects cameras 0..3,
        /// otherwise 4..7.
        /// </summary>
        private void RadBtnCam4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RadBtnCam4.Checked)
                {
                    BtnCamLeft.Enabled = CamViewSelectIdx >= 4;
                    // Right is offered only in 8-camera mode while the first group is shown. Left
                    // is offered only while the second group is shown.
                    BtnCamRight.Enabled = !AplSet.Mode4ch && !BtnCamLeft.Enabled;

                    foreach (var item in ExPicCams)
                    {
                        item.Running = false;
                    }
                    // The grid is hidden while its controls are swapped, then shown once the new
                    // tiles are placed.
                    TableLayoutPanelCam.Visible = false;
                    TableLayoutPanelCam.Controls.Clear();
                    TableLayoutPanelCam.ColumnCount = TableLayoutPanelCam.RowCount = 2;
                    // With idx 5 the loop runs ch = 4 to ExPicCams.Count (8). With idx 2 it runs 0
                    // to 4.
                    for (int ch = CamViewSelectIdx < 4 ? 0 : 4; ch < (CamViewSelectIdx < 4 ? 4 : ExPicCams.Count); ch++)
                    {
                        TableLayoutPanelCam.Controls.Add(ExPicCams[ch]);
                        ExPicCams[ch].Running = true;
                    }
                    TableLayoutPanelCam.Visible = true;
                    foreach (var item in PicCams)
                    {
                        item.Visible = false;
                    }
                }
                else
                {
                    // Losing the check means another view was chosen, so 4 becomes the split that
                    // single view returns to.
                    CamViewSplitBack = 4;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Shows all eight tiles in a 3x3 grid. This leaves one cell empty, and the arrows are
        /// disabled.
        /// </summary>
        private void RadBtnCam8_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RadBtnCam8.Checked)
                {
                    BtnCamLeft.Enabled = BtnCamRight.Enabled = false;
                    foreach (var item in ExPicCams)
                    {
                        item.Running = false;
                    }
                    TableLayoutPanelCam.Visible = false;
                    TableLayoutPanelCam.Controls.Clear();
                    TableLayoutPanelCam.ColumnCount = TableLayoutPanelCam.RowCount = 3;
                    for (int i = 0; i < ExPicCams.Count; i++)
                    {
                        TableLayoutPanelCam.Controls.Add(ExPicCams[i]);
                        ExPicCams[i].Running = true;
                    }
                    TableLayoutPanelCam.Visible = true;
                    foreach (var item in PicCams)
                    {
                        item.Visible = false;
                    }
                }
                else
                {
                    // Losing the check records 8 as the split that single view returns to.
                    CamViewSplitBack = 8;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// In single view it steps one camera back. In 4-split it shows cameras 0..3. In 8-split
        /// nothing happens, since the arrows are disabled there.
        /// </summary>
        private void BtnCamLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadBtnCam1.Checked)
                {
                    // Clamped at 0, so repeated clicks cannot go negative.
                    if (CamViewSelectIdx > 0)
                    {
                        CamViewSelectIdx--;
                    }
                    BtnCamLeft.Enabled = CamViewSelectIdx > 0;
                    int camCount = AplSet.Mode4ch ? 4 : 8;
                    BtnCamRight.Enabled = CamViewSelectIdx < camCount - 1;
                    foreach (var item in PicCams)
                    {
                        item.Visible = false;
                    }
                    PicCams[CamViewSelectIdx].Visible = true;
                }
                else if (RadBtnCam4.Checked)
                {
                    // Resets the index to group 0 only from the second group. The grid is rebuilt
                    // with cameras 0..3 either way, keeping the 2x2 column and row counts set by
                    // RadBtnCam4_CheckedChanged.
                    if (CamViewSelectIdx > 3)
                    {
                        CamViewSelectIdx = 0;
                        BtnCamLeft.Enabled = false;
                        BtnCamRight.Enabled = true;
                    }
                    foreach (var item in ExPicCams)
                    {
                        item.Running = false;
                    }
                    TableLayoutPanelCam.Visible = false;
                    TableLayoutPanelCam.Controls.Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        TableLayoutPanelCam.Controls.Add(ExPicCams[i]);
                        ExPicCams[i].Running = true;
                    }
                    TableLayoutPanelCam.Visible = true;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Mirror of BtnCamLeft_Click: steps forward in single view, or shows cameras 4..7 in
        /// 4-split.
        /// </summary>
        private void BtnCamRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadBtnCam1.Checked)
                {
                    int camCount = AplSet.Mode4ch ? 4 : 8;
                    // Clamped at the last camera of the current mode, so index 3 in 4-camera mode
                    // does not advance.
                    if (CamViewSelectIdx < camCount - 1)
                    {
                        CamViewSelectIdx++;
                    }
                    BtnCamLeft.Enabled = CamViewSelectIdx > 0;
                    BtnCamRight.Enabled = CamViewSelectIdx < camCount - 1;
                    foreach (var item in PicCams)
                    {
                        item.Visible = false;
                    }
                    PicCams[CamViewSelectIdx].Visible = true;
                }
                else if (RadBtnCam4.Checked)
                {
                    // Index 4 stands for the second group, which RadBtnCam4_CheckedChanged also
                    // reads later.
                    if (CamViewSelectIdx <= 3)
                    {
                        CamViewSelectIdx = 4;
                        BtnCamLeft.Enabled = true;
                        BtnCamRight.Enabled = false;
                    }
                    foreach (var item in ExPicCams)
                    {
                        item.Running = false;
                    }
                    TableLayoutPanelCam.Visible = false;
                    TableLayoutPanelCam.Controls.Clear();
                    for (int i = 4; i < ExPicCams.Count; i++)
                    {
                        TableLayoutPanelCam.Controls.Add(ExPicCams[i]);
                        ExPicCams[i].Running = true;
                    }
                    TableLayoutPanelCam.Visible = true;
                }

            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Whenever a view or arrow button would take keyboard focus, the event list takes it
        /// instead.
        /// </summary>
        private void CamBtn_FocusEnter(Object sender, EventArgs e)
        {
            ListViewEvent.Focus();
        }

        private void ListViewEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A snapshot is shown only for a selected row whose Tag holds a log entry with an
                // image path. Every other selection hides the preview.
                if (ListViewEvent.SelectedItems.Count > 0
                    && ListViewEvent.SelectedItems[0].Tag != null
                    && !string.IsNullOrEmpty(((EventLog.LogInfo)ListViewEvent.SelectedItems[0].Tag).ImgFile))
                {
                    EventLog.LogInfo info = (EventLog.LogInfo)ListViewEvent.SelectedItems[0].Tag;
                    // The image is loaded from disk on each selection change.
                    PicSnapshot.Image = new Bitmap(info.ImgFile);
                    PicSnapshot.Visible = true;

                    TmpInfo = info;

                    // The event's one-based channel becomes the zero-based camera index, so the
                    // next single or 4-split view opens on that camera.
                    CamViewSelectIdx = ((EventLog.LogInfo)ListViewEvent.SelectedItems[0].Tag).Ch - 1;
                }
                else
                {
                    PicSnapshot.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing image file are only logged, so a bad row never
                // interrupts the user.
                CommonFunc.ErrLogWrite(ex);
            }
        }

        private void ListViewEvent_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            try
            {
                // Stores every column's width, not only the one that changed. FormMain_Load reads
                // the list back next session.
                List<int> list = new List<int>();
                for (int i = 0; i < ListViewEvent.Columns.Count; i++)
                {
                    list.Add(ListViewEvent.Columns[i].Width);
                }
                AplSet.Xd.EventListViewColumnWidths = list;
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }

        /// <summary>
        /// Runs through EventOccurCams.AddIdx on the UI thread. It highlights event cameras, brings
        /// the window forward, starts the buzzer and banner, and switches to a view that shows all
        /// cameras with events.
        /// </summary>
        private void AddEventOccurList()
        {
            try
            {
                foreach (int camIdx in EventOccurCams)
                {
                    ExPicCams[camIdx].EventOccur = true;
                }

                // Restores a minimized window to its last real state, as recorded in
                // FormMain_Resize.
                if (WindowState.Equals(FormWindowState.Minimized))
                {
                    WindowState = WindowStateBack.Equals(FormWindowState.Maximized)
                        ? FormWindowState.Maximized : FormWindowState.Normal;
                }
                // Setting and clearing TopMost around Activate brings the window to the front
                // without leaving it always on top.
                TopMost = true;
                Activate();
                TopMost = false;

                SetBuzzer(true);
                SetEventOccur(true);
                BtnBuzStop.Enabled = true;
                BtnBuzStop.Focus();

                // The first camera recorded since the last clear decides which camera or group is
                // shown, not the latest one.
                CamViewSelectIdx = EventOccurCams[0];

                List<int> tmpEOCs = new List<int>();
                int viewMode = 1;

                // Removes repeat indices so that one camera firing several times still counts as a
                // single camera.
                foreach (int camIdx in EventOccurCams)
                {
                    if (!tmpEOCs.Contains(camIdx))
                    {
                        tmpEOCs.Add(camIdx);
                    }
                }

                List<int> View4List1 = new List<int>() { 0, 1, 2, 3 };
                List<int> View4List2 = new List<int>() { 4, 5, 6, 7 };
                bool cond1 = false;
                bool cond2 = false;
                foreach (int ch in tmpEOCs)
                {
                    if (View4List1.Contains(ch))
                    {
                        cond1 = true;
                    }
                    if (View4List2.Contains(ch))
                    {
                        cond2 = true;
                    }
                }
                // Cameras in both halves need the full grid. For example, events on [1, 5] give 8.
                if (cond1 && cond2)
                {
                    viewMode = 8;
                }
                else
                {
                    // The list is already de-duplicated, so any second entry means at least two
                    // cameras in one half. [1, 3] gives 4, while [2, 2] becomes [2] and stays 1.
                    for (int i = 1; i < tmpEOCs.Count; i++)
                    {
                        if (tmpEOCs[0] != tmpEOCs[i])
                        {
                            viewMode = 4;
                            break;
                        }
                    }
                }

                if (viewMode == 1)
                {
                    // Unchecking first makes the next assignment raise CheckedChanged again, so
                    // the view moves to the new camera even when single view is already showing.
                    if (RadBtnCam1.Checked)
                    {
                        // 既に１分割表示選択されていたら、ずれ対策
                        RadBtnCam1.Checked = false;
                    }
                    RadBtnCam1.Checked = true;
                }
                else if (viewMode == 4)
                {
                    // Re-raising CheckedChanged regroups the 2x2 grid around CamViewSelectIdx,
                    // which may now point to the other half.
                    if (RadBtnCam4.Checked)
                    {
                        // 既に４分割表示選択されていたら、イベント発生カメラのグループに切り替える
                        RadBtnCam4.Checked = false;
                    }
                    RadBtnCam4.Checked = true;
                }
                else if (viewMode == 8)
                {
                    // The 3x3 grid already shows every camera, so it is only selected when not
                    // already active.
                    if (!RadBtnCam8.Checked)
                    {
                        RadBtnCam8.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }

        /// <summary>
        /// Runs through EventOccurCams.ClearIdx. It removes every highlight, stops the banner and
        /// buzzer, and resets the selected camera to 0.
        /// </summary>
        private void ClearEventOccurList()
        {
            try
            {
                foreach (var item in ExPicCams)
                {
                    item.EventOccur = false;
                }
                foreach (var item in PicCams)
                {
                    item.EventOccur = false;
                }

                SetEventOccur(false);

                // Calls the click handler directly with null arguments. Its body does not use
                // them, and it also resets the button colour and disables it.
                BtnBuzStop_Click(null, null);

                CamViewSelectIdx = 0;
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }

        /// <summary>
        /// The Clear button is enabled exactly while an event is active.
        /// </summary>
        private void SetEventOccur(bool value)
        {
            EventOccur = value;
            BtnClear.Enabled = EventOccur;

            if (EventOccur)
            {
                LblEventOccur.Visible = true;
                TmLblEventOccur.Start();
            }
            else
            {
                LblEventOccur.Visible = false;
                TmLblEventOccur.Stop();
            }
        }

        /// <summary>
        /// Toggles the banner with uneven timing: each visible phase lasts 1000 ms and each hidden
        /// phase 500 ms.
        /// </summary>
        private void TmLblEventOccur_Tick(object sender, EventArgs e)
        {
            try
            {
                LblEventOccur.Visible = !LblEventOccur.Visible;
                TmLblEventOccur.Interval = LblEventOccur.Visible ? 1000 : 500;
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }

        /// <summary>
        /// Start does nothing while a player exists, so new events during an alarm do not restart
        /// the sound. Stop does nothing when already silent.
        /// </summary>
        private void SetBuzzer(bool start)
        {
            if (start)
            {
                if (BuzPlayer == null)
                {
                    // PlayLooping repeats the resource until Stop. The button blink timer runs for
                    // the same period.
                    BuzPlayer = new SoundPlayer(Properties.Resources.Buzzer);
                    BuzPlayer.PlayLooping();
                    TmBuzStopBtn.Start();
                }
            }
            else
            {
                if (BuzPlayer != null)
                {
                    BuzPlayer.Stop();
                    BuzPlayer.Dispose();
                    BuzPlayer = null;
                    TmBuzStopBtn.Stop();
                }
            }
        }

        /// <summary>
        /// Alternates the stop button between red for 1000 ms and its original colour for 500 ms.
        /// The first tick uses the designer's default interval.
        /// </summary>
        private void TmBuzStopBtn_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!BtnBuzStop.BackColor.Equals(Color.Red))
                {
                    BtnBuzStop.BackColor = Color.Red;
                    TmBuzStopBtn.Interval = 1000;
                }
                else
                {
                    BtnBuzStop.BackColor = BuzStopBtnColor;
                    TmBuzStopBtn.Interval = 500;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }

        /// <summary>
        /// Copies the "all" state to the first four or eight channel checkboxes. Each change fires
        /// ChkArm_CheckedChanged, which recomputes the arm buttons.
        /// </summary>
        private void ChkArmAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int camCount = AplSet.Mode4ch ? 4 : 8;
                for (int i = 0; i < camCount; i++)
                {
                    ChkArms[i].Checked = ChkArmAll.Checked;
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Enables arm-on when any checked channel shows OFF, and arm-off when any checked channel
        /// shows ON. For example, CH1 checked showing ON and CH2 checked showing OFF enables both.
        /// The loop stops early once both are known.
        /// </summary>
        private void ChkArm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool btnOn = false;
                bool btnOff = false;
                for(int i = 0; i < ChkArms.Count; i++)
                {
                    if(!btnOn && ChkArms[i].Checked && LblArmCams[i].Text.Equals("OFF"))
                    {
                        btnOn = true;
                    }
                    if (!btnOff && ChkArms[i].Checked && LblArmCams[i].Text.Equals("ON"))
                    {
                        btnOff = true;
                    }
                    if(btnOn && btnOff)
                    {
                        break;
                    }
                }
                BtnArmOn.Enabled = btnOn;
                BtnArmOff.Enabled = btnOff;
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Sends the arm or disarm request for all checked channels. Both buttons stay disabled,
        /// and ArmSetChanging keeps the poll from re-enabling them, until the result arrives.
        /// </summary>
        private async void BtnArm_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            ArmSetChanging = true;
            try
            {
                if (BtnArmOn.Equals(sender) || BtnArmOff.Equals(sender))
                {
                    BtnArmOn.Enabled = false;
                    BtnArmOff.Enabled = false;

                    // The sender decides the direction: the on button arms, the off button
                    // disarms.
                    bool arm = BtnArmOn.Equals(sender);
                    if (await SetArmStatus(arm))
                    {
                        // Success clears every checkbox, which leaves both buttons disabled until
                        // the poll shows the new states and the user checks again.
                        ChkArmAll.Checked = false;
                        foreach (var chk in ChkArms)
                        {
                            chk.Checked = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("失敗しました。", "警備切替", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // On failure the checkboxes are kept, and the button states are recomputed
                        // from the current labels.
                        ChkArm_CheckedChanged(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
            // The cursor and flag are reset after the try/catch, so they run on success, failure
            // and caught exceptions alike.
            UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
            ArmSetChanging = false;
        }

        /// <summary>
        /// Logs one entry per checked channel, then sends all change requests concurrently with
        /// one-based channel numbers. It returns true only if every reply is 200. With no channel
        /// checked, the empty WhenAll result makes All return true.
        /// </summary>
        private async Task<bool> SetArmStatus(bool arm)
        {
            // 変更する対象のリスト
            List<int> setList = new List<int>();
            for (int i = 0; i < ChkArms.Count; i++)
            {
                if (ChkArms[i].Checked)
                {
                    EventLog.LogInfo info = new EventLog.LogInfo
                    {
                        Time = DateTime.Now,
                        Kind = EventLog.Kinds.App,
                        Ch = i + 1,
                        CamCh = true,
                        EventName = string.Format("警備切替操作 {0}", arm ? "OFF→ON" : "ON→OFF"),
                        Uid = UserFunc.LoginUserID
                    };
                    EventLog.Save(info);
                    // This method runs on the UI thread from BtnArm_Click, so Invoke here executes
                    // the update directly.
                    Invoke(new Action(() =>
                    {
                        SetEventList(info);
                    }));

                    setList.Add(i + 1);
                }
            }

            // 対象に設定APIを実行
            List<Task<HttpStatusCode>> tasks = new List<Task<HttpStatusCode>>();
            foreach(var ch in setList)
            {
                tasks.Add(Api.SetDisarmStatus(ch, arm));
            }

            // すべて200OKかチェック
            return (await Task.WhenAll(tasks)).All(code => code.Equals(HttpStatusCode.OK));
        }

        /// <summary>
        /// Polls master and channel arm states on a thread-pool thread. It repaints and logs only
        /// states that changed since the last poll, except on the first pass, which paints all of
        /// them silently.
        /// </summary>
        private async void TmArmCheck_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Disconnected)
            {
                return;
            }

            if (TmArmChecking)
            {
                return;
            }
            TmArmChecking = true;

            try
            {
                (HttpStatusCode code, APIFunc.DisarmStatus disarmStatus) = await Api.GetDisarmStatus();
                // Results are dropped if FormReset stopped the timer while the request was
                // pending, so stale data never repaints the cleared labels.
                if (code.Equals(HttpStatusCode.OK) && TmArmCheck != null && TmArmCheck.Enabled)
                {
                    // Index 0 is the master and indexes 1..n are the channels. The bound stops at
                    // both the reply's channel count and the nine state slots; for example, four
                    // channels give ch = 0..4.
                    for (int ch = 0; ch <= disarmStatus.channels.Count && ch < ArmStateList.Count; ch++)
                    {
                        bool arm = ch == 0
                            ? disarmStatus.master.Equals("arm")
                            : disarmStatus.channels[ch - 1].Equals("arm");
                        // 評価値に変化があれば表示変更、ログ書き込み
                        if (!ArmStateList[ch].Equals(arm) || ArmCheckInit)
                        {
                            Invoke(new Action(() =>
                            {
                                // The master (ch 0) has no label, so it only updates ArmStateList
                                // and the log.
                                Label lblZone = ch == 1 ? LblArmCam1
                                    : ch == 2 ? LblArmCam2
                                    : ch == 3 ? LblArmCam3
                                    : ch == 4 ? LblArmCam4
                                    : ch == 5 ? LblArmCam5
                                    : ch == 6 ? LblArmCam6
                                    : ch == 7 ? LblArmCam7
                                    : ch == 8 ? LblArmCam8
                                    : null;
                                if (lblZone != null)
                                {
                                    lblZone.Text = (arm ? "ON" : "OFF");
                                    lblZone.BackColor = (arm ? Color.Lime : Color.LightGray);
                                }

                                // 警備状態切替によって、ボタンの有効状態に影響を受けるため処理
                                if (!ArmSetChanging)
                                {
                                    ChkArm_CheckedChanged(null, null);
                                }
                            }));

                            // Only real changes after the first pass are logged. The master is
                            // logged with Ch 0, which SetEventList shows with an empty CH column.
                            if (!ArmCheckInit)
                            {
                                EventLog.LogInfo info = new EventLog.LogInfo
                                {
                                    Time = DateTime.Now,
                                    Kind = EventLog.Kinds.AbWatch,
                                    Ch = ch,
                                    CamCh = true,
                                    EventName = string.Format("警備状態切替 {0}", arm ? "OFF→ON" : "ON→OFF"),
                                    Uid = UserFunc.LoginUserID,
                                };
                                EventLog.Save(info);
                                Invoke(new Action(() =>
                                {
                                    SetEventList(info);
                                }));
                            }
                            ArmStateList[ch] = arm;
                        }
                    }

                    // Cleared only after a successful, still-current poll, so a failed first
                    // request keeps the next one silent too.
                    if (ArmCheckInit)
                    {
                        ArmCheckInit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
            finally
            {
                TmArmChecking = false;
            }
        }

        /// <summary>
        /// Sends a relay on or off request for output 1 after logging the operation. The relay
        /// label changes only when the I/O poll reads back the new state.
        /// </summary>
        private async void BtnRelay_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            try
            {
                if (BtnRelayOn.Equals(sender) || BtnRelayOff.Equals(sender))
                {
                    bool arm = BtnRelayOn.Equals(sender);
                    int ch = 1;
                    EventLog.LogInfo info = new EventLog.LogInfo
                    {
                        Time = DateTime.Now,
                        Kind = EventLog.Kinds.App,
                        Ch = ch,
                        EventName = string.Format("出力切替操作 {0}", arm ? "OFF→ON" : "ON→OFF"),
                        Uid = UserFunc.LoginUserID
                    };
                    EventLog.Save(info);
                    Invoke(new Action(() =>
                    {
                        SetEventList(info);
                    }));

                    HttpStatusCode code = await Api.SetRelayStatus(ch, arm);
                    if (!code.Equals(HttpStatusCode.OK))
                    {
                        MessageBox.Show("失敗しました。", "出力切替", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
            UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Polls the relay output and the alarm inputs on a thread-pool thread. Like the arm poll,
        /// it repaints and logs only changes, and the first pass is silent.
        /// </summary>
        private async void TmIOCheck_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Disconnected)
            {
                return;
            }

            if (TmIOChecking)
            {
                return;
            }
            TmIOChecking = true;

            try
            {
                (HttpStatusCode code, List<string> outStateList) = await Api.GetRelayStatus();
                // A stopped timer means FormReset has run, so the reply is ignored.
                if (code.Equals(HttpStatusCode.OK) && TmIOCheck != null && TmIOCheck.Enabled)
                {
                    // 出力状態
                    bool relay = outStateList[0] == "1";
                    // 評価値に変化があれば表示変更、ログ書き込み
                    if (!RelayState.Equals(relay) || RelayCheckInit)
                    {
                        Invoke(new Action(() =>
                        {
                            LblRelay.Text = (relay ? "ON" : "OFF");
                            LblRelay.BackColor = (relay ? Color.Aqua : Color.LightGray);
                        }));

                        if (!RelayCheckInit)
                        {
                            EventLog.LogInfo info = new EventLog.LogInfo
                            {
                                Time = DateTime.Now,
                                Kind = EventLog.Kinds.AbWatch,
                                Ch = 1,
                                EventName = string.Format("出力状態切替 {0}", relay ? "OFF→ON" : "ON→OFF"),
                                Uid = UserFunc.LoginUserID,
                            };
                            EventLog.Save(info);
                            Invoke(new Action(() =>
                            {
                                SetEventList(info);
                            }));
                        }
                        RelayState = relay;
                    }
                    // The relay baseline is established after the first valid reply, whether or
                    // not the state changed.
                    if(RelayCheckInit)
                    {
                        RelayCheckInit = false;
                    }
                }

                // 入力状態取得
                (HttpStatusCode code2, List<APIFunc.AlarmIn> inStateList) = await Api.GetAlarmIn();
                // The alarm inputs are read even when the relay request failed. Each part has its
                // own status check.
                if(code2.Equals(HttpStatusCode.OK) && TmIOCheck != null && TmIOCheck.Enabled)
                {
                    for (int ch = 0; ch < inStateList.Count; ch++)
                    {
                        bool alarm = inStateList[ch].state.Equals("1");
                        // 評価値に変化があれば表示変更、ログ書き込み
                        if (!AlarmStateList[ch].Equals(alarm) || AlarmCheckInit)
                        {
                            Invoke(new Action(() =>
                            {
                                // Only inputs 0..3 have labels. Other indexes yield null and skip
                                // painting.
                                Label lblAlarm
                                    = ch == 0 ? LblAlarmCh1
                                    : ch == 1 ? LblAlarmCh2
                                    : ch == 2 ? LblAlarmCh3
                                    : ch == 3 ? LblAlarmCh4
                                    : null;
                                if (lblAlarm != null)
                                {
                                    lblAlarm.Text = (alarm ? "ON" : "OFF");
                                    lblAlarm.BackColor = (alarm ? Color.Aqua : Color.LightGray);
                                }
                            }));

                            if (!AlarmCheckInit)
                            {
                                EventLog.LogInfo info = new EventLog.LogInfo
                                {
                                    Time = DateTime.Now,
                                    Kind = EventLog.Kinds.AbWatch,
                                    Ch = ch + 1,
                                    EventName = string.Format("入力状態切替 {0}", alarm ? "OFF→ON" : "ON→OFF"),
                                    Uid = UserFunc.LoginUserID,
                                };
                                // Inputs are logged with one-based channel numbers, so input 0
                                // appears as CH 1.
                                EventLog.Save(info);
                                Invoke(new Action(() =>
                                {
                                    SetEventList(info);
                                }));
                            }
                            AlarmStateList[ch] = alarm;
                        }
                    }

                    if(AlarmCheckInit)
                    {
                        AlarmCheckInit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
            finally
            {
                TmIOChecking = false;
            }
        }

        /// <summary>
        /// Checks every 5 s whether the device answers. Two consecutive failures mark it
        /// disconnected, which pauses both polls, and the first answer afterwards marks it
        /// reconnected. Each transition is logged once.
        /// </summary>
        private async void TmWatchConnection_Elapsed(object sender, EventArgs e)
        {
            try
            {
                if (TmConnectionChecking)
                {
                    return;
                }
                TmConnectionChecking = true;

                (HttpStatusCode code, APIFunc.SystemInfo _) = await Api.GetSystemInfo();
                // 応答なしが連続2回で切断検知
                if (code == 0)
                {
                    // The post-increment compares the old count: the first failure compares 0 ≥ 1
                    // (false) and leaves 1, and the second compares 1 ≥ 1 (true). Once
                    // Disconnected is set, the short circuit stops further counting.
                    if (!Disconnected && ConnectionCheckRetry++ >= 1)
                    {
                        Disconnected = true;
                        EventLog.LogInfo info = new EventLog.LogInfo
                        {
                            Time = DateTime.Now,
                            Kind = EventLog.Kinds.App,
                            EventName = "AI BOX切断検知",
                            Uid = UserFunc.LoginUserID,
                        };
                        EventLog.Save(info);
                        Invoke(new Action(() =>
                        {
                            SetEventList(info);
                        }));
                    }
                }
                else
                {
                    // Any reply resets the counter, so only back-to-back failures count.
                    ConnectionCheckRetry = 0;

                    // 切断状態 ⇒ 監視状態
                    if (Disconnected)
                    {
                        Disconnected = false;
                        EventLog.LogInfo info = new EventLog.LogInfo
                        {
                            Time = DateTime.Now,
                            Kind = EventLog.Kinds.App,
                            EventName = "AI BOX接続復旧",
                            Uid = UserFunc.LoginUserID,
                        };
                        EventLog.Save(info);
                        Invoke(new Action(() =>
                        {
                            SetEventList(info);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
            // Reset outside the try so a logged exception does not block later checks. The early
            // return above leaves the flag untouched because it was never set.
            TmConnectionChecking = false;
        }

        /// <summary>
        /// Runs on the UI thread every second. It fetches the current snapshot list, then loads and
        /// draws an image only for tiles that are running, so hidden tiles cost no requests.
        /// </summary>
        private async void TmCamImageLoad_Tick(object sender, EventArgs e)
        {
            if(CamImageLoading)
            {
                return;
            }
            CamImageLoading = true;

            try
            {
                (HttpStatusCode code, string[] imageNames) = await Api.GetSnapshotImages();
                if (code.Equals(HttpStatusCode.OK))
                {
                    for (int ch = 0; ch < imageNames.Length; ch++)
                    {
                        if(ExPicCams[ch].Running)
                        {
                            // The literal string "null" marks a channel with no snapshot, and that
                            // tile shows its no-image state.
                            if (imageNames[ch] != "null")
                            {
                                (HttpStatusCode code2, Bitmap bmp) = await Api.GetSnapshots(imageNames[ch]);
                                if (code2.Equals(HttpStatusCode.OK) && bmp != null)
                                {
                                    ExPicCams[ch].SetImage(bmp);
                                }
                                // The bitmap is disposed as soon as SetImage returns, whether or
                                // not the reply was 200.
                                if (bmp != null)
                                {
                                    bmp.Dispose();
                                }
                            }
                            else
                            {
                                ExPicCams[ch].ShowNoImage(true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
            finally
            {
                CamImageLoading = false;
            }
        }

        /// <summary>
        /// Also called directly by ClearEventOccurList with null arguments. It stops the buzzer and
        /// blink, disables the button and restores its colour.
        /// </summary>
        private void BtnBuzStop_Click(object sender, EventArgs e)
        {
            try
            {
                SetBuzzer(false);
                BtnBuzStop.Enabled = false;
                // Restores the colour because the blink timer may have stopped while the button
                // was red.
                BtnBuzStop.BackColor = BuzStopBtnColor;

                ListViewEvent.Focus();
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Clears the event state, removes row highlights, deselects the list and logs the clear as
        /// a new entry.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // ClearIdx runs ClearEventOccurList, which also stops the buzzer and banner.
                EventOccurCams.ClearIdx();

                foreach (ListViewItem item in ListViewEvent.Items)
                {
                    // A fresh ListViewItem supplies the default background, removing the OrangeRed
                    // marking SetEventList gave action rows.
                    item.BackColor = new ListViewItem().BackColor;
                }
                // Deselecting fires SelectedIndexChanged, which hides the snapshot preview.
                ListViewEvent.SelectedIndices.Clear();

                EventLog.LogInfo info = new EventLog.LogInfo
                {
                    Time = DateTime.Now,
                    Kind = EventLog.Kinds.App,
                    EventName = "イベントクリア",
                    Uid = UserFunc.LoginUserID
                };
                EventLog.Save(info);
                SetEventList(info);
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Opens the zoom dialog with the image and log entry captured by the last row selection.
        /// The picture is clickable only while that snapshot is visible.
        /// </summary>
        private void PicEvent_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormPicZoom frm = new FormPicZoom(PicSnapshot.Image, TmpInfo))
                {
                    frm.ShowDialog();
                }
            }
            catch(Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        private void BtnEventLog_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormEventLog frm = new FormEventLog())
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// After a confirmed settings dialog it logs the change. If the connection settings
        /// changed, it rebuilds everything with FormReset and then FormInit.
        /// </summary>
        private void BtnSetApl_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSetApl frm = new FormSetApl())
                {
                    if (frm.ShowDialog().Equals(DialogResult.OK))
                    {
                        EventLog.LogInfo info = new EventLog.LogInfo
                        {
                            Time = DateTime.Now,
                            Kind = EventLog.Kinds.App,
                            EventName = "アプリケーション設定変更",
                            Uid = UserFunc.LoginUserID,
                        };
                        EventLog.Save(info);
                        SetEventList(info);

                        if (frm.ConnectSetChanged)
                        {
                            // The reset must finish before FormInit, so new timers and the new
                            // listener never run alongside the old ones.
                            FormReset();
                            FormInit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        private void BtnSetUser_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSetUser frm = new FormSetUser())
                {
                    if (frm.ShowDialog().Equals(DialogResult.OK))
                    {
                        EventLog.LogInfo info = new EventLog.LogInfo
                        {
                            Time = DateTime.Now,
                            Kind = EventLog.Kinds.App,
                            EventName = "ユーザー設定変更",
                            Uid = UserFunc.LoginUserID,
                        };
                        EventLog.Save(info);
                        SetEventList(info);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Logs the logout and closes with Retry, which FormMain_FormClosing treats as a close that
        /// needs no confirmation.
        /// </summary>
        private void BtnLogout_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(
                    "ログアウトします。\r\nよろしいですか？",
                    AplSet.AplName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    .Equals(DialogResult.Yes))
                {
                    EventLog.Save(new EventLog.LogInfo
                    {
                        Time = DateTime.Now,
                        Kind = EventLog.Kinds.App,
                        EventName = "ユーザーログアウト",
                        Uid = UserFunc.LoginUserID,
                    });
                    DialogResult = DialogResult.Retry;
                    Close();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        private void BtnUserGuide_Click(object sender, EventArgs e)
        {
            try
            {
                // The relative file name is resolved against the process's current directory and
                // opened with the shell's default handler.
                ProcessStartInfo psInfo = new ProcessStartInfo("UserGuide.pdf")
                {
                    UseShellExecute = true
                };
                Process.Start(psInfo);
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        private void BtnSetAibox_Click(object sender, EventArgs e)
        {
            try
            {
                string url = AplSet.Xd.AIBoxHttps ? "https://" : "http://";
                url += string.Format("{0}:{1}", AplSet.Xd.AIBoxIP, AplSet.Xd.AIBoxPort);
                ProcessStartInfo psInfo = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                Process.Start(psInfo);
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex);
            }
        }

        /// <summary>
        /// Maps the JSON in the multipart "info" part. Every field, including ch and date_time,
        /// arrives as a string and is parsed later.
        /// </summary>
        private class ActionEventInfo
        {
            public string MAC { get; set; }
            public string ch { get; set; }
            public string ch_name { get; set; }
            public string event_name { get; set; }
            public string date_time { get; set; }
            public string timestamp { get; set; }
        }
        /// <summary>
        /// Collects what one request delivers: the parsed info part and the snapshot file name, if
        /// a "snapshots[]" part was present.
        /// </summary>
        private class ActionEvent
        {
            public ActionEventInfo Info;
            public string FileName;
        }

        /// <summary>
        /// Listens on a thread-pool thread for pushed multipart action events. Each request is
        /// handled in turn; a valid one is logged with its snapshot and handed to the UI as a new
        /// event. Every request gets a 200 or 404 reply.
        /// </summary>
        private async void HttpListen()
        {
            await Task.Run(async () =>
            {
                try
                {
                    Listener = new HttpListener();
                    Listener.Prefixes.Clear();
                    // The prefix is in the Windows reserved Temporary_Listen_Addresses namespace
                    // on port 80.
                    Listener.Prefixes.Add("http://+:80/Temporary_Listen_Addresses/");
                    Listener.Start();

                    HttpListenStop = false;
                    while (!HttpListenStop)
                    {
                        try
                        {
                            // Blocks until a request arrives. After FormReset closes the listener
                            // it throws, and the catch below exits the loop.
                            HttpListenerContext context = Listener.GetContext();
                            HttpListenerRequest request = context.Request;
                            HttpListenerResponse response = context.Response;
                            // Requests without an "aibox" header, or with a value CheckMac
                            // rejects, get 404 and are not read.
                            if (request != null && request.Headers["aibox"] != null && AplSet.CheckMac(request.Headers["aibox"]))
                            {
                                // リクエスト本文をすべて読み込む
                                try
                                {
                                    string requestBody = new StreamReader(request.InputStream).ReadToEnd();

                                    ActionEvent actionEvent = new ActionEvent();

                                    // The boundary is the text after the first '=' in
                                    // Content-Type, prefixed with "--"; for example,
                                    // "multipart/form-data; boundary=XYZ" gives "--XYZ".
                                    string boundary = "--" + request.ContentType.Split('=')[1];
                                    foreach (string section in requestBody.Split(new[] { boundary }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        // Each part is split once at the first blank line into
                                        // headers and body. The trailing "--" after the closing
                                        // boundary has no blank line and is skipped.
                                        string[] headerAndContent = section.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None);
                                        if (headerAndContent.Length >= 2)
                                        {
                                            string header = headerAndContent[0];
                                            // Removes the CR/LF that comes before the next
                                            // boundary, so the JSON or file data ends cleanly.
                                            string content = headerAndContent[1].TrimEnd('\r', '\n');

                                            // ヘッダの解析
                                            var headers = header.Split(new[] { "\r\n" }, StringSplitOptions.None);
                                            Dictionary<string, string> headersDictionary = new Dictionary<string, string>();
                                            foreach (var h in headers)
                                            {
                                                // Header lines without ": " are ignored. A repeated
                                                // header name keeps its last value.
                                                var headerValue = h.Split(new[] { ": " }, 2, StringSplitOptions.None);
                                                if (headerValue.Length == 2)
                                                {
                                                    headersDictionary[headerValue[0]] = headerValue[1];
                                                }
                                            }

                                            // Content-Dispositionヘッダの解析
                                            if (headersDictionary.TryGetValue("Content-Disposition", out var contentDisposition))
                                            {
                                                var nameMatch = Regex.Match(contentDisposition, "name=\"(?<name>[^\"]+)\"");
                                                if (nameMatch.Success)
                                                {
                                                    var name = nameMatch.Groups["name"].Value;
                                                    // Only the "info" and "snapshots[]" parts matter.
                                                    // Any other part name is ignored.
                                                    if (name.Equals("info"))
                                                    {
                                                        actionEvent.Info = JsonConvert.DeserializeObject<ActionEventInfo>(content);
                                                    }
                                                    else if (name.Equals("snapshots[]"))
                                                    {
                                                        var filenameMatch = Regex.Match(contentDisposition, "filename=\"(?<filename>[^\"]+)\"");
                                                        if (filenameMatch.Success)
                                                        {
                                                            actionEvent.FileName = filenameMatch.Groups["filename"].Value;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                    // アクションイベント情報を受信したら、イベント一覧にも表示する
                                    if (actionEvent.Info != null)
                                    {
                                        try
                                        {
                                            // 画像があったら取得
                                            Bitmap bmp = null;
                                            if (!string.IsNullOrEmpty(actionEvent.FileName))
                                            {
                                                (HttpStatusCode code, Bitmap temp) = await Api.GetSnapshotImage(
                                                    actionEvent.Info.ch,
                                                    Path.GetFileNameWithoutExtension(actionEvent.FileName)
                                                    );
                                                if (code.Equals(HttpStatusCode.OK))
                                                {
                                                    bmp = temp;
                                                }
                                            }

                                            EventLog.LogInfo info = new EventLog.LogInfo
                                            {
                                                Kind = EventLog.Kinds.AbAction,
                                                EventName = actionEvent.Info.event_name,
                                                CamCh = true,
                                                Uid = UserFunc.LoginUserID
                                            };
                                            // An unparsable date leaves Time at DateTime.MinValue,
                                            // the default TryParse writes on failure.
                                            DateTime.TryParse(actionEvent.Info.date_time, out info.Time);
                                            // An unparsable channel becomes -1, which SetEventList
                                            // shows as an empty CH column.
                                            if (!int.TryParse(actionEvent.Info.ch, out info.Ch))
                                            {
                                                info.Ch = -1;
                                            }
                                            if (bmp != null)
                                            {
                                                // A copy goes into the log entry so it can be
                                                // disposed after saving without touching the fetched
                                                // bitmap.
                                                info.Bmp = new Bitmap(bmp);
                                            }
                                            string path = await EventLog.SaveAsync(info);
                                            info.Bmp?.Dispose();
                                            // When the save returns a path, the entry points to
                                            // the file instead of holding the bitmap. Selecting
                                            // its row later loads the image from disk.
                                            if (!string.IsNullOrEmpty(path))
                                            {
                                                info.ImgFile = path;
                                                info.Bmp = null;
                                            }

                                            // Invoke blocks this thread until the UI has listed
                                            // the event and run AddEventOccurList through AddIdx,
                                            // so events are processed in arrival order.
                                            Invoke(new Action(() =>
                                            {
                                                // イベント一覧に表示
                                                SetEventList(info);
                                                // The one-based channel from the device becomes the
                                                // zero-based camera index used by the view code.
                                                EventOccurCams.AddIdx(int.Parse(actionEvent.Info.ch) - 1);
                                            }));

                                            bmp?.Dispose();
                                            bmp = null;
                                            response.StatusCode = (int)HttpStatusCode.OK;
                                        }
                                        catch (Exception ex)
                                        {
                                            response.StatusCode = (int)HttpStatusCode.NotFound;
                                            CommonFunc.ErrLogWrite(ex);
                                        }
                                    }
                                    else
                                    {
                                        response.StatusCode = (int)HttpStatusCode.NotFound;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    response.StatusCode = (int)HttpStatusCode.NotFound;
                                    CommonFunc.ErrLogWrite(ex);
                                }
                            }
                            else
                            {
                                response.StatusCode = (int)HttpStatusCode.NotFound;
                            }
                            // Every request that reached this point is answered, whether it
                            // succeeded, failed or was rejected.
                            response.Close();
                        }
                        catch (Exception ex)
                        {
                            // An exception after the stop flag is set is the expected result of
                            // Close, so the loop ends without logging it.
                            if (HttpListenStop)
                            {
                                break;
                            }
                            CommonFunc.ErrLogWrite(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonFunc.ErrLogWrite(ex);
                }
            });
        }

        /// <summary>
        /// Adds one log entry at the top of the list, selects it and scrolls to it. Selecting fires
        /// SelectedIndexChanged, which updates the snapshot preview and the selected camera.
        /// </summary>
        private void SetEventList(EventLog.LogInfo info)
        {
            try
            {
                // Trims from the bottom, where the oldest rows are, until fewer than 1000 remain.
                // After the insert the list holds at most 1000 rows.
                while (ListViewEvent.Items.Count >= 1000)
                {
                    ListViewEvent.Items.RemoveAt(ListViewEvent.Items.Count - 1);
                }

                ListViewItem item = new ListViewItem(string.Format("{0:yyyy/MM/dd HH:mm:ss}", info.Time));
                item.SubItems.Add(info.KindName);
                // Channels below 1, such as 0 for app events or -1 for an unparsable channel,
                // leave the CH column blank.
                item.SubItems.Add(info.Ch >= 1 ? info.Ch.ToString() : "");
                item.SubItems.Add(info.CamName);
                item.SubItems.Add(info.EventName);
                // The Tag carries the whole entry so selection can find its image file and
                // channel.
                item.Tag = info;

                if (info.Kind.Equals(EventLog.Kinds.AbAction))
                {
                    // Action events stay OrangeRed until BtnClear_Click resets every row's
                    // background.
                    item.BackColor = Color.OrangeRed;
                }

                ListViewEvent.Items.Insert(0, item);
                ListViewEvent.Items[0].Selected = true;
                ListViewEvent.EnsureVisible(0);

                ListViewEvent.Focus();
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }
    }
}
