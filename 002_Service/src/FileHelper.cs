/*
 * Static file helpers for chunked transfer. FilePacket counts the chunks of a given size, FileRead
 * returns the chunk at a 1-based index, and FileSave writes a received chunk at the same offset.
 * Sender and receiver must therefore use the same chunk size. FileHash gives an MD5 digest as hex,
 * FileMove overwrites its destination, and FileCreate makes an empty file.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Service
{
    class FileHelper
    {
        /// <summary>
        /// 转移文件
        /// </summary>
        /// <param name="sourceFileName">原文件</param>
        /// <param name="destFileName">转存文件</param>
        public static void FileMove(string sourceFileName, string destFileName)
        {
            // File.Move throws when the destination exists, so an existing destination is deleted
            // first.
            if (!File.Exists(destFileName))
            {
                File.Move(sourceFileName, destFileName);
            }
            else
            {
                File.Delete(destFileName);
                File.Move(sourceFileName, destFileName);
            }
        }

        /// <summary>
        /// 获取文件的hash值
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件的Hash值</returns>
        public static string FileHash(string filePath)
        {
            if (!File.Exists(filePath))
            {
                // A missing file yields an empty string rather than an exception.
                return string.Empty;
            }
            else
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
                    byte[] hashBuff;
                    try
                    {
                        //计算hash值
                        hashBuff = provider.ComputeHash(fs);
                        provider.Clear();
                        //将hash值转换为字符串
                        string hashString = BitConverter.ToString(hashBuff);
                        // BitConverter gives uppercase pairs joined by dashes, such as "9E-10-7D";
                        // removing the dashes leaves 32 hex characters for MD5.
                        hashString = hashString.Replace("-", "");
                        return hashString;
                    }
                    finally
                    {
                        if (provider != null)
                        {
                            provider.Dispose();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 将文件数据包化方便持久发送
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <param name="DataCount">数据包大小</param>
        /// <returns></returns>
        public static int FilePacket(string Path,int DataCount)
        {
            FileStream openfile = new FileStream(Path,FileMode.Open,FileAccess.Read);
            // Example: a 2500-byte file with DataCount 1000 gives 2 full packets and lastCount
            // 500, so 3 packets in all. An empty file gives 0, and a DataCount of 0 throws
            // DivideByZeroException.
            int packet = (int)(openfile.Length / DataCount);//数据包数
            int lastCount = (int)(openfile.Length - DataCount * packet);//最后一个数据包的大小
            if (lastCount>0)
            {
                packet++;
            }
            openfile.Close();
            return packet;
        }
        /// <summary>
        /// 从文件中读取包数据
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <param name="Count">包序列</param>
        /// <param name="DataCount">包大小</param>
        /// <returns></returns>
        public static byte[] FileRead(string Path, int Count, int DataCount)
        {
            // Count is 1-based: chunk 1 starts at 0, and chunk 3 with DataCount 1000 starts at
            // 2000.
            int startPoint = Count * DataCount - DataCount;//每个数据包的起始点
            byte[] data = new byte[DataCount];
            FileStream openfile = new FileStream(Path, FileMode.Open, FileAccess.Read);
            openfile.Seek(startPoint, SeekOrigin.Begin);
            int lenth =  openfile.Read(data, 0, DataCount);
            // The last chunk is trimmed to the bytes actually read, so its length is exact. A
            // Count past the end of the file gives an empty array.
            if (lenth < DataCount)
            {
                byte[] new_data = new byte[lenth];
                Array.Copy(data, new_data, lenth);
                data = new_data;
            }
            openfile.Close();
            return data;
        }
        /// <summary>
        /// 根据目录创造空的文件
        /// </summary>
        /// <param name="Path">创建文件的路径</param>
        public static void FileCreate(string Path)
        {
            // FileMode.Create truncates an existing file to zero length.
            FileStream fs = new FileStream(Path, FileMode.Create);
            fs.Close();
        }
        /// <summary>
        /// 将接受的数据包保存到本地
        /// </summary>
        /// <param name="Path">要保存文件的路径</param>
        /// <param name="Count">数据包序列</param>
        /// <param name="Data">要保存的数据</param>
        /// <param name="DataCount">每个数据包的大小</param>
        public static void FileSave(string Path, int Count, byte[] Data,int DataCount)
        {
            try
            {
                // The offset matches FileRead. OpenOrCreate does not truncate, so chunks can be
                // written in any order, and writing past the current end extends the file.
                int startPoint = Count * DataCount - DataCount;//每个数据包的起始点
                using (FileStream savefile = new FileStream(Path, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    savefile.Seek(startPoint, SeekOrigin.Begin);
                    savefile.Write(Data, 0, Data.Length);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
