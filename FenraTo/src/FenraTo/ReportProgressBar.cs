/*
 * Opens a report preview in a new tab: ShowReport binds the given model to a fresh
 * DocumentPreview, starts document creation, then hands the preview to the base control's
 * AddTabItem.
 */
using System.Windows.Controls;
using AppControls;
using System.Windows;
using DevExpress.Xpf.Printing;
using System.Windows.Media.Effects;
using DevExpress.Xpf.NavBar;
using System.ServiceModel;
using Model;
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using DevExpress.Xpf.Grid;

namespace FenraTo
{
    public class ReportProgressBar
    {
        public static void ShowReport(DevExpress.Xpf.Printing.ReportServicePreviewModel model, BaseControl objbase, string HeaderTitle = "")
        {
            DevExpress.Xpf.Printing.DocumentPreview newprint;
            newprint = new DevExpress.Xpf.Printing.DocumentPreview();
            newprint.Model = model;
            model.CreateDocument();
            // A blank or whitespace-only title is passed on as null rather than as the string
            // itself.
            if (!string.IsNullOrWhiteSpace(HeaderTitle))
                objbase.AddTabItem(newprint, HeaderTitle);
            else
                objbase.AddTabItem(newprint, null);
        }
    }
}
