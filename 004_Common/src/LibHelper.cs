/*
 * Converts strings to uppercase hex text by DES encryption and back, and writes or reads such text
 * in files. Encryption and Decryption take an explicit key, and their one-argument overloads pass
 * one fixed built-in key. SaveXml encrypts with that key before writing, and ReadXML decrypts what
 * it reads, so a file written by one is read back by the other. Both directions use the system
 * default text encoding, so a round trip relies on the same encoding on both sides.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Management;    

namespace Common
{
    public class LibHelper
    {
        /// <summary>
        /// 字符串加密
        /// </summary>
        public static string Encryption(string buf, string key)
        {
            // Null and empty input both give an empty string, without touching DES.
            if (buf == "" || buf == null)
            {
                return "";
            }
            // The ASCII bytes of the key serve as both key and IV, so the key must yield the 8
            // bytes DES requires, or setting Key throws.
            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] bBuff = System.Text.Encoding.Default.GetBytes(buf);
            DESCryptoServiceProvider m_des = new DESCryptoServiceProvider();
            m_des.Key = bKey;
            m_des.IV = bKey;
            MemoryStream m_stream = new MemoryStream();
            CryptoStream m_encrypt = new CryptoStream(m_stream, m_des.CreateEncryptor(), CryptoStreamMode.Write);

            m_encrypt.Write(bBuff, 0, bBuff.Length);
            // Flushing the final block writes the padded last block; without it, the output would
            // lack its tail.
            m_encrypt.FlushFinalBlock();
            StringBuilder m_builder = new StringBuilder();
            foreach (byte b in m_stream.ToArray())
            {
                // Each cipher byte becomes two uppercase hex digits, for example 0x0A becomes
                // "0A", so the output length is twice the cipher length.
                m_builder.AppendFormat("{0:X2}", b);
            }
            return m_builder.ToString();
        }



        /// <summary>
        /// DES加密
        /// </summary>
        public static string Encryption(string buf)
        {
            return Encryption(buf, "CHANGEME");
        }

        public static void SaveXml(string Buf, string path)
        {
            StreamWriter sw = new StreamWriter(path);
            try
            {
                Buf = Encryption(Buf);
                sw.Write(Buf);
            }
            catch
            {
                throw;
            }
            finally
            {
                sw.Close();
            }
        }


        /// <summary>
        /// 字符串解密
        /// </summary>
        public static string Decryption(string buf, string key)
        {
            if (buf == "" || buf == null)
            {
                return "";
            }
            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
            // Every two hex characters make one byte, for example "0AFF" gives 0x0A and 0xFF; an
            // odd trailing character is ignored.
            byte[] bBuff = new byte[buf.Length / 2];
            int i, j;

            for (i = 0; i < buf.Length / 2; i++)
            {
                j = Convert.ToInt32((buf.Substring(i * 2, 2)), 16);
                bBuff[i] = (byte)j;

            }
            DESCryptoServiceProvider m_des = new DESCryptoServiceProvider();

            m_des.Key = bKey;
            m_des.IV = bKey;
            MemoryStream m_stream = new MemoryStream();
            CryptoStream m_decrypt = new CryptoStream(m_stream, m_des.CreateDecryptor(), CryptoStreamMode.Write);

            m_decrypt.Write(bBuff, 0, bBuff.Length);
            m_decrypt.FlushFinalBlock();

            // Bytes are read back with the default encoding, the same one Encryption used.
            return System.Text.Encoding.Default.GetString(m_stream.ToArray());
        }

        /// <summary>
        /// DES解密
        /// </summary>
        public static string Decryption(string buf)
        {
            return Decryption(buf, "CHANGEME");
        }

        /// <summary>
        /// Reverses SaveXml: reads the whole file and decrypts it with the built-in key, and the
        /// reader is closed even if decryption throws.
        /// </summary>
        public static string ReadXML(string path)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(path);
            try
            {
                string strT = reader.ReadToEnd();

                strT = Decryption(strT);
                return strT;
            }
            catch
            {
                throw;
            }
            finally
            {
                reader.Close();
            }
        }
    }
}
