using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace AIBoxGuardViewer
{
    internal static class Program
    {
#if DEBUG
        private static bool LaunchApp = true;
        private static bool AdminRegistered = false;
#else
        private static bool LaunchApp = true;
        private static bool AdminRegistered = false;
#endif
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);
        
        private const int SW_RESTORE = 9;        // 画面を元のサイズに戻す

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Process prevProc = GetPreviousProcess();

                if (prevProc != null)
                {
                    WakeupWindow(prevProc.MainWindowHandle);
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    //ClickOnceのフォルダにくっついて回されるのを防御
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                    CommonFunc.LogWrite("アプリケーション起動");

                    EventLog.Save(new EventLog.LogInfo()
                    {
                        Time = DateTime.Now,
                        Kind = EventLog.Kinds.App,
                        EventName = "アプリケーション起動",
                    });

                    AplSet.Initialize();

                    if (!UserFunc.LoadUsers() || UserFunc.Users.Count <= 0 || !UserFunc.ContainAdmin)
                    {
                        if (UserFunc.Users.Count > 0)
                        {
                            UserFunc.Users.Clear();
                            AplSet.Xd.AutoLoginUid = "";
                        }

                        bool ok = false;

                        while (!ok)
                        {
                            if (MessageBox.Show("アプリケーションを開始するには管理者ユーザーが必要です。\r\nユーザーを登録してください。",
                                AplSet.AplName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning).Equals(DialogResult.Yes))
                            {
                                using (FormUserEdit fUE = new FormUserEdit(true))
                                {
                                    fUE.ShowDialog();


                                    if (fUE.DialogResult.Equals(DialogResult.OK))
                                    {
                                        UserFunc.Users.Add(fUE.UInfo);

                                        if (UserFunc.SaveUsers())
                                        {
                                            MessageBox.Show("管理者ユーザーを登録しました。",
                                                AplSet.AplName, MessageBoxButtons.OK, MessageBoxIcon.Information);


                                            ok = true;
                                            AdminRegistered = true;
                                        }
                                        else
                                        {
                                            MessageBox.Show("ユーザー情報が保存できませんでした。",
                                                AplSet.AplName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                            break;
                                        }
                                    }



                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (!ok)
                        {
                            MessageBox.Show("アプリケーションを終了します。", AplSet.AplName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }
                    }


                    while (true)
                    {
                        
                        using (FormLogin fL = new FormLogin())
                        {
                            bool logined = false;

                            if (AdminRegistered && UserFunc.Users.Count > 0)
                            {
                                UserFunc.LoginUser = UserFunc.Users[0];
                                AdminRegistered = false;
                                logined = true;
                            }
                            else if (LaunchApp && !string.IsNullOrEmpty(AplSet.Xd.AutoLoginUid))
                            {
                                foreach (UserFunc.Userinfo uInfo in UserFunc.Users)
                                {
                                    if (AplSet.Xd.AutoLoginUid.Equals(uInfo.Uid))
                                    {
                                        UserFunc.LoginUser = uInfo;
                                        logined = true;
                                    }
                                }
                            }

                            LaunchApp = false;

                            if (!logined) { logined = fL.ShowDialog().Equals(DialogResult.OK); }


                            if (logined)
                            {
                                EventLog.Save(new EventLog.LogInfo()
                                {
                                    Time = DateTime.Now,
                                    Kind = EventLog.Kinds.App,
                                    EventName = "ユーザーログイン",
                                    Uid = UserFunc.LoginUserID,
                                });

                                using (FormMain fM = new FormMain())
                                {
                                    Application.Run(fM);
                                    if (!fM.DialogResult.Equals(DialogResult.Retry))
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("アプリケーションを終了します。", AplSet.AplName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("アプリケーションの起動に失敗しました。\r\n" + ex, AplSet.AplName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                CommonFunc.ErrLogWrite(ex);
            }
            finally
            {
                EventLog.Save(new EventLog.LogInfo()
                {
                    Time = DateTime.Now,
                    Kind = EventLog.Kinds.App,
                    EventName = "アプリケーション停止"
                });

                CommonFunc.LogWrite("アプリケーション停止");
            }
        }

        /// <summary>
        /// 指定ハンドルのウィンドウを手前に持ってくる
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        public static void WakeupWindow(IntPtr hWnd)
        {
            if (IsIconic(hWnd))
            {
                // 画面を元のサイズに戻す
                ShowWindowAsync(hWnd, SW_RESTORE);
            }
            // 最前面に持ってくる
            SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// 自身のプロセスと同一実行パスの他のプロセスを取得する(先に起動したほう)
        /// </summary>
        /// <returns>取得したプロセスの情報</returns>
        public static Process GetPreviousProcess()
        {
            Process curProc = Process.GetCurrentProcess();

            foreach (Process checkProc in Process.GetProcessesByName(curProc.ProcessName))
            {
                // プロセスのフルパスが同じなら、同じアプリと判断
                // 自分自身のプロセスIDは無視する
                if (checkProc.Id != curProc.Id)
                {
                    try
                    {
                        if (string.Compare(checkProc.MainModule.FileName,
                                curProc.MainModule.FileName, true) == 0)
                        {
                            // 同じフルパスを持つプロセスが見つかった！
                            return checkProc;
                        }
                    }
                    catch (Exception ex)
                    {
                        // 別ユーザーや管理者権限のプロセスはモジュールを読めないため、対象外とする
                        CommonFunc.ErrLogWrite(ex);
                    }
                }
            }
            return null;
        }
    }

}
