/*
 * Static file, registry and string helpers for a media and licensing workflow. runWhenStart adds
 * or removes a value under the machine-wide Run key. FileMd5 and FileHash turn a file into a hex
 * fingerprint. Perm and addBackAuthorize rewrite the code.db files under a base folder, and Perm
 * appends the machine code from videHelper.GetCode. FileMove(string) sweeps upload\data into
 * upload\backup through the two-argument overload, which finds a free name by adding _1, _2 and so
 * on. Base folders are joined to sub-paths by plain concatenation, so callers must pass them with
 * a trailing backslash.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Common
{
    public class BaseHelper
    {
        /// <summary>
        /// Returns true after writing the exeName value (started true) or deleting it (started
        /// false). An exception from SetValue or DeleteValue closes the key and returns false.
        /// Errors while opening or creating the key itself are outside the try blocks and reach the
        /// caller.
        /// </summary>
        public static bool runWhenStart(bool started, string exeName, string path)//开启启动
        {

            RegistryKey R_local = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // CreateSubKey runs only when the Run key is absent, and the resulting handle serves
            // both branches below.
            if (R_local == null)
            {
                R_local = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            }
            if (started == true)
            {
                try
                {
                    R_local.SetValue(exeName, path);
                    R_local.Close();
                }
                catch
                {
                    R_local.Close();
                    return false;
                }
            }
            else
            {
                try
                {
                    // DeleteValue throws when exeName is not present, so removing an entry that
                    // was never added returns false.
                    R_local.DeleteValue(exeName);
                    R_local.Close();
                }
                catch
                {
                    R_local.Close();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns "-1" for a missing file. Otherwise the last two bytes choose the result. A file
        /// ending in the UTF-8 text "jc" gets Type 1 and an uppercase hex MD5 of the whole file (32
        /// characters). Any other file gets Type 0 and the hex of its last 32 bytes (64
        /// characters), with no hashing.
        /// </summary>
        public static String FileMd5(String filePath, out int Type)
        {

            Type = 0;


            if (File.Exists(filePath) == false)
            {
                return "-1";
            }
            byte[] buff = new byte[2];

            using (FileStream fstream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Seeking before the start throws, so a file shorter than two bytes fails here,
                // and the non-jc branch likewise needs at least 32 bytes.
                fstream.Seek(-2, SeekOrigin.End);
                fstream.Read(buff, 0, 2);
            }

            if (Encoding.UTF8.GetString(buff) == "jc")
            {
                Type = 1;
            }

            if (Type == 1)
            {
                string md5;
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
                    try
                    {
                        byte[] md5Bytes = md5Provider.ComputeHash(fs);
                        md5Provider.Clear();
                        // BitConverter yields pairs like "AB-CD"; removing the dashes leaves
                        // continuous uppercase hex.
                        md5 = BitConverter.ToString(md5Bytes).Replace("-", "");
                    }
                    finally
                    {
                        if (md5Provider != null)
                            (md5Provider as IDisposable).Dispose();
                        fs.Close();
                    }
                }
                return md5;

            }
            else
            {
                byte[] buff2 = new byte[32];
                FileStream fstream2 = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                fstream2.Seek(-32, SeekOrigin.End);
                fstream2.Read(buff2, 0, 32);

                fstream2.Close();
                // Each byte becomes two hex digits: trailing bytes 0x0A, 0xFF start the result as
                // "0AFF", and 32 bytes give 64 characters.
                string md6 = BitConverter.ToString(buff2);
                return md6.Replace("-", "");
            }

        }



        /// <summary>
        /// 检查文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Boolean FileCheck(string filePath)
        {
            if (File.Exists(filePath))
            {
                return true;
            }
            return false;
          

        }


        /// <summary>
        /// Cuts data\code.db down to a multiple of 128 bytes, then appends the machine code from
        /// videHelper.GetCode, encoded with Encoding.Default. Example: a 300-byte file has
        /// remainder 44, so it is cut to 256 bytes before the code bytes follow. The file must
        /// exist, since FileInfo.Length throws otherwise.
        /// </summary>
        public static void Perm(string filePath)
        {
            filePath = filePath + "data\\code.db";
            FileInfo info = new FileInfo(filePath);
            long si = info.Length % 128;
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
            fs.SetLength(info.Length - si);
            fs.Seek(0, SeekOrigin.End);
            byte[] s = System.Text.Encoding.Default.GetBytes(videHelper.GetCode());
            fs.Write(s, 0, s.Length);
            fs.Close();
        }

        /// <summary>
        /// Joins the text of download\code.db followed by data\code.db and writes the result over
        /// both data\code.db and download\codeX.db. It then deletes download\code.db. Opening
        /// codeX.db with FileMode.Open first makes the method throw before any rewrite when that
        /// file is missing or locked.
        /// </summary>
        public static void addBackAuthorize(string filePath)
        {
            string path2 = filePath+"data\\code.db";
            string path = filePath + "download\\code.db";
            string path3 = filePath + "download\\codeX.db";
            string stream = "";
            FileStream f = new FileStream(path3, FileMode.Open, FileAccess.ReadWrite);
            f.Close();
            StreamReader reader = new StreamReader(path);
            stream += reader.ReadToEnd();
            reader.Close();
            reader = new StreamReader(path2);
            stream += reader.ReadToEnd();
            reader.Close();
            // StreamWriter(path) overwrites the existing file, so data\code.db must be read before
            // this line.
            StreamWriter writer = new StreamWriter(path2);
            writer.Write(stream);
            writer.Close();

            StreamWriter wri = new StreamWriter(path3);
            wri.Write(stream);
            wri.Close();

            File.Delete(path);

        }

        /// <summary>
        /// Returns "" when the drive holding path has more than 1 GB free, counted in whole
        /// gigabytes; otherwise it returns the drive letter. Integer division floors: 1.9 GB free
        /// counts as 1 and returns the letter, while 2 GB counts as 2 and returns empty.
        /// </summary>
        public static string DriverSize(string path)
        {
            DriveInfo drive = new DriveInfo(path);
            int Driver_Capacity = Convert.ToInt32(drive.TotalFreeSpace / 1024 / 1024 / 1024);
            if (Driver_Capacity > 1)
            {
                return "";
            }
            else {
                return drive.Name.Substring(0, 1);
            }
        }


        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="rms"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Boolean Competence(string rms, int size)
        {

            // rms is a dash-separated list of flags and size is a zero-based index into it.
            // Example: with "1-0-1", size 2 gives true and size 1 gives false. An index past the
            // last flag throws IndexOutOfRangeException.
            return rms.Split(new char[] { '-' })[size] == "1" ? true : false;
        }

        /// <summary>
        /// 获取文件全路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string FileName(string path)
        {
            // Returns the full path of the first file GetFiles yields, or "" for an empty
            // directory; the directory must exist.
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] files = dir.GetFiles();
            if (files.Length > 0)
            {
                return files[0].FullName;
            }
            else
            {
                return "";
            }
        }



        public static void FileMove(string path)
        {
            // Both folders are created first, so the enumeration and moves below never meet a
            // missing directory.
            if (Directory.Exists(path + "upload\\data") == false)
            {
                Directory.CreateDirectory(path + "upload\\data");
            }
            if (Directory.Exists(path + "upload\\backup") == false)
            {
                Directory.CreateDirectory(path + "upload\\backup");
            }


            DirectoryInfo dir = new DirectoryInfo(path + "upload\\data");
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo info in files)
            {
                string sourceFileName = info.FullName;
                string name = Path.GetFileName(sourceFileName);
                FileMove(sourceFileName, path + "upload\\backup\\" + name);
            }
        }


        /// <summary>
        /// 文件移动
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        public static void FileMove(string sourceFileName, string destFileName)
        {
            //判断源文件是否存在
            if (File.Exists(sourceFileName))
            {
                // Round 0 tries destFileName itself, and each later round tries name_i.ext in the
                // same folder. Example: with a.mp4 and a_1.mp4 already present, the file lands as
                // a_2.mp4. A missing source leaves the method doing nothing.
                int i = 0;
                while (true)
                {
                    if (i == 0)
                    {
                        if (File.Exists(destFileName) == false)
                        {
                            File.Move(sourceFileName, destFileName);
                            return;
                        }
                    }
                    else
                    {
                        string path = Path.GetDirectoryName(destFileName);
                        string fileName = Path.GetFileName(destFileName);

                        string fileN = Path.GetFileNameWithoutExtension(fileName);
                        string extension = Path.GetExtension(fileName);
                        string destFileNa = path + "\\" + fileN + "_" + i + extension;
                        if (File.Exists(destFileNa) == false)
                        {
                            File.Move(sourceFileName, destFileNa);
                            return;
                        }
                    }
                    i++;
                }
            }

        }


        public static Boolean FileByName(string filename)
        {
            // Compares the text after the last dot, case-sensitively. A name without a dot is
            // compared whole, because LastIndexOf returns -1 and Substring then starts at 0.
            string type = filename.Substring(filename.LastIndexOf(".") + 1);

            if (type == "mp4"|| type == "mp3" || type == "jc" || type == "avi")
            {
                return true;
            }
            return false;
        }

        public static Boolean FileByJc(string path)
        {
            if (path == null || path == "")
            {
                return false;
            }
            string name = Path.GetFileName(path);//带jc

            // Returns false when ".jc" appears after the first character of the file name, and
            // true otherwise, including names that start with ".jc". Example: "clip.jc" gives
            // false and "clip.mp4" gives true.
            int index = name.IndexOf(".jc");
            if (index > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Formats seconds as total minutes and seconds, folding hours into minutes. Example: 3725
        /// gives HH 1, remainder 125, mm 2 and SS 5; the minutes become 60 + 2 = 62, so the result
        /// is "62:05".
        /// </summary>
        public static string TimeByString(int val)
        {

            int HH = val / 3600;
            val %= 3600;
            int mm = val / 60;
            int SS = val % 60;
            HH *= 60;
            return string.Format("{0:00}:{1:00}", (mm + HH), SS);
        }


        /// <summary>
        /// Gives the same uppercase hex MD5 as the jc branch of FileMd5, but for any existing file,
        /// and returns an empty string when the file is missing.
        /// </summary>
        public static String FileHash(String filePath)
        {

            if (File.Exists(filePath)==false)
            {
                return String.Empty;
            }

            string md5;
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider())
                {
                    byte[] md5Bytes = md5Provider.ComputeHash(fs);
                    md5Provider.Clear();
                    md5 = BitConverter.ToString(md5Bytes).Replace("-", "");
                }
                fs.Close();
            }
            return md5;
         
        }
         
    }
}
