/*
 * Scales images held as byte arrays so they fit inside a given width and height while keeping
 * their aspect ratio, and returns the result encoded as GIF. getResizeImageInBytes decodes the
 * input, resizes it with getResizeImage and encodes it with imageToByteArray, disposing both
 * images afterwards.
 */
using System.Linq;
using System.Drawing;

namespace BLL
{
    public class ImageEditor
    {
        public ImageEditor()
        { 
        
        }

        public static byte[] getResizeImageInBytes(byte[] oImage, int Width, int Height)
        {
            
            using (Image oOriginalImg = byteArrayToImage(oImage))
            using (Image ReSizeImg = getResizeImage(oOriginalImg, Width, Height))
            {
                return imageToByteArray(ReSizeImg);
            }
        }

        /// <summary>
        /// Resizing image function member
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="newWidth"></param>
        /// <param name="newHeight"></param>
        /// <returns></returns>
        public static Image getResizeImage(Image imgToResize, int newWidth, int newHeight)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            // Both ratios are computed and the smaller one is used below, so the whole image fits
            // the box; 800x600 into 200x200 gives 0.25 and 0.333, so 0.25 and 200x150.
            nPercentW = ((float)newWidth / (float)sourceWidth);
            nPercentH = ((float)newHeight / (float)sourceHeight);

            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            // The int casts truncate, and a box larger than the source scales the image up; a side
            // that truncates to 0 makes the Bitmap constructor throw.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);


            Bitmap bitmap = new Bitmap(destWidth, destHeight);
            Graphics oGraphic = Graphics.FromImage(bitmap);
            oGraphic.InterpolationMode =
                System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            oGraphic.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            oGraphic.Dispose();
            return bitmap;
        }

        static public Image byteArrayToImage(byte[] byteArrayIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn);
            // The stream is left open because GDI+ needs it for as long as the returned Image is
            // in use.
            return Image.FromStream(ms);
        }

        static public byte[] imageToByteArray(Image imageIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The output is always GIF, whatever format the input had.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
    }
}
