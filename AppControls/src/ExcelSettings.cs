/*
 * Holds formatting values as bindable properties: nullable integer sizes, plus strings for font
 * families and for the HeaderF, ColHeaderF, ColHeaderB, RowOddB and RowEvenB values. Each setter
 * stores the value and then passes the property's own name to NotifyPropertyChanged from
 * SettingBase, so listeners hear of every assignment.
 */
namespace AppControls
{
   public class ExcelSettings : SettingBase
    {
        #region Fields
        /// <summary>
        /// Nullable so a size can be left as null; nothing here checks that a size is positive.
        /// </summary>
        int? _HeaderFSize;
        int? _ColFSize;
        int? _RowFSize;

        string _HeadFontFamily;
        string _ColFontFamily;

        string _HeaderF;

        string _ColHeaderF;
        string _ColHeaderB;

        string _RowOddB;
        string _RowEvenB;
        #endregion
        #region Constructor
        public ExcelSettings()
        {

        }
        #endregion
        #region Properties
        /// <summary>
        /// Notification fires on every set, even when the new value equals the old one, and the
        /// string passed must stay equal to the property name.
        /// </summary>
        public string ColHeaderF { get { return _ColHeaderF; } set { _ColHeaderF = value; NotifyPropertyChanged("ColHeaderF"); } }
        public string ColHeaderB { get { return _ColHeaderB; } set { _ColHeaderB = value; NotifyPropertyChanged("ColHeaderB"); } }
        public string RowOddB { get { return _RowOddB; } set { _RowOddB = value; NotifyPropertyChanged("RowOddB"); } }
        public string RowEvenB { get { return _RowEvenB; } set { _RowEvenB = value; NotifyPropertyChanged("RowEvenB"); } }
        public string HeaderF { get { return _HeaderF; } set { _HeaderF = value; NotifyPropertyChanged("HeaderF"); } }
        public string HeadFontFamily { get { return _HeadFontFamily; } set { _HeadFontFamily = value; NotifyPropertyChanged("HeadFontFamily"); } }
        public int? HeaderFSize { get { return _HeaderFSize; } set { _HeaderFSize = value; NotifyPropertyChanged("HeaderFSize"); } }
        public string ColFontFamily { get { return _ColFontFamily; } set { _ColFontFamily = value; NotifyPropertyChanged("ColFontFamily"); } }
        public int? ColFSize { get { return _ColFSize; } set { _ColFSize = value; NotifyPropertyChanged("ColFSize"); } }
        public int? RowFSize { get { return _RowFSize; } set { _RowFSize = value; NotifyPropertyChanged("RowFSize"); } }
        #endregion
    }
}
