/*
 * Holds size values as bindable properties: six integers and five System.Windows.Thickness values.
 * Each setter stores the value and then calls NotifyPropertyChanged from SettingBase with the
 * property's name. The constructor sets nothing, so until they are assigned the integers are 0 and
 * every Thickness has all four sides at 0.
 */
namespace AppControls
{
   public class PagerSizeSettings : SettingBase
    {
        #region Fields
        int _LabelFontSize;
        int _MiddleRound;
        int _Next;
        int _NextSpace;
        int _Previous;
        int _PreviousSpace;
        /// <summary>
        /// Thickness is a struct, so these fields hold their own copies rather than shared
        /// references.
        /// </summary>
        System.Windows.Thickness _WholeRoundBack;
        System.Windows.Thickness _LeftRound;
        System.Windows.Thickness _RightRound;
        System.Windows.Thickness _WholeRound;
        System.Windows.Thickness _MiddleBtnBorder;
        #endregion
        #region Constructor
        public PagerSizeSettings()
        {

        }
        #endregion
        #region Properties
        /// <summary>
        /// No range check is made, so negative or zero values are stored as given.
        /// </summary>
        public int LabelFontSize { get { return _LabelFontSize; } set { _LabelFontSize = value; NotifyPropertyChanged("LabelFontSize"); } }
        public int MiddleRound { get { return _MiddleRound; } set { _MiddleRound = value; NotifyPropertyChanged("MiddleRound"); } }
        public int Next { get { return _Next; } set { _Next = value; NotifyPropertyChanged("Next"); } }
        public int NextSpace { get { return _NextSpace; } set { _NextSpace = value; NotifyPropertyChanged("NextSpace"); } }
        public int Previous { get { return _Previous; } set { _Previous = value; NotifyPropertyChanged("Previous"); } }
        public int PreviousSpace { get { return _PreviousSpace; } set { _PreviousSpace = value; NotifyPropertyChanged("PreviousSpace"); } }
        /// <summary>
        /// The getter returns a copy of the Thickness, so changing Left or Top on the result
        /// neither updates the stored value nor notifies; assign a whole new Thickness instead.
        /// </summary>
        public System.Windows.Thickness WholeRoundBack { get { return _WholeRoundBack; } set { _WholeRoundBack = value; NotifyPropertyChanged("WholeRoundBack"); } }
        public System.Windows.Thickness LeftRound { get { return _LeftRound; } set { _LeftRound = value; NotifyPropertyChanged("LeftRound"); } }
        public System.Windows.Thickness RightRound { get { return _RightRound; } set { _RightRound = value; NotifyPropertyChanged("RightRound"); } }
        public System.Windows.Thickness WholeRound { get { return _WholeRound; } set { _WholeRound = value; NotifyPropertyChanged("WholeRound"); } }
        public System.Windows.Thickness MiddleBtnBorder { get { return _MiddleBtnBorder; } set { _MiddleBtnBorder = value; NotifyPropertyChanged("MiddleBtnBorder"); } }

        #endregion
    }
}
