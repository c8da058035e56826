/*
 * Builds and parses the binary message frame. The frame is one decree byte, a 4-byte data length,
 * the data, then UserID, Serial and Number as 4 bytes each, then a 2-byte CRC-16. A frame is
 * therefore 19 bytes longer than its data. Integers use BitConverter in machine byte order on both
 * sides. FromPackage returns a package with Decree 0 and null Data when the frame is short or its
 * CRC does not match.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Service
{
    internal class MessagePackage
    {
        public byte[] Data { get; private set; }
        public int Number { get; private set; }
        public int Serial { get; private set; }
        public int UserID { get; private set; }
        public Byte Decree { get; private set; }
        public MessageType MessageType { get; private set; }
        /// <summary>
        /// The constructor's argument order differs from the wire order.
        /// </summary>
        public MessagePackage(byte Decree,int Serial, int UserID, int Number, byte[] Data)
        {
            this.Number = Number;
            this.Serial = Serial;
            this.UserID = UserID;
            this.Data = Data;
            this.Decree = Decree;
            // The decree byte is cast directly, so a value with no named member is kept as a bare
            // number.
            this.MessageType = (MessageType)Decree;
        }
        public byte[] GetPackageData()
        {
            List<Byte> buff = new List<byte>();
            buff.Add(this.Decree);
            buff.AddRange(BitConverter.GetBytes(this.Data.Length));
            buff.AddRange(this.Data);
            buff.AddRange(BitConverter.GetBytes(this.UserID));
            buff.AddRange(BitConverter.GetBytes(this.Serial));
            buff.AddRange(BitConverter.GetBytes(this.Number));
            byte[] buf = new byte[2];
            // The checksum covers only the data bytes, not the decree, length or integer fields.
            UInt16 b = CRC_16(this.Data);
            // The CRC is stored high byte first: 0x1234 becomes 0x12, 0x34.
            buf[0] = (byte)(b / 256);
            buf[1] = (byte)(b % 256);
            buff.AddRange(buf);
            return buff.ToArray();
        }
        public static MessagePackage FromPackage(byte[] data, int size, EndPoint remoteEP)
        {
            Byte b = data[0];
            byte[] lenth = new byte[4];
            Array.Copy(data, 1, lenth, 0, 4);
            UInt32 data_size = BitConverter.ToUInt32(lenth, 0);
            // 19 is 1 decree byte, 4 length bytes, 12 bytes for the three integers and 2 CRC
            // bytes. The sum is done in long so a huge declared length cannot wrap. Example:
            // data_size 100 needs at least 119 received bytes.
            if (data_size + 19L > size)
            {
                // On failure the result has Decree 0, which is MessageType.Unknown, and Data null,
                // so callers must check before using Data.
                return new MessagePackage(0, 0, 0, 0, null);
            }
            byte[] Data = new byte[data_size];
            byte[] userID = new byte[4];
            byte[] serial = new byte[4];
            byte[] number = new byte[4];
            byte[] crc = new byte[2];
            Array.Copy(data, 5, Data, 0, data_size);
            Array.Copy(data, 5 + data_size, userID, 0, 4);
            Array.Copy(data, 5 + data_size + 4, serial, 0, 4);
            Array.Copy(data, 5 + data_size + 8, number, 0, 4);
            Array.Copy(data, 5 + data_size + 12, crc, 0, 2);
            UInt32 iuserID = BitConverter.ToUInt32(userID, 0);
            UInt32 iserial = BitConverter.ToUInt32(serial, 0);
            UInt32 inumber = BitConverter.ToUInt32(number, 0);
            // Read back as the Int32 that GetPackageData wrote; a set high bit gives a negative value.
            Int32 sNumber = unchecked((Int32)inumber);
            Int32 sSerial = unchecked((Int32)iserial);
            Int32 suserID = unchecked((Int32)iuserID);
            UInt16 check = CRC_16(Data);
            if (((byte)(check / 256)) == crc[0]
                && ((byte)(check % 256)) == crc[1])
            {
                // The second 4-byte field goes to Serial and the third goes to Number, as
                // GetPackageData wrote them.
                return new MessagePackage(b, sSerial, suserID, sNumber, Data);
            }
            else
            {

                return new MessagePackage(0, 0, 0, 0, null);
            }
        }
        /// <summary>
        /// 计算数据缓冲区buf的CRC冗余校验码，结果保存于crc  
        /// </summary>
        /// <param name="buf"></param>
        private static UInt16 CRC_16(byte[] buf)
        {
            // CRC-16 with initial value 0xFFFF and reflected polynomial 0xA001, which is the
            // Modbus form. An empty buffer returns 0xFFFF.
            UInt16 crc = 0xffff;
            int i;
            for (i = 0; i < buf.Length; i++)
            {
                crc = (UInt16)(crc ^ buf[i]);
                short j;
                for (j = 8; j > 0; j--)
                {
                    UInt16 b = (UInt16)((crc) & 0x0001);
                    crc = (UInt16)(crc >> 1);
                    if (b != 0)
                    {
                        crc = (UInt16)(crc ^ 0xA001);
                    }
                }
            }
            return crc;
        }
    }
}
