/*
 * Persists application settings as one UTF-8 JSON document that Newtonsoft.Json writes from the
 * public fields of AppInfo. Save writes the current object to AppInfo.ast beside the executable,
 * or to a given path, and then marks the file hidden; Load reads the same file back. Both sides
 * swallow every exception after printing its message to the console, so callers never see a
 * failure. A failed Load yields a fresh default instance, and a failed Save leaves no sign.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace PddCaiji
{
    [Serializable()]
    public class AppInfo
    {
        /// <summary>
        /// Fields start as empty strings and empty dictionaries, so a new instance from a failed
        /// Load can be used without null checks. A JSON null in the file can still set a field to
        /// null.
        /// </summary>
        public string last_username = "";

        public string BindLoginName = "";
        public string BindLonginPwd = "";

        /// <summary>
        /// Sorted by key with the default string comparer, so it enumerates and serializes in key
        /// order.
        /// </summary>
        public SortedDictionary<string, string> dic_login = new SortedDictionary<string, string>();

        public Dictionary<string, string> dic1 = new Dictionary<string, string>();

        public void Save()
        {
            FileStream fs = null;
            try
            {
                string fileName = System.Windows.Forms.Application.StartupPath + @"\AppInfo.ast";
                if (File.Exists(fileName))
                {
                    // The hidden attribute is cleared first because opening an existing hidden
                    // file with FileMode.Create throws UnauthorizedAccessException.
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
                // FileMode.Create truncates any existing file, so the whole document is replaced
                // rather than appended to.
                fs = new FileStream(fileName, FileMode.Create);
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
                fs.Write(data, 0, data.Length);
                fs.Close();
                File.SetAttributes(fileName, FileAttributes.Hidden);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public void Save(string fileName)
        {
            FileStream fs = null;
            try
            {
                if (File.Exists(fileName))
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
                fs = new FileStream(fileName, FileMode.Create);
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
                fs.Write(data, 0, data.Length);
                fs.Close();
                File.SetAttributes(fileName, FileAttributes.Hidden);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public static AppInfo Load()
        {
            FileStream fs = null;

            List<string> files = new List<string>();
            files.Add(System.Windows.Forms.Application.StartupPath + @"\AppInfo.ast");

            try
            {
                // Returns from the first file in the list that exists. With only one entry, a
                // missing file falls through to the default instance.
                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        fs = new FileStream(file, FileMode.Open);
                        StreamReader reader = new StreamReader(fs, Encoding.UTF8);
                        AppInfo temp;
                        // Keys missing from the JSON keep the defaults from the field
                        // initializers. A file holding the literal null deserializes to null,
                        // which the next line replaces with a new instance.
                        temp = JsonConvert.DeserializeObject<AppInfo>(reader.ReadToEnd());
                        fs.Close();
                        return temp ?? new AppInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return new AppInfo();
        }

        public static AppInfo Load(string fileName1)
        {
            List<string> files = new List<string>();
            files.Add(fileName1);
            FileStream fs = null;
            try
            {
                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        fs = new FileStream(file, FileMode.Open);
                        StreamReader reader = new StreamReader(fs, Encoding.UTF8);
                        AppInfo temp;
                        temp = JsonConvert.DeserializeObject<AppInfo>(reader.ReadToEnd());
                        fs.Close();
                        return temp ?? new AppInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                Console.WriteLine(ex.Message);
            }
            return new AppInfo();
        }
    }
}
