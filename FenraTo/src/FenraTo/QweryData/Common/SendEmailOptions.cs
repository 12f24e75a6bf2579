using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using Model;

namespace FenraTo.Common
{
    /// <summary>
    /// The mail form the report screens open in a MyDxWindow: it shows the addresses, subject and
    /// message of the EmailParameter the screen prepared, lets the user change them, and sends the
    /// mail with the attached report through the MainReport service's SendEmail operation. The
    /// screen hands the window's action bar this form's navCrud.
    /// </summary>
    public class SendEmailOptions : BaseControl
    {
        /// <summary>
        /// The window's action bar shows this control, and its send button calls SendMail.
        /// </summary>
        internal ActionControl navCrud;
        readonly TextBox txtTo = new TextBox();
        readonly TextBox txtCc = new TextBox();
        readonly TextBox txtBcc = new TextBox();
        readonly TextBox txtSubject = new TextBox();
        readonly TextBox txtMessage = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, Height = 120 };
        readonly TextBlock txtAttachment = new TextBlock();

        readonly EmailParameter emailParameter;
        readonly MyDxWindow window;

        public SendEmailOptions(EmailParameter vEmailParameter, MyDxWindow vWindow)
        {
            // A null parameter becomes an empty one, so the form still builds with blank fields
            // and SendMail fills that new object.
            emailParameter = vEmailParameter ?? new EmailParameter();
            window = vWindow;

            navCrud = new ActionControl { ShowSendMail = true };
            navCrud.SendMailFunc = SendMail;

            var grid = new Grid { Margin = new Thickness(8), MinWidth = 460 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            AddRow(grid, "From", new TextBlock { Text = emailParameter.FromAddress });
            AddRow(grid, "To", txtTo);
            AddRow(grid, "Cc", txtCc);
            AddRow(grid, "Bcc", txtBcc);
            AddRow(grid, "Subject", txtSubject);
            AddRow(grid, "Message", txtMessage);
            AddRow(grid, "Attachment", txtAttachment);

            txtTo.Text = emailParameter.ToAddress;
            txtCc.Text = emailParameter.CcAddress;
            txtBcc.Text = emailParameter.BccAddress;
            txtSubject.Text = emailParameter.Subject;
            txtMessage.Text = emailParameter.Message;
            // Only the file name is shown. The full AttachmentPath stays on emailParameter
            // unchanged and goes out with it.
            txtAttachment.Text = string.IsNullOrEmpty(emailParameter.AttachmentPath) ? string.Empty : Path.GetFileName(emailParameter.AttachmentPath);

            var panel = new DockPanel();
            // The bar docks to the top, so the grid, added last, fills the rest of the panel.
            DockPanel.SetDock(navCrud, Dock.Top);
            panel.Children.Add(navCrud);
            panel.Children.Add(grid);
            Content = panel;
        }

        static void AddRow(Grid grid, string caption, FrameworkElement editor)
        {
            // The new row's index is the row count before adding, so rows appear in call order.
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new TextBlock { Text = caption, Margin = new Thickness(0, 4, 8, 4), VerticalAlignment = VerticalAlignment.Center };
            Grid.SetRow(label, row);
            editor.Margin = new Thickness(0, 2, 0, 2);
            Grid.SetRow(editor, row);
            Grid.SetColumn(editor, 1);
            grid.Children.Add(label);
            grid.Children.Add(editor);
        }

        bool SendMail()
        {
            // To is the only required field. If it is blank, nothing is sent and the form stays
            // open.
            if (string.IsNullOrWhiteSpace(txtTo.Text))
            {
                MyMessageHelper.ShowMessageAlert("Please enter the To address.", txtTo);
                return false;
            }
            emailParameter.ToAddress = txtTo.Text.Trim();
            // Blank Cc and Bcc go out as null rather than as whitespace. Subject and message are
            // sent as typed, without trimming.
            emailParameter.CcAddress = string.IsNullOrWhiteSpace(txtCc.Text) ? null : txtCc.Text.Trim();
            emailParameter.BccAddress = string.IsNullOrWhiteSpace(txtBcc.Text) ? null : txtBcc.Text.Trim();
            emailParameter.Subject = txtSubject.Text;
            emailParameter.Message = txtMessage.Text;

            var proxy = ServiceFactory.CreateMainReportClient();
            // It is declared before it is assigned so the lambda can remove itself.
            EventHandler<AsyncCompletedEventArgs> completed = null;
            completed = (s, e) =>
            {
                proxy.SendEmailCompleted -= completed;
                ShowTimer = false;
                // The message and the close happen only when ErrorHandle returns true. Otherwise
                // the form stays open, and the next send uses a new proxy.
                if (DeCompressor.ErrorHandle(this, e.Error, "Send Email"))
                {
                    MyMessageHelper.ShowMessage("Mail sent.");
                    if (window != null) window.Close();
                }
            };
            proxy.SendEmailCompleted += completed;
            ShowTimer = true;
            proxy.SendEmailAsync(emailParameter);
            // True means the request was started, not that the mail was delivered.
            return true;
        }
    }
}
