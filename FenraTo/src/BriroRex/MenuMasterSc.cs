/*
 * Holds a name and an integer ID, and passes each change by reference to the base class's SetValue
 * together with the property's name.
 */
using Model;
namespace BriroRex
{
    public class MenuMasterSc : ModelBase<MenuMasterSc>
    { 
        #region Property string Name
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                // Assigning a value equal to the current one skips SetValue entirely.
                if (_Name != value)
                {
                    SetValue<string>(ref _Name, value, "Name");
                }
            }
        }
        #endregion
        #region Property int ID
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    // The string passed here must match the property's name exactly.
                    SetValue<int>(ref _ID, value, "ID");
                }
            }
        }
        #endregion
    }
}
