/*
 * Fills a report's filter pickers from one asynchronous service result and routes toolbar buttons
 * to report actions. The completion handler decompresses a container list whose first four entries
 * feed, in order, the exchange, book type, product and firm pickers. Book types shown depend on
 * which exchanges are selected. The handlers share fields declared elsewhere in this partial
 * class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using AppControls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using Microsoft.Win32;
using Model;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
	public partial class CashSegCumulative : BaseControl, IBaseControl
	{
		/// <summary>
		/// Expects container entries at positions 0 to 3 to hold exchanges, book types, products
		/// and firms.
		/// </summary>
		void appQry_getCashSegmentCumulCompleted(object sender, getCashSegmentCumulCompletedEventArgs e)
		{
			List<Booktype> booktupelist;
			PDZ = new System.Collections.Generic.List<ListContainer>();
			// Short-circuit order matters: decompression runs only when the error check returns
			// true.
			if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.GetDeCompressedData<List<ListContainer>>(e.Result, e.Error, out PDZ))
			{
				JWZ.ItemsSource = DeCompressor.GetDeCompressedData<List<ExchangeMaster>>(PDZ[0].ListItem);
				JWZ.DisplayMember = "CODE";
				JWZ.ValueMember = "CODE";
				JWZ.SelectAllItems();

				UDZ = new System.Collections.Generic.List<Model.Booktype>();
				foreach (var item in JWZ.SelectedItems)
				{
					NDZ = (ExchangeMaster)item;

					// Keeps only the book types whose Code matches a selected exchange's CODE; the
					// book type list is decompressed again on each pass.
					UDZ.AddRange((DeCompressor.GetDeCompressedData<List<Booktype>>(PDZ[1].ListItem)).Where(GZ => GZ.Code == NDZ.CODE).ToList().Distinct());
				}
				// Keeps the first entry per BookType and sorts by it, so two exchanges that both
				// carry book type "X" give a single "X".
				var lstdistinct = UDZ.GroupBy(GZ => GZ.BookType).Select(GZ => GZ.First()).OrderBy(GZ => GZ.BookType);

				KWZ.ItemsSource = booktupelist = lstdistinct.ToList();
				KWZ.DisplayMember = "BookType";
				KWZ.ValueMember = "BookType";
				KWZ.SelectAllItems();
				// Holds the full, unfiltered book type list alongside the filtered picker list.
				QDZ = DeCompressor.GetDeCompressedData<List<Booktype>>(PDZ[1].ListItem);
				NWZ.ItemsSource = MDZ = DeCompressor.GetDeCompressedData<List<ProductMaster>>(PDZ[2].ListItem);
				// Needs at least one product, because index 0 is read.
				objClientListCriteria.ProductCode = MDZ[0].NPRODUCTCODE;
				NWZ.DisplayMember = "CPRODUCTNAME";
				NWZ.ValueMember = "CPRODUCTCODE";
				NWZ.SelectAllItems();
				PWZ.ItemsSource = ADZ = DeCompressor.GetDeCompressedData<List<FirmMasterEntity>>(PDZ[3].ListItem);
				// First() throws if no firm matches the current company's firm number.
				PWZ.SelectedItem = ADZ.Where(GZ => GZ.CUSERFIRMCODE.Equals(CurrentCompany.Firmnumber)).First();
				// The selected index is used to read the matching firm's original code into the
				// settings.
				AppControls.MySettings.CurrCompany = ADZ[PWZ.SelectedIndex].CORIGINALFIRM;
			}
			// Cleared whether or not the load succeeded.
			ShowTimer = false;
		}
		void LoadControl()
		{
			JWZ.Focus();
		}
		#region Events

	
		private void appMsg_CloseEvent(object src1, EventArgs res)
		{
			// When the close flag is set, opens a modal PAN dialog for the first client in the
			// list; otherwise sets UFZ to true.
			if (MyMessageHelper.CloseFlag == true)
			{
				UFZ = false;
				MyDxWindow window = new MyDxWindow() { WindowStartupLocation = WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.NoResize, SizeToContent = SizeToContent.WidthAndHeight, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Title = "Limit Defination" };
				PFZ = new Common.ClientPAN(listClients[0].PANNumber, window);
				window.Content = PFZ;
				window._CurrActionControl = PFZ.@this;
				PFZ.OkClickEvent += new System.EventHandler(objClientPANForm_OkClickEvent);
				PFZ.CloseEvent += new System.EventHandler(objClientPANForm_CloseEvent);
				bool? dialogResult = window.ShowDialog();
			}
			else
			{
				UFZ = true;
			}
		}
		
		#endregion

		#region Toolbar Events
		/// <summary>
		/// Each toolbar handler runs one action and always returns true.
		/// </summary>
		private bool tbrExportToCSV_ButtonClick()
		{
			tbrExport();
			return true;
		}
		private bool tbrPrint_ButtonClick()
		{
			Print();
			return true;
		}
		private bool tbrView_ButtonClick()
		{
			ViewReport();
			return true;
		}
		private bool tbrClear_ButtonClick()
		{
			ClearForm();
			return true;
		}
		private bool tbrExportToExcel_ButtonClick()
		{
			ExportToExcel();
			return true;
		}
		private bool tbrPreview_ButtonClick()
		{
			PrintPreview();
			return true;
		}
		private bool tbrExit_ButtonClick()
		{
			ExitForm();
			return true;
		}
		#endregion
	}
}
