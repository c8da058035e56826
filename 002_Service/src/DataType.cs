/*
 * Plain record for one session entry in DataPackage: message bytes, send time, endpoint,
 * file-transfer details and whether data has arrived.
 */
using System;
using System.Net;

namespace Service
{
    class DataType
    {
        public MessageType MessageType;

        public Int32 NumBer;

        public Byte[] Data;

        public DateTime SendTime;

        public EndPoint RemoteEP;

        public string FileName;

        public string FilePath;

        public string Hash;

        public int PacketCount;

        public string MovePath;

        public bool OnData;
    }
}
