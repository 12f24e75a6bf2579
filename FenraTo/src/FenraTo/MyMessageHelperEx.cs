/*
 * Shows service-call failures and save results to the user, and keeps the calling BaseControl's
 * edit state in step with them. ShowServiceError sorts an exception into silent cancellations,
 * transport errors, typed service faults and the rest, and shows a matching message. It then
 * cancels the control's current CRUD transaction and clears its loading and timer flags. ShowError
 * does that cleanup for a plain text error, ShowSavedSuccessfully commits instead, and
 * GenerateServiceErrorFormat only builds text.
 */
using System;
using System.Windows;
using AppControls;
using System.ServiceModel;
using System.Net;
using Model;

namespace FenraTo
{
    public static class MyMessageHelperEx
    {
        public static void ShowServiceError(Exception vException, System.Windows.Controls.Control vDefaultFocusControl = null)
        {
            // Passes no BaseControl, so only the message is shown; no transaction is cancelled and
            // no flag is reset.
            ShowServiceError(null, vException, vDefaultFocusControl);
        }

        public static void ShowServiceError(this AppControls.BaseControl vBaseControl, Exception vException, System.Windows.Controls.Control vDefaultFocusControl = null)
        {
            // An aborted channel returns with no message, and it also skips the rollback and flag
            // reset at the end.
            var abortedException = vException as CommunicationObjectAbortedException;
            if (abortedException != null)
            {
                return;
            }
            // vException must not be null: the cast above lets null through and this line
            // dereferences it. The inner WebException is checked first, so a fault wrapping one is
            // shown as a transport error.
            var webException = vException.InnerException as WebException;
            if (webException != null)
            {
                if (webException.Status == WebExceptionStatus.RequestCanceled)
                {
                    return;
                }
                // Transport failures show the inner web error, then reach the transaction
                // rollback and loading reset further down.
                AppControls.MyMessageHelper.ShowError(webException.Message, webException.StackTrace, vDefaultFocusControl);
            }
            else
            {
                // Only faults with a FaultDetail are sorted by type; other faults and exceptions
                // get the generic message below. An ExceptionType outside the four cases shows
                // nothing yet still reaches the cleanup.
                var faultException = vException as FaultException<FaultDetail>;
                if (faultException != null)
                {
                    switch (faultException.Detail.ExceptionType)
                    {
                        case Model.ExceptionType.InformationException:
                            AppControls.MyMessageHelper.ShowError(faultException.Detail.Header, new Exception(faultException.Detail.ExceptionMessage), vDefaultFocusControl);
                            break;
                        case Model.ExceptionType.SignalException:
                            AppControls.MyMessageHelper.ShowError(faultException.Detail.Header, new Exception(faultException.Detail.Details), vDefaultFocusControl);
                            break;
                        case Model.ExceptionType.PopupException:
                            // With blank Details the header is repeated as the body; otherwise the
                            // body is a line break followed by Details.
                            AppControls.MyMessageHelper.ShowError(faultException.Detail.Header, new Exception(string.IsNullOrWhiteSpace(faultException.Detail.Details) ? faultException.Detail.Header : Environment.NewLine + faultException.Detail.Details), vDefaultFocusControl);
                            break;
                        case Model.ExceptionType.DeadlockException:
                            // Shown as a plain message rather than an error, with Details on a
                            // second line only when it is not blank.
                            AppControls.MyMessageHelper.ShowMessage(faultException.Detail.Header + (string.IsNullOrWhiteSpace(faultException.Detail.Details) ? string.Empty : Environment.NewLine + faultException.Detail.Details), vDefaultFocusControl);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    AppControls.MyMessageHelper.ShowError("Error On Service Call (Check Service or Parameter Settings)", vException, null);
                }
            }
            if (vBaseControl == null)
            {
                return;
            }
            if (vBaseControl.CurrCRUDControl != null)
            {
                vBaseControl.CurrCRUDControl.CancelTransaction();
            }
            if (vBaseControl.IsLoading)
            {
                vBaseControl.IsLoading = false;
            }
            if (vBaseControl.ShowTimer)
            {
                vBaseControl.ShowTimer = false;
            }
        }

        /// <summary>
        /// Shows the text even for a null control; unlike ShowServiceError it leaves ShowTimer
        /// unchanged.
        /// </summary>
        public static void ShowError(this AppControls.BaseControl vBaseControl, string Error)
        {
            AppControls.MyMessageHelper.ShowError(Error);
            if (vBaseControl == null)
            {
                return;
            }
            if (vBaseControl.CurrCRUDControl != null)
            {
                vBaseControl.CurrCRUDControl.CancelTransaction();
            }
            if (vBaseControl.IsLoading)
            {
                vBaseControl.IsLoading = false;
            }
        }

        public static void ShowSavedSuccessfully(this AppControls.BaseControl vBaseControl, string vMessage)
        {
            vBaseControl.ShowInformation(vMessage);
            if (vBaseControl.CurrCRUDControl != null)
            {
                // Commits where the error paths cancel; IsLoading is not reset on this path.
                vBaseControl.CurrCRUDControl.CommitTransaction();
            }
        }
        public static string GenerateServiceErrorFormat(Exception vException)
        {
            // Typed faults land in the else branch too, since FaultException<T> derives from
            // FaultException. Any other exception with Message "timeout" becomes "Error by
            // service", the configured separator, then "timeout".
            var exp = vException as FaultException;
            if (exp == null)
            {
                return string.Format("Error by service{0}{1}", AppControls.MySettings.ErrorSeperator, vException.Message);
            }
            else
            {
                return exp.Message;
            }
        }
    }
}
