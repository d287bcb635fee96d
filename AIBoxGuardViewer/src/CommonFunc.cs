/*
 * Static helpers for logging and error reporting. LogWrite appends timestamped lines to a daily
 * text file, ErrLogWrite sends exceptions into it, and ShowErrMsgBox shows an exception to the
 * user before logging it. GetAiBoxModel maps a model string to one of the two prefix constants in
 * AplSet.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Text;

namespace AIBoxGuardViewer
{
    class CommonFunc
    {

        static object LogWriteSyncObject = new object();

        public static void LogWrite(string str)
        {
            // The lock keeps calls from different threads from interleaving lines. Failures go
            // only to debug output.
            lock (LogWriteSyncObject)
            {
                try
                {
                    string dir = Application.StartupPath + "\\Log\\System";
                    if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                    // Each day gets its own file named Log_yyyyMMdd.txt, opened in append mode;
                    // every line starts with the bracketed local time.
                    using (var sw = new StreamWriter($@"{dir}\Log_{DateTime.Now.ToString("yyyyMMdd")}.txt", true, System.Text.Encoding.UTF8))
                        sw.WriteLine("[{0}]{1}", DateTime.Now, str);
                    DebugWrite("[ログ出力] " + str);
                }
                catch (Exception e) { DebugWrite(e); }
            }
        }

        public static void DebugWrite(object value)
        {
            // Debug.WriteLine only writes output in builds with DEBUG defined.
            System.Diagnostics.Debug.WriteLine(value);
        }

        public static void ErrLogWrite(Exception ex)
        {
            try
            {
                LogWrite("[例外] " + ex.Message + "\r\n" + ex.StackTrace);
            }
            catch (Exception e) { DebugWrite(e); }
        }

        public static void ShowErrMsgBox(Exception ex, string title = "")
        {
            try
            {
                MessageBox.Show("例外が発生しました。\r\n" + ex, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrLogWrite(ex);
            }
            catch (Exception e) { DebugWrite(e); }
        }

        public static string GetAiBoxModel(string info)
        {
            // The two prefixes differ at their ninth character, so the order of the checks doesn't
            // matter. A string that matches neither gives an empty result, and a null string
            // throws.
            if (info.StartsWith(AplSet.StrModel))
                return AplSet.StrModel;
            else if (info.StartsWith(AplSet.StrModel2))
                return AplSet.StrModel2;
            else
                return "";
        }
    }
}
