/*
 * Installer custom actions: Install runs the firewall-adding batch script, Uninstall runs the
 * removing one, and Commit starts the installed application, each located in the directory given
 * by the "targetdir" context parameter. Each override calls the base method first, then catches
 * any exception and shows it in a message box instead of rethrowing. That keeps failures of these
 * steps from reaching the calling installer. Both scripts run through ProcStart, which launches
 * them under cmd.exe and reports any standard-error output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CustomActions
{
    /// <summary>
    /// Marks this installer class to be run by the setup tooling.
    /// </summary>
    [RunInstaller(true)]  
    public class CustomActions : Installer
    {
        /// <summary>
        /// Caption shared by every message box in this class.
        /// </summary>
        private readonly string msgText = "SECURE AI BOX 監視ビューアー";

        private readonly string AppFile = "AIBoxGuardViewer.exe";
        private readonly string AddBatFile = "firewall_add.bat";
        private readonly string DelBatFile = "firewall_del.bat";

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            // A missing "targetdir" makes Path.Combine throw, which lands in the catch below like
            // any start failure.
            try { Process.Start(Path.Combine(Context.Parameters["targetdir"], AppFile)); }
            catch (Exception ex)
            {
                MessageBox.Show("アプリケーションの起動中にエラーが発生しました。\r\n" + ex.Message, msgText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            try { ProcStart(Path.Combine(Context.Parameters["targetdir"], AddBatFile)); }
            catch (Exception ex)
            {
                MessageBox.Show("Install処理中にエラーが発生しました。\r\n" + ex.Message, msgText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            try { ProcStart(Path.Combine(Context.Parameters["targetdir"], DelBatFile)); }
            catch (Exception ex)
            {
                MessageBox.Show("Uninstall処理中にエラーが発生しました。\r\n" + ex.Message, msgText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ProcStart(string path)
        {
            // Standard error can only be read because shell execute is off.
            using (var p = Process.Start(new ProcessStartInfo
            {
                FileName = "cmd.exe",
                Arguments = "/c \"" + path + "\"",
                Verb = "runas",
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardError = true
            }))
            {
                // Only non-empty standard error counts as failure here; the script's exit code is
                // never checked. It is read to the end before the wait, so a script that fills the
                // pipe is not left blocked.
                string errorMsg = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    MessageBox.Show("bat処理中にエラーが発生しました。\r\n" + errorMsg, msgText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
