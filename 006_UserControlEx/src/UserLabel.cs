/*
 * UserLabel is a PictureBox that shows a string as a rendered bitmap and clips its own window
 * region to the drawn text pixels, so only the glyphs remain visible. OnText renders the string
 * with CreateImages, resizes the control to that bitmap, and swaps in the new image. It then turns
 * the bitmap into a path with CalculateGraphicsPath and swaps in a region built from it. The path
 * step treats the colour of pixel (0,0) as background; CreateImages clears the whole bitmap to
 * black, so glyph pixels drawn in yellow differ from it.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace UserControlEx
{
    public class UserLabel : PictureBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public UserLabel()
        {
            InitializeComponent();
        }

        public void OnText(string Text)
        {
            // An empty type is passed, so the width comes out at 13 pixels per character.
            Image image = CreateImages(Text, "");
            this.Size = new System.Drawing.Size(image.Width, image.Height);
            // The label owns the image and region of the text before, so they are disposed once
            // replaced.
            Image oldImage = this.Image;
            this.Image = image;
            if (oldImage != null) { oldImage.Dispose(); }
            // The cast holds because CreateImages builds and returns a Bitmap.
            Bitmap bitmap = (Bitmap)image;
            GraphicsPath path = CalculateGraphicsPath(bitmap);
            Region region = new Region(path);
            path.Dispose();
            Region oldRegion = this.Region;
            this.Region = region;
            if (oldRegion != null) { oldRegion.Dispose(); }
        }

        #region  //创建图片
        /// <summary>
        /// Draws each character of text in yellow onto a black bitmap 22 pixels high and returns
        /// it; the caller owns the bitmap and must dispose it.
        /// </summary>
        private Bitmap CreateImages(string text, string type)
        {
            int distance = 0;
            if (type == "ch")
            {
                distance = 5;
            }
            // Width is 13 pixels per character (18 with type "ch"), e.g. 4 characters give 52
            // pixels; an empty string gets width 1, as the Bitmap constructor rejects 0.
            int image_width = System.Math.Max(1, text.Length * (13 + distance));
            int image_height = 22;
            Bitmap image = new Bitmap(image_width, image_height);               //创建图片背景  

            Graphics graphic = Graphics.FromImage(image);                          //创建Graphics对象  
            Color backColor = Color.FromArgb(0, 0, 0);//指定背景颜色
            graphic.Clear(backColor);

            string[] fonts = { "Verdana", "Microsoft Sans Serif", "Comic Sans MS", "Arial", "宋体" };

            for (int i = 0; i < text.Length; i++)
            {
                // The index is fixed, so every character uses the last entry of fonts at size 10
                // and the same colour.
                int fontIndex = 4;
                Color textColor = Color.FromArgb(254, 254, 0);
                Font f = new Font(fonts[fontIndex], 10, FontStyle.Regular);
                Brush b = new SolidBrush(textColor);
                int y = 4;
                // Characters are placed 7 pixels apart, while the width allows 13 per character.
                // For example, 4 characters start at x = 0, 7, 14 and 21 in a 52-pixel-wide
                // bitmap, and the remaining width stays background.
                int x = 7 * i;
                string character = text.Substring(i, 1);
                graphic.DrawString(character, f, b, x, y);
                f.Dispose();
                b.Dispose();
            }

            using (Pen pen = new Pen(Color.Black, 0F))
                graphic.DrawRectangle(pen, -1, -1, image.Width + 1, image.Height + 1);
            graphic.Dispose();


            return image;

        }

        /// <summary>
        /// Builds a path from the bitmap one row at a time, adding a 1-pixel-high rectangle for
        /// each horizontal run of pixels that differ from the corner colour. For example, if pixels
        /// 3 to 5 of row i are coloured, it adds Rectangle(3, i, 3, 1).
        /// </summary>
        private GraphicsPath CalculateGraphicsPath(Bitmap bitmap)
        {
            //【1】===============把有色像素转换为路径===================
            //-----------【①】声明一个图形路径对象-------------
            GraphicsPath graphicsPath = new GraphicsPath();
            //---------【②】以位图左上角坐标为参照点------------
            //获取点(0,0)的颜色，用来与别的颜色区分开
            Color color = bitmap.GetPixel(0, 0);
            //开始进行像素压缩处理
            Rectangle rect;
            int leftX = 0;
            for (int i = 0; i < bitmap.Height; i++)
            {
                //【2】===============进行位图像素压缩处理===================
                leftX = 0;

                for (int j = 0; j < bitmap.Width; j++)
                {
                    //不相等就是有颜色就会赋值,矩阵是为了把颜色串联起来
                    if (bitmap.GetPixel(j, i) != color)
                    {
                        //将有色点的开始指针替换到行头
                        leftX = j;
                        //begin为起点开始向右查找下一个背景色点
                        int begin = j;
                        //【3】===============定位一行有色的终点===================
                        while (begin < bitmap.Width)
                        {
                            if (bitmap.GetPixel(begin, i) == color)
                                break;
                            begin++;
                        }
                        //【4】=========把一行有色像素压缩成一个矩形壮的图形对象========
                        //创建矩形，并添加到图形路径对象中
                        rect = new Rectangle(leftX, i, begin - leftX, 1);
                        graphicsPath.AddRectangle(rect);
                        // The pixel at begin is background or past the edge, so after the loop's
                        // j++ the scan resumes just beyond it.
                        j = begin;
                    }
                }
            }
            return graphicsPath;
        }
        #endregion


    }
}
