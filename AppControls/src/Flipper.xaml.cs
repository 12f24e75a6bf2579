/*
 * A flip-style display control whose dependency properties copy their values into elements
 * declared in its markup: a grid's size, the font size of four text blocks, the Y offset of a
 * translate transform, and the text of two pairs of text blocks. Each property's change callback
 * does the copying, so the markup elements follow the properties instead of binding to them. Flip
 * turns two integers into padded strings and assigns TextNext and then TextPrev, and those
 * callbacks fill the next and previous text pairs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace AppControls
{
    /// <summary>
    /// Interaction logic for Flipper.xaml
    /// </summary>
    public partial class Flipper : UserControl
    {
        #region Dependency Properties
        /// <summary>
        /// Reads come from the dependency property store, so the result is the last value set or
        /// the registered default of 70. Writes run the change callback that resizes grdTimer.
        /// </summary>
        public int FlipperHeight
        {
            get { return (int)GetValue(FlipperHeightProperty); }
            set { SetValue(FlipperHeightProperty, value); }
        }

        public int FlipperWidth
        {
            get { return (int)GetValue(FlipperWidthProperty); }
            set { SetValue(FlipperWidthProperty, value); }
        }

        public int FlipperFontSize
        {
            get { return (int)GetValue(FlipperFontSizeProperty); }
            set { SetValue(FlipperFontSizeProperty, value); }
        }

        public int FlipperTranslate
        {
            get { return (int)GetValue(FlipperTranslateProperty); }
            set { SetValue(FlipperTranslateProperty, value); }
        }

        /// <summary>
        /// The wrapper is typed object, but the property is registered as string. Any value
        /// assigned must therefore be a string or null, because WPF rejects other types when
        /// SetValue validates them.
        /// </summary>
        public object TextPrev
        {
            get { return GetValue(TextPrevProperty); }
            set { SetValue(TextPrevProperty, value); }
        }

        public object TextNext
        {
            get { return GetValue(TextNextProperty); }
            set { SetValue(TextNextProperty, value); }
        }
        #endregion

        #region Constructor
        public Flipper()
        {
            InitializeComponent();

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
        }
        #endregion

        #region Dependency Properties Declaration;
        /// <summary>
        /// WPF does not run change callbacks for the default value. grdTimer therefore keeps the
        /// height its markup gives it until FlipperHeight is set to something other than 70. The
        /// int new value passes through Convert.ToInt32 unchanged and widens to the double Height.
        /// </summary>
        public static readonly DependencyProperty FlipperHeightProperty =
                                                  DependencyProperty.Register(
                                                    "FlipperHeight", typeof(int), typeof(Flipper),
                                                    new PropertyMetadata(70,
                                                        (DependencyObject src, DependencyPropertyChangedEventArgs d) =>
                                                    {
                                                        // The property is registered with Flipper as its
                                                        // owner type, so src is the Flipper instance whose
                                                        // value changed and the cast yields that instance.
                                                        Flipper flipper = src as Flipper;
                                                        flipper.grdTimer.Height = Convert.ToInt32(d.NewValue);
                                                    }));

        public static readonly DependencyProperty FlipperWidthProperty =
                                                  DependencyProperty.Register(
                                                    "FlipperWidth", typeof(int), typeof(Flipper),
                                                    new PropertyMetadata(82,
                                                        (DependencyObject src, DependencyPropertyChangedEventArgs d) =>
                                                        {
                                                            Flipper flipper = src as Flipper;
                                                            flipper.grdTimer.Width = Convert.ToInt32(d.NewValue);
                                                        }));

        /// <summary>
        /// As with the other size properties, the default of 45 is never pushed by the callback.
        /// The four text blocks keep their markup font size until a different value is set.
        /// </summary>
        public static readonly DependencyProperty FlipperFontSizeProperty =
                                                  DependencyProperty.Register(
                                                    "FlipperFontSize", typeof(int), typeof(Flipper),
                                                    new PropertyMetadata(45,
                                                        (DependencyObject src, DependencyPropertyChangedEventArgs d) =>
                                                        {
                                                            Flipper flipper = src as Flipper;
                                                            // One size is written to all four text blocks so
                                                            // both halves of the previous and next values render
                                                            // alike. For example, setting 60 gives each block a
                                                            // FontSize of 60.
                                                            TextBlock txbPrevBottom = flipper.txbTopNext;
                                                            TextBlock txbPrevTop = flipper.txbFlipPrev;
                                                            TextBlock txbNextBottom = flipper.txbBottomPrev;
                                                            TextBlock txbNextTop = flipper.txbFlipNext;

                                                            txbPrevBottom.FontSize = txbPrevTop.FontSize
                                                                                   = txbNextBottom.FontSize
                                                                                   = txbNextTop.FontSize
                                                                                   = Convert.ToInt32(d.NewValue);

                                                        }));

        public static readonly DependencyProperty FlipperTranslateProperty =
                                                    DependencyProperty.Register(
                                                        "FlipperTranslate", typeof(int), typeof(Flipper),
                                                        new PropertyMetadata(35,
                                                        (DependencyObject src, DependencyPropertyChangedEventArgs d) =>
                                                        {
                                                            Flipper flipper = src as Flipper;

                                                            // Sets the vertical offset of TranslateValue to the
                                                            // new value. For example, 35 shifts it 35
                                                            // device-independent units down.
                                                            flipper.TranslateValue.Y = Convert.ToInt32(d.NewValue);

                                                        }));

        public static readonly DependencyProperty TextPrevProperty =
                                                    DependencyProperty.Register(
                                                        "TextPrev", typeof(string), typeof(Flipper),
                                                        new PropertyMetadata("00",
                                                            (DependencyObject src, DependencyPropertyChangedEventArgs d) =>
                                                            {
                                                                Flipper flipper = src as Flipper;
                                                                // The same string goes to both blocks showing the
                                                                // previous value. Convert.ToString on a null object
                                                                // returns an empty string, so clearing TextPrev
                                                                // blanks both blocks.
                                                                flipper.txbBottomPrev.Text = flipper.txbFlipPrev.Text = Convert.ToString(d.NewValue);
                                                            }));

        public static readonly DependencyProperty TextNextProperty =
                                                    DependencyProperty.Register(
                                                        "TextNext", typeof(string), typeof(Flipper),
                                                        new PropertyMetadata("00",
                                                            (DependencyObject src, DependencyPropertyChangedEventArgs d) =>
                                                            {
                                                                Flipper flipper = src as Flipper;
                                                                // The same string goes to both blocks showing the
                                                                // next value, with null turning into an empty string
                                                                // in the same way.
                                                                flipper.txbTopNext.Text = flipper.txbFlipNext.Text = Convert.ToString(d.NewValue);
                                                            }));
        #endregion Dependency Properties Declarations;

        #region Logic Methods
        /// <summary>
        /// The {0:00} format pads each number to at least two digits. For example, Flip(9, 10) sets
        /// TextNext to "10" and TextPrev to "09", while 123 stays "123" and -3 becomes "-03".
        /// </summary>
        public void Flip(int FromValue, int ToValue)
        {
            // If the formatted string equals the current value, WPF raises no change callback, and
            // the text blocks are left as they are.
            this.TextNext = string.Format("{0:00}", ToValue);
            this.TextPrev = string.Format("{0:00}", FromValue);
        }
        #endregion
    }
}
