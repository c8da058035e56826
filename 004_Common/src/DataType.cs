using System;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// WM_COPYDATA 消息的数据结构 (COPYDATASTRUCT)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DataType
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
