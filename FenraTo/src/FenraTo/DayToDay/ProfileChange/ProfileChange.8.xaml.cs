/*
 * Part of the profile change screen: it loads form type data from the proxy `JJY`, exposes the
 * title, focus target and CRUD wiring, and tears everything down in `Dispose`. The
 * `GetFormTypeDetails` completion handler decompresses one result into four containers. These fill
 * the form type combo `CSY` and the lists `RSY`, `NOY` and `TOY`. `Dispose` removes the proxy,
 * search window, uploader, pager, backstage and editor handlers, aborts the proxy, empties lists
 * and bindings and then drops the references. The small predicate and selector methods test
 * records against the current state of `RGR.Text`, `CSY.EditValue`, `ZVY.GridFormType`, `FVY` or
 * `DVY`.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

using FenraTo.DayToDay.CommonClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using AppControls;
using FenraTo.DayToDayProxy;
using Model;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Editors.Settings;

namespace FenraTo.DayToDay.ProfileChange
{
	public partial class ProfileChange : BaseControl, IBaseControl
	{
		/// <summary>
		/// Handles one `GetFormTypeDetails` reply. It shows the service error, or else unpacks the
		/// compressed result and binds the parts it contains.
		/// </summary>
		private void _Proxy_GetFormTypeDetailsCompleted(object sender, GetFormTypeDetailsCompletedEventArgs e)
		{
			// The handler removes itself first, so each reply is handled once, and the next
			// request must attach it again.
			this.JJY.GetFormTypeDetailsCompleted -= new EventHandler<GetFormTypeDetailsCompletedEventArgs>(this._Proxy_GetFormTypeDetailsCompleted);
			if (e.Error != null)
			{
				MyMessageHelperEx.ShowServiceError(this, e.Error, null);
			}
			else
			{
				List<ListContainer> containers;
				// The result is read as a list of containers taken by position. Index 0 holds form
				// types, 1 filter details, 2 dispatch entries and 3 form numbers, so at least four
				// containers are expected in this order.
				bool decompressed = DeCompressor.FromByteListToObjectCollection<List<ListContainer>>(e.Result, e.Error, out containers);
				List<modFormTypeDetails> formTypeList = new List<modFormTypeDetails>();
				formTypeList = DeCompressor.FromByteListToObjectCollection<List<modFormTypeDetails>>(containers[0].ListItem);
				this.RSY = new List<modFormTypeFilterDetails>();
				this.RSY = DeCompressor.FromByteListToObjectCollection<List<modFormTypeFilterDetails>>(containers[1].ListItem);
				this.NOY = DeCompressor.FromByteListToObjectCollection<List<ComboDispatchDtls>>(containers[2].ListItem);
				this.TOY = DeCompressor.FromByteListToObjectCollection<List<ComboFormNoDlts>>(containers[3].ListItem);
				// The combo is rebound only when form types came back. Selecting index 0 puts a
				// form number into `CSY.EditValue`, which the form type filters below cast to
				// `int`.
				if (formTypeList != null && formTypeList.Count != 0)
				{
					this.CSY.ItemsSource = formTypeList;
					this.CSY.ValueMember = "NFORMNO";
					this.CSY.DisplayMember = "CFORMDESCRIPTION";
					this.CSY.SelectedIndex = 0;
				}
                // A blank courier is put in front so the dispatch choice can be left empty. For
                // example, 3 couriers become 4 entries with the blank one first. Nothing is added
                // when the list is null or empty.
                if (this.NOY != null && this.NOY.Count != 0)
                {
                    ComboDispatchDtls comboDispatchDtls = new ComboDispatchDtls();
                    comboDispatchDtls.CourierCode = "";
                    comboDispatchDtls.CourierName = "";
                    this.NOY.Insert(0, comboDispatchDtls);
                }
			}
		}

		public string GetTitle()
		{
			return "Profile Change";
		}

		/// <summary>
		/// `YGR` is the control that gets the initial keyboard focus.
		/// </summary>
		public Control DefaultFocusableControl
		{
			get
			{
				return this.YGR;
			}
		}

		/// <summary>
		/// Teardown order matters. Proxy handlers come off before the abort, then the search
		/// window, the uploader and the lists are emptied. Bindings and `DataContext` values are
		/// cleared before the fields that hold the controls are set to null.
		/// </summary>
		public void Dispose()
		{
			if (this.JJY != null)
			{
				this.JJY.getProfileAddSearchDetailsCompleted -= new EventHandler<getProfileAddSearchDetailsCompletedEventArgs>(this._Proxy_getProfileAddSearchDetailsCompleted);
				this.JJY.getClientAddStatusCompleted -= new EventHandler<getClientAddStatusCompletedEventArgs>(this._Proxy_getClientAddStatusCompleted);
				this.JJY.getCCMClientListCompleted -= new EventHandler<getCCMClientListCompletedEventArgs>(this._Proxy_getCCMClientListCompleted);
				this.JJY.getccmClientDetailViewCompleted -= new EventHandler<getccmClientDetailViewCompletedEventArgs>(this._Proxy_getccmClientDetailViewCompleted);
				this.JJY.LDDispatchCompleted -= new EventHandler<LDDispatchCompletedEventArgs>(this._Proxy_LDDispatchCompleted);
				this.JJY.SaveRecordCompleted -= new EventHandler<SaveRecordCompletedEventArgs>(this._Proxy_SaveRecordCompleted);
				this.JJY.GetFormTypeDetailsCompleted -= new EventHandler<GetFormTypeDetailsCompletedEventArgs>(this._Proxy_GetFormTypeDetailsCompleted);
				// The completion handlers are removed before aborting, so no completion handler on
				// this control runs against a half-disposed screen.
				this.JJY.Abort();
				this.JJY = null;
			}
			if (this.FJY != null)
			{
				this.FJY.RadioButtonChecked -= new EventHandler(this.gcSearch_RadioButtonChecked);
				this.FJY.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(this.KCD);
				// Columns and item sources are cleared on both the search window and its inner
				// grid, since each holds its own binding.
				this.FJY.Columns.Clear();
				this.FJY.ItemsSource = null;
				this.FJY.GridControl.ItemsSource = null;
				this.FJY.GridControl.Columns.Clear();
				this.FJY = null;
			}
			if (this.FHZ != null)
			{
				this.FHZ.UploadError -= new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(this.objUploader_UploadError);
				this.FHZ.FileUploadCompleted -= new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(this.objUploader_FileUploadCompleted);
				this.FHZ = null;
			}
			this.ProfileChangeContext = null;
			this.YSY = null;
			this.MO = null;
			this.HGR = null;
			this.NGR = null;
			this.WSY = null;
			this.QVY = null;
			this.YVY = null;
			this.YJY = null;
			this.ZVY = null;
			this.PJY = null;
			this.MSY = null;
			base.Loaded -= new RoutedEventHandler(this.BaseControl_Loaded);
			// Each list is emptied with `Clear` before its field is nulled. `Clear` empties the
			// list object itself, so any other holder of the same list also sees it empty.
			if (this.UOY != null)
			{
				this.UOY.Clear();
				this.UOY = null;
			}
			if (this.GVY != null)
			{
				this.GVY.Clear();
				this.GVY = null;
			}
			if (this.POY != null)
			{
				this.POY.Clear();
				this.POY = null;
			}
			if (this.NOY != null)
			{
				this.NOY.Clear();
				this.NOY = null;
			}
			if (this.TOY != null)
			{
				this.TOY.Clear();
				this.TOY = null;
			}
			if (this.OBY != null)
			{
				this.OBY.Clear();
				this.OBY = null;
			}
			if (this.VBY != null)
			{
				this.VBY.Clear();
				this.VBY = null;
			}
			if (this.BBY != null)
			{
				this.BBY.Clear();
				this.BBY = null;
			}
			if (this.RVY != null)
			{
				this.RVY.Clear();
				this.RVY = null;
			}
			if (this.MVY != null)
			{
				this.MVY.Clear();
				this.MVY = null;
			}
			if (this.NBY != null)
			{
				this.NBY.Clear();
				this.NBY = null;
			}
			if (this.TBY != null)
			{
				this.TBY.Clear();
				this.TBY = null;
			}
			if (this.GOY != null)
			{
				this.GOY.Clear();
				this.GOY = null;
			}
			if (this.ZOY != null)
			{
				this.ZOY.Clear();
				this.ZOY = null;
			}
			if (this.MOY != null)
			{
				this.MOY.Clear();
				this.MOY = null;
			}
			if (this.AOY != null)
			{
				this.AOY.Clear();
				this.AOY = null;
			}
			if (this.OOY != null)
			{
				this.OOY.Clear();
				this.OOY = null;
			}
			if (this.XAY != null)
			{
				this.XAY.Clear();
				this.XAY = null;
			}
			if (this.FSY != null)
			{
				this.FSY.Clear();
				this.FSY = null;
			}
			if (this.YHY != null)
			{
				this.YHY.Clear();
				this.YHY = null;
			}
			// From here on, fields such as `NB`, the panel controls, `HSY`, `USY` and the editors
			// are used without null checks, so they must still be set when `Dispose` runs.
			this.NB.Clear();
			this.NB = null;
			this.AVY = (this.LVY = null);
			this.CVY = (this.UVY = (this.XVY = null));
			this.PVY = (this.TVY = (this.NVY = null));
			this.VVY = (this.OVY = (this.BVY = null));
			this.GBY = (this.SVY = null);
			this.ZBY = (this.RBY = (this.YBY = null));
			this.DBY = (this.FBY = null);
			this.JBY = (this.WBY = null);
			this.IBY = (this.KBY = null);
			this.EBY = (this.HBY = null);
			this.MBY = (this.QBY = null);
			this.LBY = (this.ABY = null);
			this.XBY = (this.CBY = null);
			this.PBY = (this.UBY = null);
			this.DOY = (this.ROY = null);
			this.WOY = (this.FOY = null);
			this.KOY = (this.JOY = null);
			this.HOY = (this.IOY = null);
			this.COY = (this.LOY = null);
			this.QOY = (this.EOY = null);
			this.XOY = null;
			this.VOY = null;
			this.SBY = null;
			this.YOY = null;
			this.CAY = null;
			this.BOY = null;
			// The data sources on the child panels are set to null so those panels no longer hold
			// the profile records once their references are dropped.
			this.MGR.DataContextSource = null;
			this.AGR.DataContextSource = null;
			this.AGR.DataContextSourcePermanent = null;
			this.AGR.DataContextSourceCorres = null;
			this.AGR.DataContextSourceDormantActivation = null;
			this.AGR.DataContextSourcepanupdation = null;
			this.AGR.DataContextSourceContract = null;
			this.AGR.DataContextSourceSMS = null;
			this.LGR.DataContextSource = null;
			this.LGR.DataContextSourceGuardian = null;
			this.UGR.DataContextSource = null;
			this.UGR.DataContextSourceTrdDPActivation = null;
			this.UGR.DataContextAuthorised = null;
			this.PGR.DataContextSourceAnnualIncome = null;
			this.PGR.DataContextSourceDiet = null;
			this.CGR.DataSource = null;
			this.CGR.DataSourceDP = null;
			this.CGR.DataSourceExposure = null;
			this.MGR = null;
			this.AGR = null;
			this.LGR = null;
			this.UGR = null;
			this.PGR = null;
			this.CGR = null;
			this.XGR = null;
			// Pager, backstage, dispatch button and editor handlers are detached while the fields
			// still point at the controls; after nulling, they could not be reached.
			this.HSY.PagerIndexChanged -= new MyPager.PageIndexhandler(this.myPagerCtrl_PagerIndexChanged);
			this.HSY = null;
			this.USY.SelectedTabChanged -= new RibbonPropertyChangedEventHandler(this.myBackStageCtrl_SelectedTabChanged);
			this.USY = null;
			this.IGR.Click -= new EventHandler(this.btnDispatch_Click);
			this.IGR = null;
			this.DSY = (this.RSY = null);
			this.VKY.LostFocus -= new RoutedEventHandler(this.txtClientPan_LostFocus);
			this.RGR.PopupClosed -= new ClosePopupEventHandler(this.cbcExchange_PopupClosed);
			this.CSY.LostFocus -= new RoutedEventHandler(this.cmbFormType_LostFocus);
			this.CSY.SelectedIndexChanged -= new RoutedEventHandler(this.cmbFormType_SelectedIndexChanged);
			this.RGR.SelectedIndexChanged -= new RoutedEventHandler(this.txtClientboid_SelectedIndexChanged);
            // The edit value is cleared before the chained assignment sets all four combos'
            // `ItemsSource` to null.
            this.RGR.EditValue = null;
			this.RGR.ItemsSource = (this.EGR.ItemsSource = (this.QSY.ItemsSource = (this.CSY.ItemsSource = null)));
			this.EGR.Text = null;
			this.RGR = (this.EGR = (this.QSY = (this.CSY = null)));
            this.YGR.EditValue = (this.FGR.EditValue = null);
			this.YGR = (this.FGR = (this.DGR = (this.WGR = (this.KGR = (this.LSY = (this.WNZ = (this.VKY = null)))))));
			this.CJY.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(this.cboClientCode_SearchClicked);
			this.CJY = null;
			this.JGR.IsChecked = null;
			this.JGR = null;
            // Tab contents are set to null before the tab fields are, so each tab releases its
            // panel.
            this.GGR.TabContent = (this.TSY.TabContent = (this.PSY.TabContent = (this.OSY.TabContent = (this.NSY.TabContent = (this.SSY.TabContent = (this.VSY.TabContent = (this.BSY.TabContent = null)))))));
			this.GGR = (this.TSY = (this.PSY = (this.OSY = (this.NSY = (this.SSY = (this.VSY = (this.BSY = null)))))));
			this.NKY.Children.Clear();
			this.ASY.Children.Clear();
			this.XSY.Children.Clear();
			this.ESY.Children.Clear();
			this.ZGR.Children.Clear();
			this.QGR.Children.Clear();
			this.QGR = (this.ZGR = (this.ESY = (this.XSY = (this.ASY = (this.NKY = null)))));
			// The counters reset to 0, including `FVY`, which `IsCommonClient` compares against.
			this.FVY = (this.IVY = (this.JVY = 0));
			this.ZSY = (this.HJY = (this.SOY = (this.QJY = (this.lcUccClient = (this.EVY = (this.HVY = (this.NPZ = (this.KVY = (this.MAZ = (this.WVY = (this.DVY = (this.JO = (this.IO = (this.WO = (this.KO = (this.HO = (this.EO = null)))))))))))))))));
			// `DataContext` is cleared on both containers and on this control before their
			// children are removed.
			this.FWZ.DataContext = (this.PO.DataContext = (this.DataContext = null));
			this.FWZ.Children.Clear();
			this.FWZ = null;
			this.PO.Children.Clear();
			this.PO = null;
			// Clearing `Content` detaches the remaining visual tree from this control.
			base.Content = null;
		}

		public MyBackStage GetBackStageControl()
		{
			return null;
		}

		public Operations GetCRUDControl()
		{
			return this.PJY;
		}

		/// <summary>
		/// Routes the add, search, edit, save, cancel, validate and info actions of the
		/// `Operations` control `PJY` to this screen's methods. `PJY` must be non-null, so this
		/// runs before `Dispose`.
		/// </summary>
		public void IntializeCRUD()
		{
			this.PJY.AddFunc = new Func<bool>(this.TND);
			this.PJY.SearchFunc = new Func<bool>(this.XND);
			this.PJY.EditFunc = new Func<bool>(this.QLD);
			this.PJY.SaveFunc = new Func<bool>(this.LLD);
			this.PJY.CancelFunc = new Func<bool>(this.DTD);
			this.PJY.ValidateFunc = new Func<bool>(this.PXD);
			this.PJY.InfoFunc = new Func<bool>(this.MSR);
		}

		public object GetExcelParameters()
		{
			return null;
		}

		/// <summary>
		/// String `==` compares ordinally and is case sensitive, so `"ab12"` does not match
		/// `"AB12"`.
		/// </summary>
		private bool IsSelectedClientBoid(modClientBOID boid)
		{
			return boid.CCLIENTBOID == this.RGR.Text;
		}

		private static string GetDpId(modClientBOID boid)
		{
			return boid.CDPID;
		}

		/// <summary>
		/// A filter passes when its form number equals the selected one, or when its request number
		/// is 4 whatever its form. For example, with `EditValue` 7, a filter with `NFORMNO` 3 and
		/// `NREQUESTNO` 4 passes. The cast throws unless `EditValue` holds a boxed `int`.
		/// </summary>
		private bool MatchesFormTypeOrRequestFour(modFormTypeFilterDetails filter)
		{
			return filter.NFORMNO == (int)this.CSY.EditValue || filter.NREQUESTNO == 4;
		}

		/// <summary>
		/// This is the same check without the request number 4 exception, so only exact form
		/// matches pass.
		/// </summary>
		private bool MatchesFormType(modFormTypeFilterDetails filter)
		{
			return filter.NFORMNO == (int)this.CSY.EditValue;
		}

		private bool IsCurrentClientBoid(modClientBOID boid)
		{
			return boid.CCLIENTBOID == this.RGR.Text;
		}

		private static string SelectDpId(modClientBOID boid)
		{
			return boid.CDPID;
		}

		/// <summary>
		/// Compares against the form type recorded on `ZVY`, not the value now selected in `CSY`.
		/// </summary>
		private bool IsGridFormType(modFormTypeDetails formType)
		{
			return formType.NFORMNO == this.ZVY.GridFormType;
		}

		private bool MatchesGridFormType(modFormTypeDetails formType)
		{
			return formType.NFORMNO == this.ZVY.GridFormType;
		}

		private bool IsEditedClientBoid(modClientBOID boid)
		{
			return boid.CCLIENTBOID == this.RGR.Text;
		}

		private static string ReadDpId(modClientBOID boid)
		{
			return boid.CDPID;
		}

		/// <summary>
		/// Matches on the common client number held in `FVY`, which is 0 after `Dispose`.
		/// </summary>
		private bool IsCommonClient(modCCMClientlist client)
		{
			return client.CommonClientNo == this.FVY;
		}

		private static int GetTransNumber(modCCMClientlist client)
		{
			return client.TransNumber;
		}

		/// <summary>
		/// Matches the record's `LDCode` to `DVY` using ordinal string equality.
		/// </summary>
		private bool MatchesClientCode(modCCMClientlist client)
		{
			return client.LDCode == this.DVY;
		}

		private static int ReadTransNumber(modCCMClientlist client)
		{
			return client.TransNumber;
		}

		/// <summary>
		/// Runs when the income consent message closes. A null `CloseFlag` counts as not confirmed.
		/// Confirming marks consent `"T"` and stamps the net worth date with the current time.
		/// Otherwise consent becomes `"F"`, tab 5 is selected, the transaction is cancelled and the
		/// tab is renamed.
		/// </summary>
		private void OnIncomeConsentMessageClosed(object src, EventArgs res)
		{
			bool flagSet = AppControls.MyMessageHelper.CloseFlag != null && AppControls.MyMessageHelper.CloseFlag.GetValueOrDefault();
			if (flagSet)
			{
				this.EOY.tcIncomeconset = "T";
				this.EOY._DNETWORTHDATE = DateTime.Now;
			}
			else
			{
				this.EOY.tcIncomeconset = "F";
				this.USY.SelectedTabIndex = 5;
				this.PJY.CancelTransaction();
				this.USY.SelectedTab.Name = "GZGR";
				// The tab change, cancel and rename happen before the handler is added back. A
				// `SelectedTabChanged` raised by those steps therefore does not reach
				// `myBackStageCtrl_SelectedTabChanged` through this subscription.
				this.USY.SelectedTabChanged += new RibbonPropertyChangedEventHandler(this.myBackStageCtrl_SelectedTabChanged);
			}
		}

		private static string GetOptionName(modOptionlist option)
		{
			return option.OptionName;
		}

		private static bool IsPoaNotDeleted(modProfilePOAActivation poa)
		{
			return poa.DeletePOA == 0;
		}

		/// <summary>
		/// The non-short-circuit `&amp;` evaluates both sides. `ToLower` makes `"Default"` and
		/// `"DEFAULT"` count as the default account, so such a row fails this test even when
		/// `IsUpdate` is true.
		/// </summary>
		private static bool IsUpdatedNonDefaultBank(modProfileBankDetails bank)
		{
			return bank.CTRADEDPACCOUNT.ToLower() != "default" & bank.IsUpdate;
		}

		private static bool IsNonDefaultBank(modProfileBankDetails bank)
		{
			return bank.CTRADEDPACCOUNT.ToLower() != "default";
		}

		private static bool IsNewBank(modProfileBankDetails bank)
		{
			return !bank.IsUpdate;
		}

		/// <summary>
		/// The same culture-sensitive, case-insensitive test as `IsDefaultTradeBank`. A null
		/// `CTRADEDPACCOUNT` makes `ToLower` throw.
		/// </summary>
		private static bool IsDefaultBank(modProfileBankDetails bank)
		{
			return bank.CTRADEDPACCOUNT.ToLower() == "default";
		}

		private static bool IsDefaultTradeBank(modProfileBankDetails bank)
		{
			return bank.CTRADEDPACCOUNT.ToLower() == "default";
		}

		/// <summary>
		/// `IsUpdate` separates existing DP rows from new ones, and `IsNewDp` returns its negation.
		/// </summary>
		private static bool IsUpdatedDp(modProfileDPDetails dp)
		{
			return dp.IsUpdate;
		}

		private static bool IsNewDp(modProfileDPDetails dp)
		{
			return !dp.IsUpdate;
		}

		/// <summary>
		/// A segment counts only when its trimmed flag is exactly `"T"` and its trimmed item is one
		/// of ten exact codes. For example, `" NSECASH "` passes after `Trim`, but `"nsecash"`
		/// fails because `Equals` is case sensitive.
		/// </summary>
		private static bool IsActiveExchangeSegment(modClientCommodityDetails commodity)
		{
			return commodity.cFlag.Trim().Equals("T") && (commodity.cCommItem.Trim().Equals("NSECASH") || commodity.cCommItem.Trim().Equals("NSEDERV") || commodity.cCommItem.Trim().Equals("NSECURR") || commodity.cCommItem.Trim().Equals("NSESLBM") || commodity.cCommItem.Trim().Equals("BSECASH") || commodity.cCommItem.Trim().Equals("BSEDERV") || commodity.cCommItem.Trim().Equals("MCXDERV") || commodity.cCommItem.Trim().Equals("NCDEX") || commodity.cCommItem.Trim().Equals("COMMITEM09") || commodity.cCommItem.Trim().Equals("COMMITEM10"));
		}
	}
}
