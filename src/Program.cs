/*
 * Launches velrito.exe from a subfolder named by a version, beside the running executable.
 * GetRunAppPath reads the Version key from VellaTra.ini in that folder and builds the path, and
 * Main starts that program with the same arguments.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace VellaTra
{
    class Program
    {
        /// <summary>
        /// Main does not wait for the started process, so this program ends right after the launch.
        /// </summary>
        static void Main(string[] args)
        {
            string runAppPath = GetRunAppPath();
            // If the file is missing, Main returns without starting anything or reporting an
            // error.
            if(File.Exists(runAppPath))
            {
                string currentPath = Path.GetDirectoryName(runAppPath);
                // Arguments are passed as a list, so each reaches the started program whole; the working
                // directory is set to the version folder.
                Process.Start(new ProcessStartInfo(runAppPath, args) { WorkingDirectory = currentPath });
            }
        }
        static string JoinArgs(string[] args)
        {
            if(args == null || args.Length == 0)
            {
                return null;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach(var item in args)
            {
                sb.Append(item);
                sb.Append(" ");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取应用程序运行路径
        /// </summary>
        public static string GetRunAppPath()
        {
            //获取应用程序根目录路径
            var basePath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            //配置文件位置
            var iniFilePath = Path.Combine(basePath, "VellaTra.ini");
            //文件版本号（最新）
            var currentVersion = OperateIniFile.ReadIniData("Common", "Version", "1.0.0.0", iniFilePath);
            //应用程序全路径
            var runAppPath = Path.Combine(basePath, currentVersion, "velrito.exe");
            return runAppPath;
        }
    }
}
