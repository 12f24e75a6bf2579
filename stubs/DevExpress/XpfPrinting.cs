// Stand-in for the DevExpress WPF library (namespace DevExpress.Xpf.Printing), which no registry serves.
// Written from this project's callers only. There is no print engine here: a link holds what it is given.
using System;
using System.Windows;

namespace DevExpress.Xpf.Printing
{
    /// <summary>Links a printable control (a grid view) to a report document.</summary>
    public class PrintableControlLink
    {
        public PrintableControlLink(object printableControl)
        {
            PrintableControl = printableControl;
        }

        public object PrintableControl { get; }
    }
}
