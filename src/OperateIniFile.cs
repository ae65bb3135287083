/*
 * Scans an INI file line by line, remembering the latest bracketed section header, and returns the
 * trimmed value of the first matching key within the wanted section, comparing section and key
 * without case.
 */
using System;
using System.IO;

namespace VellaTra
{
    public static class OperateIniFile
    {
        /// <summary>
        /// 读取INI文件中节下键的值，缺失时返回默认值
        /// </summary>
        public static string ReadIniData(string section, string key, string defaultValue, string iniFilePath)
        {
            if(!File.Exists(iniFilePath))
            {
                return defaultValue;
            }
            string current = null;
            foreach(var raw in File.ReadAllLines(iniFilePath))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if(line.StartsWith("["))
                {
                    current = line.Trim('[', ']');
                }
                else if(eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return defaultValue;
        }
    }
}
