using System.Windows;
using AppControls;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>Members that the pop-ups of ProfileChange.Validate (ProfileChange.Validation.cs) read and set.</summary>
    public partial class ProfileChange
    {
        /// <summary>Employee who opened the eContract pop-up; eContractNote shows it.</summary>
        public static string _Checkedby;
        /// <summary>Cleared after each pop-up of Validate closes.</summary>
        public bool _isChecked;
        /// <summary>Style of the window that holds this screen; the pop-ups take the same.</summary>
        public WindowStyle WindowStyle
        {
            get { Window owner = Window.GetWindow(this); return owner != null ? owner.WindowStyle : WindowStyle.SingleBorderWindow; }
        }
    }

    public partial class eContractDietAct
    {
        /// <summary>The segment rows ticked Active (Flag 1) in the segment grid.</summary>
        public System.Collections.Generic.List<Model.modProfileSegment> mSegCheckedList
        {
            get
            {
                System.Collections.Generic.List<Model.modProfileSegment> rows = CloseSegment();
                return rows == null ? new System.Collections.Generic.List<Model.modProfileSegment>() : rows.FindAll(s => s.Flag == 1);
            }
        }
    }

    public partial class BankDPDetails
    {
        /// <summary>Shows the bank grid's validation error and puts the focus back on the grid.</summary>
        public void ShowValidationError()
        {
            if (grdBankAccDetailsView.ValidationError != null)
                MyMessageHelper.ShowError(System.Convert.ToString(grdBankAccDetailsView.ValidationError));
            grdBankAccDetails.Focus();
        }
    }
}
