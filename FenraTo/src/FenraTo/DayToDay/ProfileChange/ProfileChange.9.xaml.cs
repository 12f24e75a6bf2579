/*
 * Small predicates and helper classes used by the ProfileChange control to filter lists. QVD to
 * WBD each test a modProfileReqCheck for one fixed RequestCode, and JBD to GOD each test a
 * modFormTypeFilterDetails for one exact CREQUESTDESC text. ZOD, YOD and ROD match or project
 * client BOID and form-type records against values held by RGR and ZVY. YJ and DJ keep state
 * between calls, so one instance can act as a predicate or a per-item callback while holding the
 * search value or a running pass flag.
 */
using AppControls;
using DevExpress.Xpf.Editors.Validation;
using FenraTo.LDErrorWriter;
using BriroRexGlApi;
using Model;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.Printing;
using TelreVelUI;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChange.xaml
    /// </summary>
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        #region Events

        /// <summary>
        /// Each returns true only for its own RequestCode. The codes run from 1 to 21 and no two
        /// methods share one, so a record with any other code, such as 0 or 22, matches none of
        /// them.
        /// </summary>
        private static Boolean QVD(modProfileReqCheck request) { return request.RequestCode == 15; }
        private static Boolean MVD(modProfileReqCheck request) { return request.RequestCode == 13; }
        private static Boolean AVD(modProfileReqCheck request) { return request.RequestCode == 3; }
        private static Boolean LVD(modProfileReqCheck request) { return request.RequestCode == 4; }
        private static Boolean CVD(modProfileReqCheck request) { return request.RequestCode == 19; }
        private static Boolean XVD(modProfileReqCheck request) { return request.RequestCode == 9; }
        private static Boolean UVD(modProfileReqCheck request) { return request.RequestCode == 14; }
        private static Boolean PVD(modProfileReqCheck request) { return request.RequestCode == 11; }
        private static Boolean NVD(modProfileReqCheck request) { return request.RequestCode == 17; }
        private static Boolean TVD(modProfileReqCheck request) { return request.RequestCode == 12; }
        private static Boolean VVD(modProfileReqCheck request) { return request.RequestCode == 20; }
        private static Boolean BVD(modProfileReqCheck request) { return request.RequestCode == 6; }
        private static Boolean OVD(modProfileReqCheck request) { return request.RequestCode == 7; }
        private static Boolean SVD(modProfileReqCheck request) { return request.RequestCode == 18; }
        private static Boolean GBD(modProfileReqCheck request) { return request.RequestCode == 5; }
        private static Boolean ZBD(modProfileReqCheck request) { return request.RequestCode == 21; }
        private static Boolean YBD(modProfileReqCheck request) { return request.RequestCode == 1; }
        private static Boolean RBD(modProfileReqCheck request) { return request.RequestCode == 2; }
        private static Boolean DBD(modProfileReqCheck request) { return request.RequestCode == 10; }
        private static Boolean FBD(modProfileReqCheck request) { return request.RequestCode == 16; }
        private static Boolean WBD(modProfileReqCheck request) { return request.RequestCode == 8; }
        /// <summary>
        /// String equality here is ordinal and case-sensitive, so a description that differs only
        /// in case or has an extra space does not match. The texts must stay exactly as written,
        /// character for character, or those records stop matching.
        /// </summary>
        private static Boolean JBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Details"; }
        private static Boolean KBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client BankAccount"; }
        private static Boolean IBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Contact"; }
        private static Boolean HBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client FATCA"; }
        private static Boolean EBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client BankMandate"; }
        private static Boolean QBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Demat Details"; }
        private static Boolean MBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Nominee Details"; }
        private static Boolean ABD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Relation Details"; }
        private static Boolean LBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Guardian Details"; }
        private static Boolean CBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Exposure Details"; }
        private static Boolean XBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Block Reason"; }
        private static Boolean UBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Complient Details"; }
        private static Boolean PBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Gst Details"; }
        private static Boolean NBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "PartyParentRe-MapWise Details"; }
        private static Boolean TBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Permission Details"; }
        private static Boolean VBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Risk Profile Details"; }
        private static Boolean BBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Activity Details"; }
        private static Boolean OBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Segment Details"; }
        private static Boolean SBD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Trading Location Details"; }
        private static Boolean GOD(modFormTypeFilterDetails filter) { return filter.CREQUESTDESC == "Client Staus Details"; }
        /// <summary>
        /// This is an instance method, not a static one, because it reads RGR.Text each time it is
        /// called, so the result follows whatever RGR holds at that moment.
        /// </summary>
        private bool ZOD(modClientBOID clientBoid) { return clientBoid.CCLIENTBOID == RGR.Text; }
        /// <summary>
        /// Projects a BOID record to its CDPID and applies no filter.
        /// </summary>
        private static string YOD(modClientBOID clientBoid) { return clientBoid.CDPID; }

        /// <summary>
        /// Like ZOD, it compares against a live value, here ZVY.GridFormType, read on every call.
        /// </summary>
        private bool ROD(modFormTypeDetails formType) { return formType.NFORMNO == ZVY.GridFormType; }
        /// <summary>
        /// Set GZ before ZZ is used as a predicate. The form number is trimmed and upper-cased, but
        /// GZ is only trimmed, so a match needs GZ already in upper case: " ab1 " becomes "AB1" and
        /// equals a GZ of "AB1 ", but not "ab1".
        /// </summary>
        private class YJ { public String GZ; public Boolean ZZ(ComboFormNoDlts formNo) { return formNo.cFormnumber.Trim().ToUpper().Equals(this.GZ.Trim()); } }
        /// <summary>
        /// GZ collects a pass/fail result across calls. A failing item sets it to false and nothing
        /// sets it back to true, so set it to true before the run; afterwards it is true only if no
        /// item failed. YZ fails any upload whose OptionCode is 0. RZ needs ZZ set and fails an
        /// option when no entry in ZZ.AOY has the same OptionCode, showing one message per missing
        /// option. OptionMatch carries that option into the Any predicate.
        /// </summary>
        private class DJ { public Boolean GZ; public ProfileChange ZZ; public void YZ(modUploadoption upload) { if (upload.OptionCode == 0) { MyMessageBox oMsg = MyMessageHelper.ShowError("Please Upload File"); this.GZ = false; } } public void RZ(modOptionlist option) { OptionMatch match = new OptionMatch(); match.Owner = this; match.Option = option; if (!ZZ.AOY.Any(match.Matches)) { MyMessageBox oMsg = MyMessageHelper.ShowMessageAlert(match.Option.OptionName + " must be uploaded to Service CCM Document"); this.GZ = false; } } private class OptionMatch { public DJ Owner; public modOptionlist Option; public Boolean Matches(modUploadoption upload) { return upload.OptionCode == Option.OptionCode; } } }

        #endregion

    }
}
