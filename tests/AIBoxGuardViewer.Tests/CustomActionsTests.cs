/*
 * Runs the installer's Install custom action against a fresh temporary target folder, with
 * stubs/bin placed first on PATH. Three cases are checked. With firewall_add.bat present, no
 * message box is expected. With the file missing, the message must name the file. When a cmd.exe
 * script is placed first on PATH and writes 700 lines to standard error, all of those lines must
 * appear in the message.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace AIBoxGuardViewer.Tests
{
    public class CustomActionsTests
    {
        [Fact]
        public void InstallRunsTheFirewallScriptThroughTheInterpreter()
        {
            string bin = Path.Combine(AiBoxFixture.Root, "stubs", "bin");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            string dir = Path.Combine(Path.GetTempPath(), "customactions_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AiBoxFixture.Root, "AIBoxGuardViewer", "firewall_add.bat"), Path.Combine(dir, "firewall_add.bat"));
            var installer = new CustomActions.CustomActions { Context = new InstallContext() };
            installer.Context.Parameters["targetdir"] = dir;

            Assert.Empty(Ui.MessageBoxes(() => installer.Install(new Hashtable())));

            File.Delete(Path.Combine(dir, "firewall_add.bat"));
            var boxes = Ui.MessageBoxes(() => installer.Install(new Hashtable()), 1);
            Assert.StartsWith("bat処理中にエラーが発生しました。", boxes[0]);
            Assert.Contains("firewall_add.bat", boxes[0]);

            // パイプの容量を超える標準エラー出力も、終了を待つ前に読み切る
            string cmd = Path.Combine(dir, "cmd.exe");
            // 700 lines of 100 x plus a newline make 70,700 bytes of standard error, above a
            // 65,536-byte Linux pipe buffer; timeout 5 ends the script if that output is never
            // drained.
            File.WriteAllText(cmd, "#!/bin/sh\ntimeout 5 python3 -c \"import sys; sys.stderr.write(('x' * 100 + '\\n') * 700)\"\n");
            Process.Start("chmod", "+x " + cmd).WaitForExit();
            // Putting this folder ahead of stubs/bin makes this script the cmd.exe that is found
            // first.
            Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            boxes = Ui.MessageBoxes(() => installer.Install(new Hashtable()), 1);
            Assert.Equal(700, boxes[0].Split('\n').Count(line => line == new string('x', 100)));
            Directory.Delete(dir, true);
        }
    }
}
