using System;
using System.Windows.Controls;

namespace AppControls
{
    /// <summary>What the menu asks of an opened screen; the menu disposes it when it closes the screens.</summary>
    public interface IBaseControl : IDisposable
    {
        string GetTitle();

        /// <summary>The control that gets the focus when the screen is shown.</summary>
        Control DefaultFocusableControl { get; }

        MyBackStage GetBackStageControl();

        Operations GetCRUDControl();

        void IntializeCRUD();

        object GetExcelParameters();
    }
}
