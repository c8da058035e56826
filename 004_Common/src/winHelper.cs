using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 窗口操作 (user32)
    /// </summary>
    public class winHelper
    {
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MOVE = 0xF010;
        const int HTCAPTION = 0x0002;
        const int WM_COPYDATA = 0x004A;
        const int SW_RESTORE = 9;
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x00080000;
        const int WS_MINIMIZEBOX = 0x00020000;

        [DllImport("user32.dll")]
        static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref DataType lParam);

        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// 拖动无边框窗体，拖动结束后返回
        /// </summary>
        public static void MoveFrm(IntPtr handle)
        {
            ReleaseCapture();
            SendMessage(handle, WM_SYSCOMMAND, new IntPtr(SC_MOVE + HTCAPTION), IntPtr.Zero);
        }

        /// <summary>
        /// 将已运行程序的窗体显示到前台
        /// </summary>
        public static void HandleShow(IntPtr handle)
        {
            ShowWindowAsync(handle, SW_RESTORE);
            SetForegroundWindow(handle);
        }

        /// <summary>
        /// 向窗体发送 WM_COPYDATA 消息
        /// </summary>
        public static void Message(IntPtr handle, ref DataType data)
        {
            SendMessage(handle, WM_COPYDATA, IntPtr.Zero, ref data);
        }

        /// <summary>
        /// 无边框窗体可在任务栏最小化
        /// </summary>
        public static void SetWindowLong(Form form, IntPtr handle)
        {
            SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) | WS_SYSMENU | WS_MINIMIZEBOX);
        }
    }
}
