/*
 * Starts the player as a Windows Forms app or hands its command-line arguments to a copy that is
 * already running. When two or more processes named QualeRen exist, it brings each one's main
 * window forward and, if arguments were given, sends them joined by spaces to each window as a
 * DataType message. Otherwise it runs MainFrm, passing the joined arguments when there are any.
 */
using Common;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CYDARA
{
    static class Program
    {
        #region  获取播放器程序的当前路径
        public static string path = AppDomain.CurrentDomain.BaseDirectory;//当前路径
        /// <summary>
        /// 处理字符串
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        static string Getpath(string path)
        {
            int index = path.TrimEnd('\\').LastIndexOf('\\');
            // A path with no backslash, or one only at index 0, comes back unchanged.
            if (index > 0)
            {
                return path.Substring(0, index) + "\\";
            }

            return path;
        }
        #endregion
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();//启动应用程序的第一个窗口之前调用 
            Application.SetCompatibleTextRenderingDefault(false);//使用兼容 GDI+ 的旧式文本呈现器呈现文本 若为true 则必须为 Application.EnableVisualStyles() 启用可视化样式，否则引发异常

            // The form is built before the instance check, so it is created even on the hand-off
            // path, and it is replaced when arguments are present.
            MainFrm frm = new MainFrm();
            Process[] processes = Process.GetProcessesByName("QualeRen");
            // Two or more matches take the hand-off path; one match or none starts a new window in
            // this process.
            if (processes.Length >= 2)//检测是否已经运行过 GetProcessesByName() 得到正在运行程序的数量
            {
                //存在参数 则切换程序
                if (args.Length > 0)
                {
                    Process[] proce = Process.GetProcesses();
                    for (int i = 0; i < proce.Length; i++)
                    {
                        // Every matching process gets the window switch and the arguments, not
                        // just the first one found.
                        if (proce[i].ProcessName == "QualeRen")
                        {
                            winHelper.HandleShow(proce[i].MainWindowHandle);
                            IntPtr intptr = proce[i].MainWindowHandle;
                            #region 通过消息来发送参数列表，应用程序本身要对消息进行处理 传递播放，
                            DataType dataframe;
                            string s = string.Join(" ", args);
                            byte[] sendArr = System.Text.Encoding.Default.GetBytes(s);
                            // The value 100 in dwData tags the message so the receiving window can
                            // tell this argument payload apart.
                            dataframe.dwData = new IntPtr(100);//定义消息类型处理 windows消息的数量得小于65535
                            dataframe.lpData = s;
                            // The byte count comes from Encoding.Default, and the extra one leaves
                            // room for the terminating null.
                            dataframe.cbData = sendArr.Length + 1;
                            //发送消息
                            winHelper.Message(intptr, ref dataframe);
                            #endregion
                        }
                    }
                }
                else//否则切换到已运行的程序
                {
                    Process[] proce = Process.GetProcesses();
                    for (int i = 0; i < proce.Length; i++)
                    {
                        if (proce[i].ProcessName == "QualeRen")
                        {
                            winHelper.HandleShow(proce[i].MainWindowHandle);
                        }

                    }
                }
            }
            else
            {
                if (args.Length > 0)
                {
                    frm = new MainFrm(string.Join(" ", args));//  参数拼接字符串 传入主窗体
                    Application.Run(frm);
                }
                else
                {
                    Application.Run(frm);
                }
            }

        }
    }
}
