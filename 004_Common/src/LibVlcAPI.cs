using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Common
{
    /// <summary>
    /// libvlc 的导入函数，供 vlcHelper 调用
    /// </summary>
    public class LibVlcAPI
    {
        const string Dll = "libvlc";

        [DllImport(Dll, EntryPoint = "libvlc_new", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        static extern IntPtr libvlc_new(int argc, IntPtr[] argv);

        public static IntPtr libvlc_new(string[] arguments)
        {
            IntPtr[] argv = new IntPtr[arguments.Length];
            for (int i = 0; i < arguments.Length; i++)
            {
                argv[i] = StringToUtf8(arguments[i]);
            }
            try
            {
                return libvlc_new(argv.Length, argv);
            }
            finally
            {
                foreach (IntPtr p in argv)
                {
                    Marshal.FreeHGlobal(p);
                }
            }
        }

        [DllImport(Dll, EntryPoint = "libvlc_media_new_path", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        static extern IntPtr libvlc_media_new_path(IntPtr libvlc_instance, IntPtr path);

        public static IntPtr libvlc_media_new_path(IntPtr libvlc_instance, string path)
        {
            IntPtr p = StringToUtf8(path);
            try
            {
                return libvlc_media_new_path(libvlc_instance, p);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_parse(IntPtr libvlc_media);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern long libvlc_media_get_duration(IntPtr libvlc_media);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_release(IntPtr libvlc_media);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern IntPtr libvlc_media_player_new(IntPtr libvlc_instance);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_player_set_media(IntPtr libvlc_media_player, IntPtr libvlc_media);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_player_set_hwnd(IntPtr libvlc_media_player, Int32 drawable);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int libvlc_media_player_get_xwindow(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_player_set_xwindow(IntPtr libvlc_media_player, uint drawable);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int libvlc_media_player_play(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_player_pause(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_player_stop(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern long libvlc_media_player_get_length(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern long libvlc_media_player_get_time(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_media_player_set_time(IntPtr libvlc_media_player, long time);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern float libvlc_media_player_get_rate(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int libvlc_media_player_set_rate(IntPtr libvlc_media_player, float rate);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int libvlc_media_player_get_state(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int libvlc_audio_get_volume(IntPtr libvlc_media_player);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int libvlc_audio_set_volume(IntPtr libvlc_media_player, int volume);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void libvlc_set_fullscreen(IntPtr libvlc_media_player, int isFullScreen);

        [DllImport(Dll, EntryPoint = "libvlc_video_set_subtitle_file", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        static extern int libvlc_video_set_subtitle_file(IntPtr libvlc_media_player, IntPtr path);

        public static bool libvlc_video_set_subtitle_file(IntPtr libvlc_media_player, string path)
        {
            IntPtr p = StringToUtf8(path);
            try
            {
                return libvlc_video_set_subtitle_file(libvlc_media_player, p) != 0;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        [DllImport(Dll, EntryPoint = "libvlc_get_version", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        static extern IntPtr libvlc_get_version_ptr();

        public static string libvlc_get_version()
        {
            return Marshal.PtrToStringAnsi(libvlc_get_version_ptr());
        }

        // libvlc 的字符串参数为 UTF-8
        static IntPtr StringToUtf8(string str)
        {
            byte[] bytes = Encoding.UTF8.GetBytes((str ?? "") + "\0");
            IntPtr p = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, p, bytes.Length);
            return p;
        }
    }
}
