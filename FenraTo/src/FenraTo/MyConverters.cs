/*
 * WPF value converters for grid and form bindings that choose brushes from record codes, amounts
 * and the DevExpress application theme, plus one that turns byte arrays into bitmaps. Most take a
 * string parameter naming the target, "BackGr" for a background or "ForGr"/"ForeWhite" for a
 * foreground, and return the bound value unchanged for any other parameter. In the status-code
 * converters, the dark theme gives black text to highlighted rows and white text to the rest,
 * while other themes mostly give black text. The classes deriving from MarkupExtension return
 * themselves from ProvideValue, so XAML can use them inline without a resource. Brushes are
 * created anew on each Convert call, and only ByteToImageConverter converts back.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.IO;
using ChatModel;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using System.Windows;

namespace FenraTo
{
    /// <summary>
    /// Colours rows by two status codes: "PO" gets an opaque pure green background and "CO" yellow.
    /// The value goes through Convert.ToString, so null becomes an empty string and matches neither
    /// code.
    /// </summary>
    public class StringToColorConverNotional : MarkupExtension, IValueConverter
    {
        // ReSharper disable once RedundantOverridenMember
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var myGreen = new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)); //background Record Green Color
            var myYell = new SolidColorBrush(Colors.Yellow); //background Record Yellow Color
            var myWhite = new SolidColorBrush(Colors.White); //Foreground Record White Color
            var myBlack = new SolidColorBrush(Colors.Black); //Foreground Record Black Color
            if (System.Convert.ToString(value) == "PO" && parameter != null && parameter.ToString() == "BackGr")
            {
                return myGreen;
            }
            else if (System.Convert.ToString(value) == "CO" && parameter != null && parameter.ToString() == "BackGr")
            {
                return myYell;
            }
            else if (parameter != null && parameter.ToString() == "ForGr")
            {
                // The theme is compared by its display name with a space. In any other theme every
                // value gets black text, "PO" and "CO" included.
                if (ThemeManager.ApplicationThemeName.ToString() == "Metropolis Dark")
                {                                        
                    if (System.Convert.ToString(value) == "CO" || System.Convert.ToString(value) == "PO")
                    {
                        return myBlack;
                    }
                    return myWhite;
                }
                else
                {                    
                    return myBlack;
                }
            }
            else
            {
                // Reached for any parameter other than "BackGr" or "ForGr", and for a "BackGr"
                // request with an unlisted code; both return the input value itself rather than a
                // brush.
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same decision tree as StringToColorConverNotional, but with codes "EX", which gets
    /// semi-transparent purple at alpha 120 of 255, and "AS", which gets orange.
    /// </summary>
    public class StringToColorConvertTxn : MarkupExtension, IValueConverter
    {
        // ReSharper disable once RedundantOverridenMember
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var purple = new SolidColorBrush(Color.FromArgb(120, 255, 128, 255)); //background Record Purple Color
            var myYell = new SolidColorBrush(Colors.Orange); //background Record Orange Color
            var myWhite = new SolidColorBrush(Colors.White); //Foreground Record White Color
            var myBlack = new SolidColorBrush(Colors.Black); //Foreground Record Black Color
            if (System.Convert.ToString(value) == "EX" && parameter != null && parameter.ToString() == "BackGr")
            {
                return purple;
            }
            else if (System.Convert.ToString(value) == "AS" && parameter != null && parameter.ToString() == "BackGr")
            {
                return myYell;
            }
            else if (parameter != null && parameter.ToString() == "ForGr")
            {
                if (ThemeManager.ApplicationThemeName.ToString() == "Metropolis Dark")
                {                                      
                    if (System.Convert.ToString(value) == "EX" || System.Convert.ToString(value) == "AS")
                    {
                        return myBlack;
                    }
                    return myWhite;
                }
                else
                {                                       
                    return myBlack;
                }
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Not a MarkupExtension, so it has to be declared as a resource before use. It expects a value
    /// shaped as "number|code", e.g. "0|PY123": the first part parses to 0 and the code starts with
    /// "PY", so "BackGr" gives green.
    /// </summary>
    public class BankRecoToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var myGreen = new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)); //background Receipt and Payment Green
            var myWhite = new SolidColorBrush(Colors.White); //Foreground Dark
            var myBlack = new SolidColorBrush(Colors.Black); //Foreground Light
            // A value without "|", a non-numeric first part or a second part shorter than two
            // characters throws for "BackGr", and for "ForGr" in the dark theme; the parameter is
            // checked first.
            string[] vDetails = System.Convert.ToString(value).Split('|');
            // With "5|PY1" the first part is 5, not 0, so this test fails and the call moves on to
            // the "ForGr" test, then returns the value.
            if (parameter != null && parameter.ToString() == "BackGr" && System.Convert.ToInt32(vDetails[0]) == 0 && (System.Convert.ToString(vDetails[1]).Substring(0,2) == "PY" || System.Convert.ToString(vDetails[1]).Substring(0, 2) == "RE"))
            {
                return myGreen;
            }
            else if (parameter != null && parameter.ToString() == "ForGr")
            {
                if (ThemeManager.ApplicationThemeName.ToString() == "Metropolis Dark")
                {
                    if (System.Convert.ToInt32(vDetails[0]) == 0 && (System.Convert.ToString(vDetails[1]).Substring(0, 2) == "PY" || System.Convert.ToString(vDetails[1]).Substring(0, 2) == "RE"))
                    {
                        return myBlack;
                    }
                    return myWhite;
                }
            }
            else
            {
                return value;
            }
            // Reached only for "ForGr" outside the dark theme, which returns the raw value rather
            // than a black brush.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Colours amount cells by the parameter: "DrAmt" selects blue for non-zero amounts and any
    /// other parameter selects red, e.g. "CrAmt" with 250.0 gives red. It expects a non-null
    /// parameter and a value boxed as double; (double)value is an unboxing cast, so a boxed int or
    /// decimal throws InvalidCastException.
    /// </summary>
    public class FinancialZoomNetConverter : MarkupExtension, IValueConverter
    {
        // ReSharper disable once RedundantOverridenMember
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Reassigned at the start of every Convert call before it is read. The field is shared by
        /// every binding that uses the same instance.
        /// </summary>
        private SolidColorBrush myColor = new SolidColorBrush(Colors.Blue);
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter.ToString() == "DrAmt")
            {
                myColor = new SolidColorBrush(Colors.Blue);
            }
            else
            {
                myColor = new SolidColorBrush(Colors.Red);
            }
            
            if (value != null)
            {
                // For any parameter other than "NetAmt", a zero amount gives white under the theme
                // name "MetropolisDark" and black otherwise.
                if (parameter.ToString() != "NetAmt")
                {
                    if ((double) value != 0)
                    {
                        return myColor;
                    }
                    else if (ThemeManager.ApplicationThemeName == "MetropolisDark")
                    {
                        return new SolidColorBrush(Colors.White);
                    }
                    return new SolidColorBrush(Colors.Black);
                }
                if (parameter.ToString() == "NetAmt")
                {
                    // For "NetAmt" the sign is read from the first character of the value's string
                    // form. Red was already chosen above because "NetAmt" is not "DrAmt", so -12.5
                    // gives red and 12.5 is switched to blue.
                    if ((double) value != 0 && value.ToString().Substring(0,1)=="-")
                    {
                        return myColor;
                    }
                    else if ((double)value != 0 && value.ToString().Substring(0, 1) != "-")
                    {
                        myColor = new SolidColorBrush(Colors.Blue);
                        return myColor;
                    }
                    else if (ThemeManager.ApplicationThemeName == "MetropolisDark")
                    {
                        return new SolidColorBrush(Colors.White);
                    }
                    return new SolidColorBrush(Colors.Black);
                }
            }
            // A null value gets black whatever the theme or parameter.
            return new SolidColorBrush(Colors.Black);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same input format and colours as BankRecoToColorConverter, but here the value is parsed
    /// before the parameter is tested. Every call therefore parses the first part as an integer,
    /// and when that part is 0 it also reads the first two characters of the second part, whatever
    /// the parameter.
    /// </summary>
    public class FinancialZoomVoucherConverter : MarkupExtension, IValueConverter
    {
        // ReSharper disable once RedundantOverridenMember
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
           
            
            var myGreen = new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)); 
            var myWhite = new SolidColorBrush(Colors.White);
            var myBlack = new SolidColorBrush(Colors.Black);
            string[] vDetails = System.Convert.ToString(value).Split('|');
            if (System.Convert.ToInt32(vDetails[0]) == 0 && (System.Convert.ToString(vDetails[1]).Substring(0, 2) == "PY" || System.Convert.ToString(vDetails[1]).Substring(0, 2) == "RE") && parameter != null && parameter.ToString() == "BackGr")
            {
                return myGreen;
            }
            else if (parameter != null && parameter.ToString() == "ForGr")
            {
                if (ThemeManager.ApplicationThemeName.ToString() == "Metropolis Dark")
                {
                    if (System.Convert.ToInt32(vDetails[0]) == 0 && (System.Convert.ToString(vDetails[1]).Substring(0, 2) == "PY" || System.Convert.ToString(vDetails[1]).Substring(0, 2) == "RE"))
                    {
                        return myBlack;
                    }
                    return myWhite;
                }
            }
            else
            {
                return value;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Handles three codes, compared after trimming: "PO" gets a green background, while "CO" and
    /// "* NET - DELIVERY *" get yellow. Any other code gets a transparent brush rather than the raw
    /// value. The foreground parameter for this converter is "ForeWhite", not "ForGr".
    /// </summary>
    public class GlbalvalToClrConverter : MarkupExtension, IValueConverter
    {
        // ReSharper disable once RedundantOverridenMember
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var myGreen = new SolidColorBrush(Color.FromArgb(255, 0, 255, 0));
            var myWhite = new SolidColorBrush(Colors.White);
            var myYell = new SolidColorBrush(Colors.Yellow);
            var myBlack = new SolidColorBrush(Colors.Black);
            var myTransparent=new SolidColorBrush(Colors.Transparent);
            if (parameter != null && parameter.ToString() == "BackGr")
            {
                // Trimming lets padded codes such as "PO  " match.
                if (System.Convert.ToString(value).Trim() == "PO")
                {
                    return myGreen;
                }
                else if (System.Convert.ToString(value).Trim() == "CO")
                {
                    return myYell;
                }
                else if (System.Convert.ToString(value).Trim() == "* NET - DELIVERY *")
                {
                    return myYell;
                }
                return myTransparent;
            }
            else if (parameter != null && parameter.ToString() == "ForeWhite")
            {
                // Under the dark theme the three highlighted codes get black text and all others
                // white; other themes give black for every value.
                if (ThemeManager.ApplicationThemeName.ToString() == "Metropolis Dark")
                {
                    if (System.Convert.ToString(value).Trim() == "PO")
                    {
                        return myBlack;
                    }
                    else if (System.Convert.ToString(value).Trim() == "CO")
                    {
                        return myBlack;
                    }
                    else if (System.Convert.ToString(value).Trim() == "* NET - DELIVERY *")
                    {
                        return myBlack;
                    }
                    return myWhite;
                }

                else
                {
                    return myBlack;
                }
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Turns a byte array into a BitmapImage, and a BitmapImage back into raw pixel bytes. Not a
    /// MarkupExtension, so it needs a resource declaration.
    /// </summary>
    public class ByteToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage image = new BitmapImage();
            try
            {
                if (value != null)
                {
                    // A non-null value that is not a byte[] makes data null, so the MemoryStream
                    // constructor throws and the catch below rewraps that exception.
                    Byte[] data = value as Byte[];
                    MemoryStream ms = new MemoryStream(data);
                    // StreamSource has to be set between BeginInit and EndInit; EndInit completes
                    // initialisation from the stream.
                    image.BeginInit();
                    image.StreamSource = ms;
                    image.EndInit();
                }
                else
                {
                    // A null value returns an empty BitmapImage with no source, not null.
                    image.UriSource = null;
                }
                return image;
            }
            catch (Exception ex)
            {
                // Any failure, decode errors included, becomes a plain Exception whose message
                // holds the original exception's ToString text.
                throw new Exception("Error in ByteToImageConverter :" + ex);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The direct cast throws for a value that is not a BitmapImage, and the catch
                // rewraps that; a null value casts to null, so the method returns null.
                BitmapImage image = (BitmapImage)value;
                if (image != null)
                {
                    // The result is raw pixel bytes from ToByteArray, with no image file header.
                    WriteableBitmap bitmap = new WriteableBitmap((BitmapSource)image);
                    return ToByteArray(bitmap);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in MyDateConverter :" + ex);
            }
        }

        /// <summary>
        /// Returns PixelWidth*PixelHeight*4 bytes, e.g. 10x20 gives 800, filled with the pixel
        /// data copied from bmp.
        /// </summary>
        public static byte[] ToByteArray(WriteableBitmap bmp)
        {
            // Holds one 32-bit int per pixel and uses a stride of PixelWidth*4 bytes per row.
            int[] pixels = new int[bmp.PixelHeight * bmp.PixelWidth];
            bmp.CopyPixels(pixels, bmp.PixelWidth * 4, 0);
            int bytesInPixel = pixels.Length * 4;
            byte[] bytes = new byte[bytesInPixel];
            // BlockCopy copies by bytes, so each int is split into its four bytes in the machine's
            // byte order.
            Buffer.BlockCopy(pixels, 0, bytes, 0, bytesInPixel);
            return bytes;
        }

        public static byte[] ImageToByteArray(BitmapSource bitmapSource)
        {
            return null;
        }
    }
}
