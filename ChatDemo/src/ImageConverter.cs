/*
 * Converts encoded image bytes from a bound property into a BitmapImage for WPF display, and
 * converts a bitmap back into raw premultiplied BGRA pixel bytes through ToByteArray.
 */
using System;
using System.Windows.Data;
using System.IO;
using System.Windows.Media.Imaging;

namespace ChatDemo
{
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage img = new BitmapImage();
            try
            {

                // If the value is null, or is anything other than a byte[] (data is then null and
                // Length throws), the result is an empty, uninitialized BitmapImage rather than an
                // exception.
                if (value != null)
                {
                    byte[] data = value as byte[];
                    using (MemoryStream ms = new MemoryStream(data, 0, data.Length))
                    {
                        img.BeginInit();
                        // OnLoad decodes the whole image during EndInit, so the bitmap stays
                        // usable after the using block disposes the MemoryStream.
                        img.CacheOption = BitmapCacheOption.OnLoad;
                        img.StreamSource = ms;
                        img.EndInit();
                    }
                }

                return img;
            }
            catch (Exception)
            {
                return img;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-null value of any type other than BitmapImage throws InvalidCastException
            // here.
            var img = (BitmapImage)value;
            if (img != null)
            {
                var bmp = new System.Windows.Media.Imaging.WriteableBitmap(img);
                return ToByteArray(bmp);
            }
            else
                return null;
        }


        public static byte[] ToByteArray(WriteableBitmap bmp)
        {
            int[] p = new int[bmp.PixelWidth * bmp.PixelHeight];
            // Pbgra32 uses four bytes per pixel, so the stride is PixelWidth*4; a 24x24 image
            // fills 576 ints, which BlockCopy turns into 2304 bytes.
            new FormatConvertedBitmap(bmp, System.Windows.Media.PixelFormats.Pbgra32, null, 0).CopyPixels(p, bmp.PixelWidth * 4, 0);
            int len = p.Length * 4;
            byte[] result = new byte[len];
            Buffer.BlockCopy(p, 0, result, 0, len);
            return result;
        }
    }
}
