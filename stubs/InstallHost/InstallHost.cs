// インストーラー（Windows Installer）の代替（スタブ）: セットアップがカスタムアクションを呼ぶ部分だけを行う。
// Mono の installutil はコンテキストに引数を渡さず（値も小文字にする）、targetdir が届かないため、これで代える。
//   mono InstallHost.exe [/u] /targetdir=<インストール先フォルダー> <CustomActions.dll>
// インストール: Install の後に Commit、/u: Uninstall を、RunInstaller(true) の Installer すべてに対して呼ぶ。
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;

namespace InstallHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            bool uninstall = args.Contains("/u");
            string targetdir = args.Where(a => a.StartsWith("/targetdir=")).Select(a => a.Substring("/targetdir=".Length)).LastOrDefault();
            string dll = args.LastOrDefault(a => !a.StartsWith("/"));
            if (targetdir == null || dll == null)
            {
                Console.Error.WriteLine("使い方: InstallHost.exe [/u] /targetdir=<フォルダー> <アセンブリ>");
                return 2;
            }

            foreach (Type type in Assembly.LoadFrom(Path.GetFullPath(dll)).GetTypes())
            {
                var run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (!type.IsSubclassOf(typeof(Installer)) || run == null || !run.RunInstaller)
                {
                    continue;
                }
                var installer = (Installer)Activator.CreateInstance(type);
                installer.Context = new InstallContext();
                installer.Context.Parameters["targetdir"] = Path.GetFullPath(targetdir);
                // State starts empty each run, so Uninstall never sees what Install saved, and a
                // failing Install gets no Rollback; installutil keeps state in an .InstallState
                // file and rolls back.
                var state = new Hashtable();
                if (uninstall)
                {
                    Console.WriteLine($"{type.FullName}: Uninstall");
                    installer.Uninstall(state);
                }
                else
                {
                    Console.WriteLine($"{type.FullName}: Install");
                    installer.Install(state);
                    Console.WriteLine($"{type.FullName}: Commit");
                    installer.Commit(state);
                }
            }
            return 0;
        }
    }
}
