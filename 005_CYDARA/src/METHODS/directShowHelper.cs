using System;

using System.Windows.Forms;
using QuartzTypeLib;

namespace CYDARA.METHODS
{
    public class directShowHelper
    {
        private enum MediaStatus
        {
            None,
            Stopped,
            Paused,
            Running
        }

        // Define user messages
        private const int WM_APP = 0x8000;				// WM_APP message code. From winuser.h
        /// <summary>
        /// The host form must handle this message code to react to graph events such as
        /// EC_COMPLETE.
        /// </summary>
        private const int WM_GRAPHNOTIFY = WM_APP + 1;	// GraphEdit message code
        // Event code, used to determine whether the media has finished
        private const int EC_COMPLETE = 0x01;
        // Define window styles
        private const int WS_CHILD = 0x40000000;
        private const int WS_CLIPCHILDREN = 0x02000000;
        private nint libdirectShow_media_player_;
        private double duration_;
        public string type;
        // FilgraphManager interface
        private FilgraphManager m_objFilterGraph = null;
        // Basic audio IBasicAudio interface
        private IBasicAudio m_objBasicAudio = null;
        // Video window IVideoWindow interface
        private IVideoWindow m_objVideoWindow = null;
        // Event handling interface
		private IMediaEvent m_objMediaEvent = null;
		// Event notification interface
		private IMediaEventEx m_objMediaEventEx = null;

        //Positioning
        private IMediaPosition m_objMediaPosition = null;

        // Media control interface
        private IMediaControl m_objMediaControl = null;

        // Current playback status
        private MediaStatus m_CurrentStatus = MediaStatus.None;
		
		public directShowHelper(string pluginPath, Panel vout)
        {
            m_objFilterGraph = new FilgraphManagerClass();

            // Builds a graph from a still image so the audio and control interfaces exist before
            // PlayFile; the state stays None, so Stop does nothing yet.
            m_objFilterGraph.RenderFile(Program.path + "image\\Full_3.bmp");

            // Get the IBasicAudio interface
            m_objBasicAudio = m_objFilterGraph as IBasicAudio;
            // Get the IMediaControl interface
            m_objMediaControl = m_objFilterGraph;

            // Audio-only media exposes no usable video window, so a failure leaves
            // m_objVideoWindow null, and the other members check for that.
            try
            {
                // Get the IVideoWindow interface
                m_objVideoWindow = m_objFilterGraph as IVideoWindow;

                // Set the rendering window to the Panel we created
                m_objVideoWindow.Owner = vout.Handle.ToInt32();
                // Set the rendering window style
                m_objVideoWindow.WindowStyle = (WS_CHILD | WS_CLIPCHILDREN);
                // Set the size and position of the window
                m_objVideoWindow.SetWindowPosition(vout.ClientRectangle.Left, vout.ClientRectangle.Top, vout.ClientRectangle.Width, vout.ClientRectangle.Height);
            }
            catch (Exception)
            {
                m_objVideoWindow = null;
            }
        }
        /// <summary>
        /// 设置全屏播放
        /// </summary>
        public void SetRenderWindow(Panel vout)
        {
            // m_objVideoWindow must be non-null, so call this only after playing a file with
            // video, for example to refit the picture when the panel is resized.
            m_objVideoWindow.SetWindowPosition(vout.ClientRectangle.Left, vout.ClientRectangle.Top, vout.ClientRectangle.Width, vout.ClientRectangle.Height);
        }
        private static string getPath(string path)
        {
            //erase trailing "\\" 
            string c = path.TrimEnd('\\');

            int rst = c.LastIndexOf('\\');

            // With no backslash, or only one at index 0, the path comes back unchanged.
            if (rst > 0)
            {
                // The index comes from the trimmed copy but the substring is cut from the original
                // path, so "C:\app\bin\" becomes "C:\app\", the parent folder with a trailing
                // backslash.
                return path.Substring(0, rst) + "\\";
            }
            else return path;
        }
        /// <summary>
        /// 使用directshow播放文件
        /// </summary>
        /// <param filepath="path">file path</param>
        public void PlayFile(string filePath,Panel vout)
        {
            // A graph still playing is stopped and released first (Stop runs CleanUp), so its
            // notify window and video owner are cleared.
            Stop();
            m_objFilterGraph = new FilgraphManagerClass();

            m_objFilterGraph.RenderFile(filePath);

            // Get the IBasicAudio interface
            m_objBasicAudio = m_objFilterGraph as IBasicAudio;
            try
            {
                // Get the IVideoWindow interface
                m_objVideoWindow = m_objFilterGraph as IVideoWindow;

                // Set the rendering window to the Panel we created
                m_objVideoWindow.Owner = vout.Handle.ToInt32();
                // Set the rendering window style
                m_objVideoWindow.WindowStyle = (WS_CHILD | WS_CLIPCHILDREN);
                // Set the size and position of the window
                m_objVideoWindow.SetWindowPosition(vout.ClientRectangle.Left, vout.ClientRectangle.Top, vout.ClientRectangle.Width, vout.ClientRectangle.Height);
              
            }
            catch (Exception)
            {
                // A null window means SetRenderWindow will throw until a file with video is
                // loaded.
                m_objVideoWindow = null;
            }

            // Get the IMediaEvent interface
            m_objMediaEvent = m_objFilterGraph as IMediaEvent;
            m_objMediaEventEx = m_objFilterGraph as IMediaEventEx;
            // Graph events are posted to the panel as WM_GRAPHNOTIFY; CleanUp clears this target
            // before the window handle is released.
            m_objMediaEventEx.SetNotifyWindow(vout.Handle.ToInt32(), WM_GRAPHNOTIFY, 0);
            // Get the IMediaControl interface
            m_objMediaControl = m_objFilterGraph;
            m_objMediaPosition = m_objFilterGraph as IMediaPosition;

            int db_Voice =DBUtil.SysXml.AudioSize(getPath( AppDomain.CurrentDomain.BaseDirectory) + "data\\config.db");
            // Maps the stored level onto the DirectShow range of -5000..0 in steps of 50, so a
            // stored 100 gives full volume (0) and 0 gives -5000. Values above 100 produce a
            // positive number and values below 0 drop under -5000.
            m_objBasicAudio.Volume = -5000 + (db_Voice) * 50;
            m_objMediaControl.Run();
            m_CurrentStatus = MediaStatus.Running;
        }
        /// <summary>
        /// 显示字幕文件
        /// </summary>
        /// <param str_srt_file ="path">file path</param>
		public bool SubTitleFile(string filePath)
        {
            return false;
        }
        /// <summary>
        /// 暂停播放
        /// </summary>
        public void Pause()
        {
            // Toggles the state: a running graph is paused and a paused graph is resumed. In the
            // None state nothing plays, and after Stop the interfaces are null, so nothing is done.
            if (m_CurrentStatus == MediaStatus.None)
            {
                return;
            }
            if (m_CurrentStatus != MediaStatus.Paused)
            {
                m_objMediaControl.Pause();
                m_CurrentStatus = MediaStatus.Paused;
            }
            else
            {
                m_objMediaControl.Run();
                m_CurrentStatus = MediaStatus.Running;
            }
        }
        /// <summary>
        /// 停止播放
        /// </summary>
        public void Stop()
        {
            // In the None state nothing runs, so the interfaces are not touched; after CleanUp
            // they are null and calling them would throw.
            if (m_CurrentStatus != MediaStatus.None)
            {
                m_objMediaControl.Stop();
                // A second stop, after Stop, before the position is rewound to 0.
                m_objMediaControl.StopWhenReady();
                m_objMediaPosition.CurrentPosition = 0;
                m_CurrentStatus = MediaStatus.None;
                // This runs last because it nulls the control and position interfaces that the
                // lines above still use.
                CleanUp();
            }
            else
            {
                m_CurrentStatus = MediaStatus.None;
            }
        }
        /// <summary>
        /// 获取当前播放时间
        /// </summary>
        public double GetPlayTime()
        {
            // Before PlayFile and after Stop there is no position interface and no time.
            if (m_objMediaPosition == null)
            {
                return 0;
            }
            return m_objMediaPosition.CurrentPosition;
        }
        /// <summary>
        /// 设置当前播放时间
        /// </summary>
        public void SetPlayTime(double seekTime)
        {
            m_objMediaPosition.CurrentPosition = seekTime;
        }
        /// <summary>
        /// 获取音量
        /// </summary>
        /// <returns></returns>
        public int GetVolume()
        {
            return m_objBasicAudio.Volume;
        }
        /// <summary>
        /// 设置音量
        /// </summary>
        public void SetVolume(int volume)
        {
            try
            {
                // Uses the same mapping as PlayFile, so the setting stored in config.db and this
                // parameter share one scale: 40 gives -5000 + 2000 = -3000. A failure from the
                // audio interface is swallowed and the volume stays unchanged.
                m_objBasicAudio.Volume = (-5000)+(volume)*50;
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// 设置全屏
        /// </summary>
        public void SetFullScreen(bool istrue)
        {
        }
        /// <summary>
        /// 获取播放器版本
        /// </summary>
        public string Version()
        {
            return "1.0";
        }
        /// <summary>
        /// 获取播放器状态
        /// </summary>
        public int State()
        {
            // Numbers follow the MediaStatus order: None 0, Stopped 1, Paused 2, Running 3. Stop
            // returns the state to 0, not 1.
            return (int)m_CurrentStatus;
        }

        public int xwindow()
        {
            return 0;
        }

        public void xwindow(uint drawable)
        {

        }
        /// <summary>
        /// 获取播放器的持续时间
        /// </summary>
        /// <returns></returns>
        public double Duration()
        {
            if (this.m_objMediaPosition == null)
            {
                return 0;
            }
            return this.m_objMediaPosition.Duration;
        }
        /// <summary>
        /// 释放缓存
        /// </summary>
        private void CleanUp()
        {
            if (m_objMediaControl != null)
			{
				m_objMediaControl.Stop();
			}
			if (m_objMediaEventEx != null)
			{
				m_objMediaEventEx.SetNotifyWindow(0, 0, 0);
			}
			if (m_objVideoWindow != null)
			{
				// Hide the video and detach it from the panel before the references are dropped,
				// so no child window stays on a panel that may be disposed.
				m_objVideoWindow.Visible = 0;
				m_objVideoWindow.Owner = 0;
			}

			if (m_objMediaControl != null)
				m_objMediaControl = null;
			if (m_objMediaPosition != null)
				m_objMediaPosition = null;
			if (m_objMediaEventEx != null)
				m_objMediaEventEx = null;
			if (m_objMediaEvent != null)
				m_objMediaEvent = null;
			if (m_objVideoWindow != null)
				m_objVideoWindow = null;
			if (m_objBasicAudio != null)
				m_objBasicAudio = null;
			if (m_objFilterGraph != null)
				m_objFilterGraph = null;

        }
    }
}
