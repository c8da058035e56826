using System.Drawing;

namespace UserControlEx
{
    /// <summary>
    /// 控件用的图片。Each one is the PNG of the same name under Resources\, embedded in the
    /// assembly; the ones there now are blank 1x1 placeholders. Every read gives a new Bitmap.
    /// </summary>
    internal class Resource
    {
        private static Bitmap Get(string name)
        {
            // The stream is left open: GDI+ reads the image from it for the Bitmap's lifetime.
            return new Bitmap(typeof(Resource).Assembly.GetManifestResourceStream("UserControlEx.Resources." + name + ".png"));
        }
        internal static Bitmap title_left => Get("title_left");
        internal static Bitmap title_center => Get("title_center");
        internal static Bitmap title_right => Get("title_right");
        internal static Bitmap bottom_left => Get("bottom_left");
        internal static Bitmap bottom_right => Get("bottom_right");
        internal static Bitmap left => Get("left");
        internal static Bitmap right => Get("right");
        internal static Bitmap bottom => Get("bottom");
        internal static Bitmap user_bar_ => Get("user_bar_");
        internal static Bitmap Label_1 => Get("Label_1");
        internal static Bitmap Label_2 => Get("Label_2");
        internal static Bitmap Label_3 => Get("Label_3");
        internal static Bitmap Label_4 => Get("Label_4");
        internal static Bitmap Label_5 => Get("Label_5");
        internal static Bitmap Label_6 => Get("Label_6");
        internal static Bitmap list_1 => Get("list_1");
        internal static Bitmap list_2 => Get("list_2");
        internal static Bitmap list_3 => Get("list_3");
        internal static Bitmap list_4 => Get("list_4");
        internal static Bitmap list_5 => Get("list_5");
        internal static Bitmap list_6 => Get("list_6");
        internal static Bitmap BeingPlayed => Get("BeingPlayed");
    }
}
