using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace AppControls
{
    /// <summary>
    /// An image the user fills from a file: GetImage (or a double click) asks for the file, keeps its
    /// bytes in ImageByte, shows it and raises ExtendedImageChanged.
    /// </summary>
    public class MyExtendedImage : Image
    {
        public event EventHandler ExtendedImageChanged;

        /// <summary>The bytes of the image file chosen.</summary>
        public byte[] ImageByte { get; private set; }

        /// <summary>The image shown.</summary>
        public ImageSource ImageSource
        {
            get { return Source; }
            set { Source = value; }
        }

        /// <summary>Asks for an image file and shows it; false when none was chosen.</summary>
        public bool GetImage()
        {
            var dialog = new OpenFileDialog { Filter = "Image files|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff|All files|*.*" };
            if (dialog.ShowDialog() != true)
                return false;
            ImageByte = File.ReadAllBytes(dialog.FileName);
            var bitmap = new BitmapImage();
            using (var stream = new MemoryStream(ImageByte))
            {
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
            }
            Source = bitmap;
            ExtendedImageChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (e.ClickCount == 2 && IsEnabled)
                GetImage();
        }
    }
}
