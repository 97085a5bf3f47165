/*
 * Keeps simple key=value settings in one INI file beside the executable, read and written in
 * managed code. GetValue returns "" for a missing key or file; SetValue replaces the key's line or
 * appends one, creating the file on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PddCaiji.common
{
    public class IniHelper
    {
        public static string iniPath = Application.StartupPath + "\\config.ini";

        public static string GetValue(string key)
        {
            if (File.Exists(iniPath))
            {
                foreach (string line in File.ReadAllLines(iniPath, Encoding.UTF8))
                {
                    if (line.StartsWith(key + "="))
                    {
                        return line.Substring(key.Length + 1);
                    }
                }
            }
            return "";
        }

        public static void SetValue(string key, string value)
        {
            List<string> lines = new List<string>();
            if (File.Exists(iniPath))
            {
                lines.AddRange(File.ReadAllLines(iniPath, Encoding.UTF8));
            }
            else
            {
                lines.Add("[config]");
            }
            int index = lines.FindIndex(line => line.StartsWith(key + "="));
            if (index >= 0)
            {
                lines[index] = key + "=" + value;
            }
            else
            {
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(iniPath, lines.ToArray(), Encoding.UTF8);
        }
    }
}
