using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace UserControlEx
{
    public class UserOpacityPic : PictureBox
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The cast requires a Bitmap. Sizing to the image makes region coordinates map onto pixels
        /// one to one.
        /// </summary>
        public UserOpacityPic(Image image)
        {
            InitializeComponent();

            this.Size = new Size(image.Width, image.Height);
            this.Image = image;

            this.Region = new Region(CalculateGraphicsPath((Bitmap)image));
        }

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

        #region Methods
        private GraphicsPath CalculateGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath regionPath = new GraphicsPath();
            // The top-left pixel sets the cut-away colour; every exact match anywhere in the image
            // is removed, with no tolerance.
            Color transparencyColor = bitmap.GetPixel(0, 0);

            int X_Save = 0; // to memorize first pixel of the selected zone
            int X,Y;

            for (Y = 0; Y < bitmap.Height; Y++)
            {
                X_Save = 0;

                // scan the image for opaque pixels
                for (X = 0; X < bitmap.Width; X++)
                {
                    if (bitmap.GetPixel(X, Y) != transparencyColor)
                    {
                        // From this pixel, update X_Save to the real first opaque pixel
                        X_Save = X; 

                        // find the range of opaque pixels
                        int runEnd = X_Save;
                        for (; runEnd < bitmap.Width; runEnd++)
                        {
                            if (bitmap.GetPixel(runEnd, Y) == transparencyColor)
                                break;
                        }

                        // One 1-pixel-high rectangle per run: for a row B O O B O (B background)
                        // this adds (1,Y,2,1) and (4,Y,1,1).
                        regionPath.AddRectangle(new Rectangle(X_Save, Y, runEnd - X_Save, 1));

                        // Have the main loop start next time at the pixel that is known to be transparent
                        X = runEnd;
                    }
                }
            }
            return regionPath;
        }
        #endregion
    }
}
