/*
 * Provides shared helpers for UI tests: a fixture that starts a local Python AI BOX server process
 * and kills it on disposal, and static helpers that run the Windows Forms message loop on the test
 * thread. Tests point the global settings at that server with UseSettings, show a form, then pump
 * messages while asynchronous work finishes and dialogs are collected. Parallel tests are disabled
 * because the fixture binds fixed ports and the settings object is static.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AIBoxGuardViewer.Tests
{
    internal static class Ui
    {
        // フォームの非同期処理の続きがこのスレッドのメッセージループに戻るようにして表示する
        public static void Show(Form form)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form.Show();
        }

        // UIスレッドのメッセージを処理しながら条件成立を待つ
        public static bool Pump(Func<bool> until, int timeoutMs = 20000)
        {
            var sw = Stopwatch.StartNew();
            // Each pass processes pending messages before testing the condition, so continuations
            // posted through the context set in Show run here; the condition is rechecked about
            // every 20 ms.
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                if (until())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return false;
        }

        // 操作中に表示されたメッセージボックスを閉じ、その本文を返す
        public static List<string> MessageBoxes(Action action, int expected = 0)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Dialogs are matched by runtime type name, and their text is read from a
                    // private field by reflection, falling back to the window title when that
                    // field is absent.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        var field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add((string)field?.GetValue(box) ?? box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
                // With expected 0 the condition never holds, so this just pumps for 500 ms to
                // catch any dialog; with expected 2 it returns once two texts are collected or
                // after 20 seconds.
                Pump(() => expected > 0 && texts.Count >= expected, expected > 0 ? 20000 : 500);
            }
            return texts;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants, and Single throws unless exactly one control has that
            // name.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }

    // テスト用に起動するAI BOXスタンドイン（CH1のみ映像あり）
    public sealed class AiBoxFixture : IDisposable
    {
        public const int Port = 18443;
        public const int RtspPort = 15554;
        public const int ControlPort = 18480;
        public const string User = "admin";
        public const string Pass = "admin123";
        public const string Mac = "02:00:5E:00:53:01";

        public static readonly string Root = FindRoot();
        private readonly Process Proc;

        public AiBoxFixture()
        {
            // Channels 2 through 8 are disabled, so only channel 1 serves video.
            Proc = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"{Path.Combine(Root, "stubs", "aibox", "aibox.py")} --control-port {ControlPort} serve " +
                $"--port {Port} --rtsp-port {RtspPort} --user {User} --password {Pass} --mac {Mac} --disabled-channels 2,3,4,5,6,7,8")
            {
                UseShellExecute = false,
            });
            var sw = Stopwatch.StartNew();
            // Polls every 200 ms for up to 20 seconds until the HTTPS port accepts connections; on
            // timeout the constructor returns without error.
            while (sw.ElapsedMilliseconds < 20000 && !Listening(Port))
            {
                Thread.Sleep(200);
            }
        }

        public static void UseSettings()
        {
            // Replaces the global settings so code under test connects to the local server over
            // HTTPS with the fixture's credentials and ports.
            AplSet.Xd = new XMLData
            {
                AIBoxIP = "127.0.0.1",
                AIBoxPort = Port,
                AIBoxHttps = true,
                AIBoxUser = User,
                AIBoxPass = Pass,
                AIBoxRtspPort = RtspPort,
                AIBoxMac = Mac,
            };
        }

        public static string Command(string args)
        {
            var p = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"{Path.Combine(Root, "stubs", "aibox", "aibox.py")} --control-port {ControlPort} {args}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Output is read to the end before waiting for exit, so a full pipe buffer cannot
            // block both processes.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        private static bool Listening(int port)
        {
            try
            {
                // A successful connect means the port is listening; the connection is closed
                // immediately.
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test output directory to the folder holding the solution file.
            while (!File.Exists(Path.Combine(dir.FullName, "AIBoxGuardViewer.sln")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        public void Dispose()
        {
            if (!Proc.HasExited)
            {
                Proc.Kill();
            }
        }
    }

    /// <summary>
    /// Test classes in this collection share one fixture instance, so the server starts once for
    /// all of them.
    /// </summary>
    [CollectionDefinition("AiBox")]
    public class AiBoxCollection : ICollectionFixture<AiBoxFixture>
    {
    }
}
