/*
 * Produces a machine identifier and calls the native VideoDll library for hardware queries, file
 * decoding and a license check. Computer asks GetHardware for an identifier: either a WMI disk
 * serial encrypted with DES and written as hex, or a digit string from the native GetHardwareInfo.
 * Failures fall back to getEncryptionCode, which encrypts "#" plus the code from GetCode. GetCode
 * reads a log file in the Windows directory and returns a built-in constant when that file is
 * absent. OnUndo and OfUndo pass UTF-16 encoded paths to the native decoders and turn exceptions,
 * such as a missing DLL, into -1.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Management;
using System.Security;
using System.Security.Cryptography;
using System.IO;
namespace Common
{
    public class videHelper
    {
        /// <summary>
        /// 获取硬盘编号
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Length"></param>
        /// <returns></returns>
        [DllImport("VideoDll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
        static extern bool GetHardwareInfo(byte[] Value, int Length);

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Length"></param>
        /// <returns></returns>
        [DllImport("VideoDll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
        static extern bool GetMacAddress(byte[] Value, int Length);



        /// <summary>
        /// 解密离线文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="outputPath"></param>
        /// <param name="md5"></param>
        /// <param name="code"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [DllImport("VideoDll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
        static extern Int32 DecodeOfflineFile(byte[] filePath, byte[] outputPath, string md5, string code, int type);


        /// <summary>
        /// Native decoder called by OnUndo, which passes the key's character count as md5Length.
        /// </summary>
        [DllImport("VideoDll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
        static extern Int32 Decipher(byte[] filePath, byte[] outputPath, string key, int md5Length, int type);

        /// <summary>
        /// Declared with CharSet.Unicode; Remove passes the path already encoded as UTF-16 bytes.
        /// </summary>
        [DllImport("VideoDll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
        static extern void RemoveOfflineFile(byte[] FilePath);     
         

        /// <summary>
        /// Native check wrapped by IsDisabled, which maps its exceptions to true.
        /// </summary>
        [DllImport("VideoDll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
        static extern Boolean RIsDisabledComputer(string loginname, string other, string hardisk);

        /// <summary>
        /// When GetHardware returns an empty or null identifier, this falls back to the raw GetCode
        /// text, not to its encrypted form.
        /// </summary>
        public static string Computer(bool boolean)
        {
            string str = GetHardware(boolean);

            if (str == "" || str == null)
            {
                return GetCode();
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Concatenates the decimal value of each byte up to the first zero byte, with no
        /// separator. Example: bytes 65, 7, 0 give "657". A buffer with no zero byte runs past its
        /// end and throws IndexOutOfRangeException.
        /// </summary>
        public static string Byte2String(byte[] bytes)
        {
            string str = "";
            int i = 0;

            while (bytes[i] != 0)
            {
                str += bytes[i].ToString();
                i += 1;
            }
            return str;
        }

        /// <summary>
        /// Encrypts with DES in ECB mode and zero padding, and returns uppercase hex pairs. Zero
        /// padding rounds the input up to whole 8-byte blocks, so a 5-byte string gives 8 encrypted
        /// bytes and 16 hex characters. Null or empty input returns "" without encrypting. The same
        /// input always gives the same output.
        /// </summary>
        public static string Encryption(string buf)
        {
            if (buf == "" || buf == null)
            {
                return "";
            }
            else
            {
                byte[] key = Encoding.ASCII.GetBytes("CHANGEME");
                // ECB mode does not use the IV, so this assignment has no effect on the output.
                byte[] iv = key;
                // Encoding.Default follows the platform's default encoding, so non-ASCII input can
                // encrypt differently on differently configured machines.
                byte[] data = Encoding.Default.GetBytes(buf);
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                dsp.Mode = CipherMode.ECB;
                dsp.Padding = PaddingMode.Zeros;
                dsp.Key = key;
                dsp.IV = iv;
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dsp.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();

                StringBuilder sb = new StringBuilder();
                foreach (byte b in ms.ToArray())
                {
                    sb.AppendFormat("{0:X2}", b);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Reads SerialNumber from every Win32_PhysicalMedia instance and keeps the last one
        /// enumerated. The loop then drops NUL characters, and Trim removes surrounding whitespace
        /// before encryption. A null SerialNumber makes ToString throw, which GetHardware catches.
        /// With no instances the serial stays empty, so Encryption returns "".
        /// </summary>
        public static string GetHardwaer2()
        {
            String HDSRIALNumber = "";
            ManagementClass MC = new ManagementClass("Win32_PhysicalMedia");
            ManagementObjectCollection MOC = MC.GetInstances();
            foreach (ManagementObject MO in MOC)
            {
                HDSRIALNumber = MO.Properties["SerialNumber"].Value.ToString();
            }
            string serial = "";
            for (int i = 0; i < HDSRIALNumber.Length; i++)
            {
                if (Convert.ToChar(HDSRIALNumber[i]) != Convert.ToChar(0))
                {
                    serial += Convert.ToChar(HDSRIALNumber[i]);
                }

            }
            serial = serial.Trim();

            return Encryption(serial);
        }


        /// <summary>
        /// Fills a 50-byte buffer through the native call and converts it with Byte2String; a false
        /// return uses getEncryptionCode instead.
        /// </summary>
        public static string getFistHardware()
        {
            byte[] value = new byte[50];
            bool blos = GetHardwareInfo(value, value.Length);
            if (blos == true)
            {
                string Return;
                Return = Byte2String(value);
                return Byte2String(value);
            }
            else
            {
                return getEncryptionCode();
            }
        }


        /// <summary>
        /// The flag chooses the WMI path or the native path. An exception from either, including a
        /// VideoDll that fails to load, yields getEncryptionCode.
        /// </summary>
        public static string GetHardware(Boolean demoHardWare)
        {
            try
            {
                if (demoHardWare)
                {
                    return GetHardwaer2(); //2.0获取
                }
                else
                {
                    return getFistHardware();  //老获取方式
                }
            }
            catch (Exception ex)
            {
                return getEncryptionCode();
            }
        }

        public static string getEncryptionCode()
        {
            return videHelper.Encryption(("#" + GetCode()));
        }




        /// <summary>
        /// Unlike the hardware path, the fallback here is "#" plus the unencrypted GetCode text.
        /// The native data must contain a zero byte within the 12-byte buffer for Byte2String to
        /// stop; otherwise its exception is caught and the fallback is returned.
        /// </summary>
        public static string Mac()
        {
            byte[] value = new byte[12];
            try
            {
                bool blos = GetMacAddress(value, value.Length);
                if (blos == true)
                {
                    string Return;
                    Return = Byte2String(value);
                    return Return;
                }
                else
                {
                    return "#" + GetCode();
                }
            }
            catch (Exception ex)
            {
                return "#" + GetCode();
            }
        }


        /// <summary>
        /// Returns the whole contents of jc91008.log in the directory named by the windir variable,
        /// including any trailing newline, or the fixed constant when that file is missing.
        /// </summary>
        public static string GetCode()
        {
            string path = System.Environment.GetEnvironmentVariable("windir");
            path = path + "\\jc91008.log";           
            if (!System.IO.File.Exists(path))
            {
                return "A83732FA00C09930359A8387CAF8BFC4";
            }
            else
            {
                StreamReader read = new StreamReader(path);
                string Text;
                Text = read.ReadToEnd();
                read.Close();
                return Text;
            }
        }



        /// <summary>
        /// Paths go to the native side as UTF-16 bytes, and Key.Length counts UTF-16 characters. A
        /// null Key throws at Key.Length and is reported as -1; other values come straight from the
        /// native call.
        /// </summary>
        public static Int32 OnUndo(string FilePath, string UndoPath, string Key, int Type)
        {
            try
            {
                byte[] bFilePath = System.Text.Encoding.Unicode.GetBytes(FilePath);
                byte[] bUndoPath = System.Text.Encoding.Unicode.GetBytes(UndoPath);
                int onundo = Decipher(bFilePath, bUndoPath, Key, Key.Length, Type);
                return onundo;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 离线文件解密
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="UndoPath"></param>
        /// <param name="md5"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Int32 OfUndo(string FilePath, string UndoPath, string md5, int type)
        {
            try
            {
                byte[] bFilePath = System.Text.Encoding.Unicode.GetBytes(FilePath);
                byte[] bUndoPath = System.Text.Encoding.Unicode.GetBytes(UndoPath);
                string code = GetCode();
                int undo = DecodeOfflineFile(bFilePath, bUndoPath, md5, code, type);
                return undo;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 判断软件是否授权
        /// </summary>
        /// <returns></returns>
        public static Boolean IsDisabled(string loginname, string other, string hardisk)
        {
            try
            {
                return RIsDisabledComputer(loginname, other, hardisk);
            }
            catch
            {
                return true;
            }
        }


        /// <summary>
        /// 清除离线文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Boolean Remove(string path)
        {
            byte[] bFilePath = System.Text.Encoding.Unicode.GetBytes(path);
            RemoveOfflineFile(bFilePath);
            return true;
        }
    }
}
