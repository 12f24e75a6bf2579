/*
 * Extension helpers that turn exceptions from service calls into user-facing messages and popup
 * text on a BaseControl. Each BaseControl overload of ShowServiceError funnels into the
 * four-argument ShowErrorInformation. That method first records the optional focus target and
 * popup action on the control, then picks a message from the fault's ExceptionType, and finally
 * clears the control's loading flag and cancels any current CRUD transaction. The static overload
 * without a control only builds text through GenerateServiceErrorFormat and passes it to
 * MyMessageBox, so it skips that reset. ShowInformation writes text into the control's popup and
 * opens it, and SetSuccussMsg maps an operation name to a success message.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using AppControls;
using System.Runtime;

namespace BriroRex
{
    public static class MessageHelperExtension
    {
        /// <summary>
        /// To show Service errors in a message box
        /// </summary>
        /// <param name="vException"></param>
        public static void ShowServiceError(Exception vException)
        {
            string format = GenerateServiceErrorFormat(vException);
            new MyMessageBox(format);
        }

        /// <summary>
        /// To show Service errors in BaseControl
        /// </summary>
        /// <param name="vBaseControl"></param>
        /// <param name="vException"></param>
        public static void ShowServiceError(this BaseControl vBaseControl, Exception vException)
        {
            // Passes no focus target, so the control's FocusedElement keeps whatever it held
            // before.
            ShowErrorInformation(vBaseControl, vException, null);
        }

        public static void ShowServiceError(this BaseControl vBaseControl, Exception vException, Control vFocusedElement)  // with focused element
        {
            ShowErrorInformation(vBaseControl, vException, vFocusedElement);
        }

        /// <summary>
        /// The action is stored as the control's PopUpControlAction before any message is shown.
        /// </summary>
        public static void ShowServiceError(this BaseControl vBaseControl, Exception vException, Action vAction) // with Action
        {
            ShowErrorInformation(vBaseControl, vException, null, vAction);
        }

        public static void ShowServiceError(this BaseControl vBaseControl, Exception vException, Control vFocusedElement, Action vAction) // with focused element
        {
            ShowErrorInformation(vBaseControl, vException, vFocusedElement, vAction);
        }

        private static void ShowErrorInformation(BaseControl vBaseControl, Exception vException, Control vFocusedElement)
        {
            ShowErrorInformation(vBaseControl, vException, vFocusedElement, null);
        }

        /// <summary>
        /// Focus target and action are stored only when non-null, so earlier values stay in place
        /// otherwise. A FaultException&lt;Model.modException&gt; is matched on
        /// Detail.ExceptionType, and an ExceptionType not listed in the switch shows nothing. Any
        /// other exception gets the generic service-call message, unless its inner exception is a
        /// WebException, which already got that message above. A typed fault whose inner exception
        /// is a WebException therefore gets both the generic message and its typed message.
        /// </summary>
        private static void ShowErrorInformation(BaseControl vBaseControl, Exception vException, Control vFocusedElement, Action vAction)
        {
            // A fault wrapping a WebException is shown as a service call error with the original
            // exception; the loading flag and transaction are still reset below.
            if (vException.InnerException is WebException)
            {
                MyMessageHelper.ShowError("Error On Service Call (Check Service or Parameter Settings)", vException);

            }
            if (vFocusedElement != null)
                vBaseControl.FocusedElement = vFocusedElement;
            if (vAction!=null)
                vBaseControl.PopUpControlAction = vAction;
            // The as cast yields null for any other exception type, including an untyped
            // FaultException, so those go to the else branch.
            FaultException<Model.modException> ex = vException as FaultException<Model.modException>;
            if (ex != null)
            {
                switch (ex.Detail.ExceptionType)
                {

                    case Model.ExceptionType.ProgrammerError:
                        // ProgrammerError shows ExceptionMessage, while SqlError below shows
                        // Details; each is wrapped in a new Exception under the fault's Header.
                        MyMessageHelper.ShowError(ex.Detail.Header,new Exception(ex.Detail.ExceptionMessage ));
                        break;
                    case Model.ExceptionType.SqlError:
                        MyMessageHelper.ShowError(ex.Detail.Header, new Exception(ex.Detail.Details ));
                        break;
                    case Model.ExceptionType.BusinessRuleException:
                        // When Details is blank, Header is used as both title and message;
                        // otherwise Details is shown after a line break, e.g. Details "Code
                        // exists" becomes a newline followed by "Code exists".
                        MyMessageHelper.ShowError(ex.Detail.Header,new Exception( string.IsNullOrWhiteSpace(ex.Detail.Details) ? ex.Detail.Header : Environment.NewLine + ex.Detail.Details ));
                        break;
                    case Model.ExceptionType.SaftyNetException:
                        // This case goes to the control's popup instead of the error box. It joins
                        // Header and Details with a line break, or shows Header alone when Details
                        // is blank.
                        vBaseControl.ShowInformation(ex.Detail.Header + (string.IsNullOrWhiteSpace(ex.Detail.Details) ? string.Empty : Environment.NewLine + ex.Detail.Details));
                        break;
                }


            }
            else if (!(vException.InnerException is WebException))
                MyMessageHelper.ShowError("Error On Service Call (Check Service or Parameter Settings)",vException);

            // Runs for every outcome, so the control leaves its loading state and drops a
            // pending edit after any service error.
            if (vBaseControl.IsLoading)
                vBaseControl.IsLoading = false;
            // When a current CRUD control exists, its transaction is cancelled for every fault
            // type, including business-rule faults.
            if (vBaseControl.CurrCRUDControl!=null)
                vBaseControl.CurrCRUDControl.CancelTransaction();
        }

        public static void ShowInformation(this BaseControl vBaseControl, string message)
        {
            // The text is set before IsOpen, so the popup opens showing the new message.
            vBaseControl.PopUpControl.SetPopUpText(message);
            vBaseControl.PopUpControl.IsOpen = true;
        }

        public static void ShowInformation(this BaseControl vBaseControl,string vMessage,Action vOnClosingAction)
        {
            vBaseControl.ShowInformation(vMessage );
        }
        /// <summary>
        /// To Generate ServiceErrorFormat
        /// </summary>
        /// <param name="vException"></param>
        /// <returns></returns>
        public static string GenerateServiceErrorFormat(Exception vException)
        {
            // A FaultException, typed or not, is returned with its own message; any other
            // exception is appended directly to "Error by service", e.g. Message "Timeout" gives
            // "Error by serviceTimeout".
            FaultException newException = vException as FaultException;
            if (newException == null)
                return string.Format("Error by service{0}", vException.Message);
            return newException.Message;
        }

        public static string SetSuccussMsg(this BaseControl vBaseControl, string UserState)
        {
            string msg=string.Empty;

            // Matching is exact and case-sensitive: only "Add", "Delete" and "Edit" give success
            // text, and anything else, null included, gives "Default Error".
            switch (UserState)
            {
                case "Add":
                    msg = "Record Added Successfully";
                    break;
                case "Delete":
                    msg = "Record Deleted Successfully";
                    break;
                case "Edit":
                    msg = "Record Updated Successfully";
                    break;
                default:
                    msg = "Default Error";
                    break;
            }
            return msg;
        }

      
    }
}
