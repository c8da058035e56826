/*
 * Keeps a table of in-flight sessions keyed by an Int32 serial, with every operation serialized on
 * one static lock. SerialNumber reserves a fresh key with an entry that has no data and OnData
 * false. Insert fills such a reserved entry once, Update replaces any existing entry, and Delete
 * drops one. AnewPackage resends entries that have data and are older than 10 seconds to their
 * endpoints. ClearPackage removes entries past their timeout and reports each loss through
 * SocketServer.MainEvent.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Service
{
    class DataPackage
    {
        #region 数据成员

        /// <summary>
        /// The lock is static, so calls on separate DataPackage instances also wait on each other.
        /// </summary>
        private static object locker = new object();
        private Dictionary<Int32, DataType> listData;


        /// <summary>
        /// Reading or enumerating through this property does not take locker, unlike the methods
        /// below.
        /// </summary>
        public Dictionary<Int32, DataType> ListData
        {
            get { return listData; }
        }
        #endregion

        #region 构造函数
        public DataPackage()
        {
            listData = new Dictionary<int, DataType>();
        }
        #endregion

        #region 添加对象
        public void Add(Int32 key, DataType dataType)
        {
            lock (locker)
            {
                // A duplicate key is ignored, so the first entry added for a key is kept.
                if (!this.listData.ContainsKey(key))
                {
                    this.listData.Add(key, dataType);
                }
            }
        }
        /// <summary>
        /// 更新尚未收到数据的会话
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataType"></param>
        public bool Insert(Int32 key, DataType dataType)
        {
            lock (locker)
            {
                // Replaces only an entry that already exists and has not received data yet, such
                // as one reserved by SerialNumber. An unknown key or an entry with OnData true
                // leaves the table unchanged and returns false.
                if (this.listData.ContainsKey(key) && !this.listData[key].OnData)
                {
                    this.listData[key] = dataType;
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region 更新会话
        public void Update(Int32 key, DataType dataType)
        {
            lock (locker)
            {
                // Replaces whatever is stored, whatever its OnData state; a missing key is ignored
                // rather than added.
                if (this.listData.ContainsKey(key))
                {
                    this.listData[key] = dataType;
                }
            }
        }
        #endregion

        #region 释放会话
        public void Delete(Int32 key)
        {
            lock (locker)
            {
                // Removing a key that is not present does nothing.
                this.listData.Remove(key);
            }
        }
        #endregion

        #region 重新发送指定会话的数据包
        public void AnewPackage(Socket socket, string path)
        {
            lock (locker)
            {
                foreach (DataType item in this.listData.Values)
                {
                    // The cutoff is taken afresh for each entry. SendTime is not changed here, so
                    // a stale entry is sent again on every call until it is updated or removed.
                    DateTime dt = DateTime.Now.AddSeconds(-10);
                    if (DateTime.Compare(item.SendTime, dt) < 0 && item.OnData)
                    {
                        try
                        {
                            // A failed send is caught so the remaining entries are still tried.
                            socket.SendTo(item.Data, 0, item.Data.Length, SocketFlags.None, item.RemoteEP);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }
        #endregion
        #region 清除超时数据
        /// <summary>
        ///  监控会话过期情况：1分钟未收到会话返回值则认定会话作废
        /// </summary>
        /// <param name="SocketClient"></param>
        public void ClearPackage(SocketServer SocketClient)
        {
            lock (locker)
            {
                // The keys are copied first because entries are removed inside the loop, and
                // removing from a Dictionary while enumerating it throws.
                List<Int32> myKeysList = new List<Int32>(this.listData.Keys);
                for(int i = 0; i < myKeysList.Count; i++)
                {
                    DataType item = this.listData[myKeysList[i]];
                    // A serial reserved by SerialNumber has no data yet and is passed over.
                    if (item.Data == null)
                    {
                        // Entries without data are skipped, so a serial reserved by SerialNumber
                        // and never filled is never removed here.
                        continue;
                    }
                    // Entries whose first data byte is 48 (0x30, MessageType.One) time out after
                    // 30 seconds. All others time out after 1 minute.
                    if (item.Data[0] == (byte)MessageType.One)
                    {
                        DateTime newTime;
                        DateTime oldTime=DateTime.Now;
                        newTime = oldTime.AddSeconds(-30);
                        // Example: SendTime 12:00:00 and now 12:00:31 give a cutoff of 12:00:01;
                        // SendTime is earlier, so the entry has timed out.
                        if (DateTime.Compare(item.SendTime, newTime) < 0)
                        {
                            SocketClient.MainEvent(MessageType.One, "视频授权码", "<?xml version=\"1.0\" encoding=\"utf-8\"?><body><decree>false</decree><text>Socket模式获取授权码失败，请切换到HTTP模式下进行操作！</text></body>");
                            this.listData.Remove(myKeysList[i]);
                        }
                    }
                    else
                    {
                        DateTime dt = DateTime.Now.AddMinutes(-1);
                        if (DateTime.Compare(item.SendTime, dt) < 0)
                        {
                            // The failure is reported under the entry's own MessageType, unlike
                            // the fixed type used in the branch above.
                            SocketClient.MainEvent(item.MessageType, "-999", "Socket模式服务服务器失败，请切换到HTTP模式下进行操作！");
                            this.listData.Remove(myKeysList[i]);
                        }
                    }
                }
            }
        }
        #endregion

        #region 产生会话值 
        public Int32 SerialNumber()
        {
            lock (locker)
            {
                string chars;
                do
                {
                    // The key is nine decimal digits: "4", the minute and the second as two digits
                    // each, then four random digits. Example: minute 7, second 5 and draws 1,2,3,4
                    // give "407051234". The largest possible value, 459598888, fits in Int32.
                    chars = "4" + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                    Int64 iSeed = DateTime.Now.Ticks;
                    // The seed folds the high and low 32 bits of the tick count into one int.
                    Random ranGen = new Random(unchecked((int)(iSeed & 0xFFFFFFFF) | (int)(iSeed >> 32)));
                    for (int i = 0; i < 4; i++)
                    {
                        // Next(0, 9) excludes its upper bound, so each appended digit is 0 to 8.
                        chars += ranGen.Next(0, 9);
                    }
                }
                while (this.listData.ContainsKey(Convert.ToInt32(chars)));
                {
                    DataType dataType = new DataType();
                    dataType.OnData = false;
                    dataType.SendTime = DateTime.Now;
                    // The reserved entry has Data null and OnData false, which is the state Insert
                    // requires before it fills the slot.
                    this.listData.Add(Convert.ToInt32(chars), dataType);
                    return Convert.ToInt32(chars);
                }
            }
        }
        #endregion
    }
}
