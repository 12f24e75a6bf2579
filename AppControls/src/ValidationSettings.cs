/*
 * Describes validation errors. Each ValidationSettings pairs an error message with the object it
 * concerns, a nullable row handle and, optionally, a field name. ValidationCollector keeps these
 * items in an ObservableCollection, so listeners hear when items are added or removed. Changes to
 * an item's own properties are reported through NotifyPropertyChanged on that item, not by the
 * collection.
 */
using DevExpress.Xpf.Grid;
using System.Collections.ObjectModel;

namespace AppControls
{
   public class ValidationSettings : SettingBase
    {

        #region Fields

        object _ValidationControl = null;
        string _ErrorMessage = null;
        
        int? _FocusRowHadle = null;
        int _TabIndex = 0;
        /// <summary>
        /// Public field: writing it directly skips the notification that the IsKeyboardFocusWithin
        /// setter raises.
        /// </summary>
        public bool _IsKeyboardFocusWithin = false;

        string _FieldName = null;
        #endregion
        #region Constructor
        /// <summary>
        /// Assigns through the properties, so each value raises its notification; FieldName stays
        /// null, and TabIndex and IsKeyboardFocusWithin keep 0 and false.
        /// </summary>
        public ValidationSettings(string vErrorContent, object vValidationControl, int? vFocusRowHadle)
        {
            ValidationControl = vValidationControl;
            ErrorMessage = vErrorContent;
         
            FocusRowHadle = vFocusRowHadle;
        }
        /// <summary>
        /// Same as the three-argument constructor, but it also sets FieldName.
        /// </summary>
        public ValidationSettings(string vErrorContent, object vValidationControl, int? vFocusRowHadle,string vFieldName)
        {
            ValidationControl = vValidationControl;
            ErrorMessage = vErrorContent;
          
            FocusRowHadle = vFocusRowHadle;
            this.FieldName = vFieldName;
        }
        #endregion

        #region Properties
        public object ValidationControl { get { return _ValidationControl; } set { _ValidationControl = value; NotifyPropertyChanged("ValidationControl"); } }
        public string ErrorMessage { get { return _ErrorMessage; } set { _ErrorMessage = value; NotifyPropertyChanged("ErrorMessage"); } }
        public string FieldName { get { return _FieldName; } set { _FieldName = value; NotifyPropertyChanged("FieldName"); } }
        public int? FocusRowHadle { get { return _FocusRowHadle; } set { _FocusRowHadle = value; NotifyPropertyChanged("FocusRowHadle"); } }
        public int TabIndex { get { return _TabIndex; } set { _TabIndex = value; NotifyPropertyChanged("TabIndex"); } }
        public bool IsKeyboardFocusWithin { get { return _IsKeyboardFocusWithin; } set { _IsKeyboardFocusWithin = value; NotifyPropertyChanged("IsKeyboardFocusWithin"); } }
        #endregion
    }
   public class  ValidationCollector:  ObservableCollection<ValidationSettings>
    {
        public ValidationCollector()
            : base()
        { }
    }
}
