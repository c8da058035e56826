/*
 * Wraps one libvlc instance and one media player in a small playback API. The constructor creates
 * both handles with a dummy interface, the given plugin path and a video output option; later
 * methods forward to LibVlcAPI through the player handle. PlayFile parses the media before handing
 * it to the player so its duration can be cached, and then releases its own media reference.
 * Callers see times in seconds while libvlc works in milliseconds, so values are divided or
 * multiplied by 1000 at each boundary.
 */
using System;

namespace Common
{
    public class vlcHelper
    {
        /// <summary>
        /// Both handles are set only by the constructor. Pause and Stop check the player for
        /// IntPtr.Zero; the other methods pass it straight through.
        /// </summary>
        private IntPtr libvlc_instance_;
        private IntPtr libvlc_media_player_;

        /// <summary>
        /// Duration in seconds, set by PlayFile from the parsed media and returned by Duration; it
        /// stays 0 until a file has been parsed.
        /// </summary>
        private double duration_;
        /// <summary>
        /// Caller-supplied label stored by PlayFile; nothing in this class reads it.
        /// </summary>
        public string type;

        public vlcHelper(string pluginPath, string vout)
        {
            // vout is passed as one whole argument, so it must already carry its option prefix.
            string pluginArg = "--plugin-path=" + pluginPath;
            String[] argv =
                        {
                            "-I", "dummy", "--ignore-config",
                            "--no-video-title", pluginArg, vout,
                            "--freetype-font=PMingLiU"
                        };
            libvlc_instance_ = LibVlcAPI.libvlc_new(argv);
            libvlc_media_player_ = LibVlcAPI.libvlc_media_player_new(libvlc_instance_);
        }

        /// <summary>
        /// 设置视频渲染窗口
        /// </summary>
        /// <param name="wndHandle">Win32 窗口句柄;非 Windows 下不设置(libvlc 拿到它时建不起视频输出),视频在 libvlc 自己的窗口里显示</param>
        public void SetRenderWindow(int wndHandle)
        {
            // A zero handle or a Unix platform skips the call, leaving libvlc to open its own
            // window.
            if (libvlc_instance_ != IntPtr.Zero && wndHandle != 0 && Environment.OSVersion.Platform != PlatformID.Unix)
            {
                LibVlcAPI.libvlc_media_player_set_hwnd(libvlc_media_player_, wndHandle);            
            }
        }

        /// <summary>
        /// 播放视频
        /// </summary>
        /// <param name="filePath"></param>
        public void PlayFile(string filePath,string type)
        {
            this.type = type;
            IntPtr m = LibVlcAPI.libvlc_media_new_path(libvlc_instance_, filePath);
            // A null media handle leaves the current media and cached duration unchanged, though
            // type has already been replaced.
            if (m != IntPtr.Zero)
            {
                LibVlcAPI.libvlc_media_parse(m);
                // Parsing must come before this query for the duration to be known. libvlc reports
                // milliseconds, so 125500 becomes 125.5 seconds, and an unknown duration of -1
                // becomes -0.001.
                duration_ = LibVlcAPI.libvlc_media_get_duration(m) / 1000.0;
                LibVlcAPI.libvlc_media_player_set_media(libvlc_media_player_, m);
                LibVlcAPI.libvlc_media_release(m);

               LibVlcAPI.libvlc_media_player_play(libvlc_media_player_);
            }
        }


        public Boolean SubTitleFile(string filePath)
        {
            return LibVlcAPI.libvlc_video_set_subtitle_file(libvlc_media_player_, filePath);
        }
        /// <summary>
        /// 暂停播放
        /// </summary>
        public void Pause()
        {
            if (libvlc_media_player_ != IntPtr.Zero)
            {
                LibVlcAPI.libvlc_media_player_pause(libvlc_media_player_);
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void Stop()
        {
            if (libvlc_media_player_ != IntPtr.Zero)
            {
                LibVlcAPI.libvlc_media_player_stop(libvlc_media_player_);
            }
        }

        /// <summary>
        /// 获取当前播放时间，单位（秒）
        /// </summary>
        /// <returns></returns>
        public double GetPlayTime()
        {           
           return LibVlcAPI.libvlc_media_player_get_time(libvlc_media_player_) / 1000.0;           
        }

        /// <summary>
        /// 获取播放速率
        /// </summary>
        /// <returns></returns>
        public float GetPlayRate()
        {
            return LibVlcAPI.libvlc_media_player_get_rate(libvlc_media_player_);
        }

        /// <summary>
        /// 设置播放速率
        /// </summary>
        /// <param name="f_rate"></param>
        /// <returns></returns>
        public int SetPlayRate(float f_rate)
        {
            return LibVlcAPI.libvlc_media_player_set_rate(libvlc_media_player_, f_rate);
        }
        /// <summary>
        /// 快进快退 0:后退 1：前进
        /// </summary>
        /// <param name="direction"></param>
        public void SeekWard(int direction)
        {
            // Any direction other than 0 or 1 does nothing.
            if (direction == 0)
            {
                SeekBackward();
            }
            else if (direction==1)
            {
                SeekForward();
            }
        }

        /// <summary>
        /// 快进
        /// </summary>
        private void SeekForward()
        {
            // GetTotalTime is in milliseconds, so dividing by 1000 compares seconds with seconds,
            // and a jump past the end keeps the current time. Example: at 118 s of a 120000 ms
            // file, 123 > 120, so playback stays at 118 s.
            double time = this.GetPlayTime() + 5;
            if (time > this.GetTotalTime() / 1000f)
            {
                time = this.GetPlayTime();
            }
            SetPlayTime(time);
        }

        /// <summary>
        /// 快退
        /// </summary>
        private void SeekBackward()
        {
            // Clamped at zero, so a backward seek from 3 s lands at 0.
            double playTime = this.GetPlayTime() - 5;
            if (playTime < 0)
            {
                playTime = 0f;
            }
            SetPlayTime(playTime);
        }

        /// <summary>
        /// 总时长，毫秒
        /// </summary>
        /// <returns></returns>
        public long GetTotalTime()
        {
            return LibVlcAPI.libvlc_media_player_get_length(libvlc_media_player_);
        }

        /// <summary>
        /// 设置播放时间，单位：秒
        /// </summary>
        /// <param name="seekTime"></param>
        public void SetPlayTime(double seekTime)
        {
            // Seconds become milliseconds, with truncation: 12.3456 s is sent as 12345 ms.
            LibVlcAPI.libvlc_media_player_set_time(libvlc_media_player_, (long)(seekTime * 1000));
        }

        /// <summary>
        /// 获取音量
        /// </summary>
        /// <returns></returns>
        public int GetVolume()
        {
            return LibVlcAPI.libvlc_audio_get_volume(libvlc_media_player_);
        }

        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="volume"></param>
        public void SetVolume(int volume)
        {
            LibVlcAPI.libvlc_audio_set_volume(libvlc_media_player_, volume);
        }

        /// <summary>
        /// 全屏播放
        /// </summary>
        /// <param name="fullScreen"></param>
        public void SetFullScreen(Boolean fullScreen)
        {
            // Maps the Boolean to the 1 or 0 integer the binding expects.
            LibVlcAPI.libvlc_set_fullscreen(libvlc_media_player_, fullScreen ? 1 : 0);            
        }

        /// <summary>
        /// 版本
        /// </summary>
        /// <returns></returns>
        public string Version()
        {
            return LibVlcAPI.libvlc_get_version();
        }

        /// <summary>
        /// 播放状态
        /// </summary>
        /// <returns></returns>
        public int State()
        {
            return LibVlcAPI.libvlc_media_player_get_state(libvlc_media_player_);
        }

        /// <summary>
        /// Reads the X Window drawable set for the player, the X11 counterpart of the handle given
        /// in SetRenderWindow.
        /// </summary>
        public int xwindow()
        {
            return LibVlcAPI.libvlc_media_player_get_xwindow(libvlc_media_player_);
        }

        /// <summary>
        /// Sets the X Window drawable for video output; unlike SetRenderWindow, this applies no
        /// platform or zero check.
        /// </summary>
        public void xwindow(uint drawable)
        {
            LibVlcAPI.libvlc_media_player_set_xwindow(libvlc_media_player_, drawable);
        }

        /// <summary>
        /// Returns the value cached by the last PlayFile that produced media, not a live query;
        /// GetTotalTime asks the player and uses milliseconds.
        /// </summary>
        public double Duration()
        {
            return duration_;
        }

    }
}
