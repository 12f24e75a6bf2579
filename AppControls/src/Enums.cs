namespace AppControls
{
    /// <summary>The state of an entry screen, kept by its Operations bar.</summary>
    public enum FormStates { None, Idle, Browse, New, Add, Insert, Edit, Update, Delete, Select }

    /// <summary>How an entry screen edits its records (Grid: in a grid's rows).</summary>
    public enum CRUDStyle { Form, Grid }

    /// <summary>The buttons of an Operations bar that a screen enables or disables.</summary>
    public enum ButtonType { Add, Edit, Delete, Save, Cancel, Refresh, Search, Info, Freeze, Upload, BtnSaveAndPrint }

    /// <summary>
    /// The buttons of an ActionControl, under the names the screens use; several names stand for
    /// the same button (ActionControl.EnableButton maps them).
    /// </summary>
    public enum ActionButtonType
    {
        Ok, OK, OKButton, OkFunc,
        Refresh, REFRESH, RefreshFunc, Fetch, NetGO,
        Print, PRINT, PrintFunc, PrintOption, PrintPDF, Pdf, PdfButton, ExportPDF, Report,
        ExportToExcel, Excel, ExcelButton, ExcelFunc, Export, EXPORT,
        SendMail, Email, EMAIL, Mail, SendMailFunc,
        Search, Find, LocateButton,
        Save, SAVE,
        First, FirstFunc, Previous, Next, Last, LastFunc,
        Browse, BROWSE, BrowseFunc,
        Info, INFO, InfoFunc, Help, QuickInfo, WhatsNew,
        SMS,
        Add, ADD, AddNew, New, Edit, EDIT, Modify, Delete, DELETE, Remove, Cancel, CANCEL,
        Close, CloseButton, EXIT, ExitButton,
        Zoom, AttachButton, NsdlScripAttachment, BusinessValue, NetPositionwithRisk, NService
    }
}
