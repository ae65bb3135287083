/*
 * Copies the built launcher beside an INI naming version 2.0, expects no output before the 2.0
 * folder exists, then checks a script there runs with forwarded arguments; another test covers INI
 * lookups.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace VellaTra.Tests
{
    public class LauncherTests
    {
        static string Run(string exe, string args)
        {
            var p = Process.Start(new ProcessStartInfo(exe, args) { RedirectStandardOutput = true });
            // Reading to the end before waiting keeps a full output pipe from stalling the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        [Fact]
        public void StartsConfiguredVersionWithArguments()
        {
            string dir = Directory.CreateTempSubdirectory("VellaTra").FullName;
            foreach(var name in new[] { "VellaTra", "VellaTra.dll", "VellaTra.runtimeconfig.json" })
            {
                File.Copy(name, Path.Combine(dir, name));
            }
            File.WriteAllText(Path.Combine(dir, "VellaTra.ini"), "[Common]\nVersion=2.0\n");
            string exe = Path.Combine(dir, "VellaTra");
            Assert.Equal("", Run(exe, "a b"));
            string folder = Directory.CreateDirectory(Path.Combine(dir, "2.0")).FullName;
            string app = Path.Combine(folder, "velrito.exe");
            // The script prints its working directory, argument count and arguments, so the
            // expected text shows the launcher starts it inside folder and keeps the quoted "b c"
            // as one argument.
            File.WriteAllText(app, "#!/bin/sh\necho \"$(pwd) $# $*\"\n");
            File.SetUnixFileMode(app, (UnixFileMode)0x1ed);
            Assert.Equal(folder + " 2 a b c", Run(exe, "a \"b c\"").Trim());
        }

        [Fact]
        public void ReadsKeyOfItsOwnSectionElseDefault()
        {
            string path = Path.GetTempFileName();
            // Lowercase header and padded key check case-insensitive, trimmed matching.
            File.WriteAllText(path, "[Other]\nVersion=9\n[common]\n version = 1.2 \n");
            Assert.Equal("1.2", OperateIniFile.ReadIniData("Common", "Version", "d", path));
            Assert.Equal("d", OperateIniFile.ReadIniData("Other", "Missing", "d", path));
            Assert.Equal("d", OperateIniFile.ReadIniData("Common", "Version", "d", path + ".none"));
        }
    }
}
