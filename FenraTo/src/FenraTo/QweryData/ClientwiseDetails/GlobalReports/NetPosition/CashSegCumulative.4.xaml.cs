/*
 * Sets up a cash-segment cumulative report view whose layout is chosen by the OptionType string.
 * FillDetails decides which panels show and which sort options are offered, starts an asynchronous
 * service request keyed by OptionType whose result is handled by ap, and then hands QYD to
 * DelayedExecute. GenerateSearchClmns and GenerateGridClmns each pick six field names per option
 * into the shared fields WO, IO, HO, NFZ, KO and EO and pass them to a SearchBox's Generate. The
 * first builds a BrowsePopup's grid and the second builds the main grid AJZ, and both then adjust
 * date and icon columns by name. Because both methods overwrite those six shared fields, whichever
 * ran last decides their values. FilterClients narrows listClients by CLGRP code, and
 * displayClientPane empties the client list and the grid sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.LayoutControl;
using Model;
using AppControls;
using System.ServiceModel;
using FenraTo.QueryDataProxy;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using System.Linq.Expressions;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.XtraPrinting;
using DevExpress.Data;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        /// <summary>
        /// Runs the same steps for every OptionType: both lists are reset and the service request
        /// is sent even for options that match neither branch, such as RemAggTxn, RemAggNetX,
        /// RemCliNet or Honour.
        /// </summary>
        public void FillDetails()
        {
            ADZ = new List<FirmMasterEntity>();
            MDZ = new List<ProductMaster>();

            if ((OptionType == "DPFirmDetails")
                   || (OptionType == "ScripWise")
                   || (OptionType == "MF"))
            {
                TabHeader = "Cumulative";
                // Both panels start collapsed for all three options, so DPFirmDetails keeps them
                // hidden while ScripWise and MF reopen only LWZ just below.
                LWZ.Visibility = OWZ.Visibility = Visibility.Collapsed;
                if (OptionType == "ScripWise"
                  || (OptionType == "MF"))
                {
                    LWZ.Visibility = Visibility.Visible;
                    CWZ.Content = "As On"; CWZ.IsChecked = false;
                    
                    if (OptionType == "MF")
                    {
                        // The default SortingCostCalcBy set further down, STTNGTYPE, is the field
                        // of the first entry here, so the criteria start out matching the
                        // Settlement choice.
                        YWZ = new List<CostCalcSorting>();
                        YWZ.Add(new CostCalcSorting { SortingBy = "Settlement", SortingField = "STTNGTYPE" });
                        YWZ.Add(new CostCalcSorting { SortingBy = "Client", SortingField = "CLTCLNT" });
                        YWZ.Add(new CostCalcSorting { SortingBy = "Name", SortingField = "CLTNAME2" });
                        YWZ.Add(new CostCalcSorting { SortingBy = "Location", SortingField = "MGROUPNAME1" });

                        RJZ.ItemsSource = YWZ;
                        objClientListCriteria.SortingCostCalcBy = "STTNGTYPE";
                    }
                    else if (OptionType == "ScripWise")
                    {
                        // Unlike the MF branch, this one sets no default sort field on
                        // objClientListCriteria. Its list lives only as AWZ's items source.
                        var FinancialSort = new List<FinancialSorting>();
                        FinancialSort.Add(new FinancialSorting { SortingBy = "Symbol", SortingField = "SECNTSCSYM" });
                        FinancialSort.Add(new FinancialSorting { SortingBy = "ISIN", SortingField = "SECNTISIN" });
                        FinancialSort.Add(new FinancialSorting { SortingBy = "Seg Name", SortingField = "EXESEGNAME" });

                        AWZ.ItemsSource = FinancialSort;
                        
                    }
                   
                }
            }
            else if (OptionType == "RemCliTxn" || OptionType == "FundPosition_Email")
            {
                EWZ.Visibility = Visibility.Visible;
                // Only the display text STr1 is filled in, so the control shows the two choices
                // "Date" and "Settlement".
                var items = new List<tbllds>();
                items.Add(new tbllds { STr1 = "Date" });
                items.Add(new tbllds { STr1 = "Settlement" });
                QWZ.ItemsSource = items;

            }

            // The request is keyed only by OptionType. Its completion goes to ap, which is
            // subscribed after the async call has been issued.
            RYZ = FenraTo.ClientWiseDetails.AppWideFill.fillDataService.GetChannel();
            RYZ.getCashSegmentCumulAsync(OptionType);
            RYZ.getCashSegmentCumulCompleted += new EventHandler<getCashSegmentCumulCompletedEventArgs>(ap);
            this.DelayedExecute(QYD);
        }

        #region Filter Clients

        /// <summary>
        /// With listClients null or empty, TDZ is left as it was. With a value other than 1, 2 or
        /// 3, including 0 or a negative number, every client is kept.
        /// </summary>
        private void FilterClients(int ClientType)
        {
            if (listClients != null)
            {
                if (listClients.Count > 0)
                {
                    //1-Major 2-Non Major 3-N.I 4-ALL
                    if (ClientType == 1)
                        TDZ = listClients.Where(tt => tt.CLGRP == "M01" || tt.CLGRP == "M" || tt.CLGRP == "H" || tt.CLGRP == "H01" || tt.CLGRP == "N" || tt.CLGRP == "H02" || tt.CLGRP == "H03" || tt.CLGRP == "N01" || tt.CLGRP == "N02" || tt.CLGRP == "N03" || tt.CLGRP == "N1" || tt.CLGRP == "N2" || tt.CLGRP == "N3").ToList();
                    else if (ClientType == 2)
                        TDZ = listClients.Where(tt => tt.CLGRP == "NM" || tt.CLGRP == "NM01" || tt.CLGRP == "X" || tt.CLGRP == "Z" || tt.CLGRP == "X01" || tt.CLGRP == "X02" || tt.CLGRP == "X03" || tt.CLGRP == "Z01" || tt.CLGRP == "Z02" || tt.CLGRP == "Z03" || tt.CLGRP == "N4" || tt.CLGRP == "Z1" || tt.CLGRP == "Z2").ToList();
                    else if (ClientType == 3)
                        TDZ = listClients.Where(tt => tt.CLGRP == "NI").ToList();
                    else
                        TDZ = listClients.Where(tt => 1 == 1).ToList();

                    // When the filter matches no client, TDZ becomes an empty list and neither SZD
                    // nor WYD is called.
                    if (TDZ.Count > 0)
                    {
                        // Only the first client of the filtered list is passed on, with false as
                        // the second argument.
                        SZD(TDZ[0], false);
                        WYD();
                    }
                }
            }
        }
        #endregion

        #region ClientPane / Summary Lines

        private void displayClientPane()
        {
            //Initialize Client & Transctions
            KJZ.IsEnabled = false;
            // The same new empty list becomes both the items source of KJZ and the listClients
            // field, so FilterClients sees no clients until listClients is assigned again.
            KJZ.ItemsSource = listClients = new List<ClientEntity>();

            if (objClientListCriteria != null)
                objClientListCriteria.FIBSACCT = objClientListCriteria.OOWNCODE = null;
            AJZ.ItemsSource = listNetFinalDel = new List<CashSegmentCumulativeSC>();
            // Both result lists are reset, but this second assignment replaces the first, so AJZ
            // ends up bound to the empty transaction list.
            AJZ.ItemsSource = listTransFinalDel = new List<CashTransactionSegSC>();
        }
        #endregion

        #region SearchBox

        private void GenerateSearchClmns()
        {
            // The six field names are cleared first, so an OptionType not listed in the switch
            // reaches Generate with empty strings.
            WO = IO = HO = NFZ = KO = EO = string.Empty;

            EFZ = new BrowsePopup();
            // The column set is built only when the new popup's grid has no columns yet. Otherwise
            // the whole method body is skipped.
            if (EFZ.GridControl.Columns.Count == 0)
            {
                switch (OptionType)
                {
                    case "DPFirmDetails":
                    case "RemAggTxn":
                    case "ScripWise":
                    case "MF":
                    case "RemCliTxn":
                    case "RemAggNetX":
                    case "RemCliNet":
                    case "FundPosition_Email":
                    case "Honour":
                        // The case labels only admit the known options. The field names themselves
                        // are chosen by the if chain inside.
                        if (OptionType == "DPFirmDetails")
                        {
                            WO = "DPMaster_AvailData";
                            IO = "DPMaster_AvailNo";

                            HO = "DPMaster_AvailDate";
                            NFZ = "DPMaster_AvailData";

                            KO = "DPMaster_DumpData";
                            EO = "DPMaster_DumpNo";
                        }
                        else if (OptionType == "RemAggTxn" || OptionType == "ScripWise" || OptionType == "MF")
                        {
                            // For example, with OptionType "MF" this gives WO and NFZ
                            // "RemNet_CLTDESC", IO and HO "RemNet_CLTCD", and KO and EO
                            // "RemNet_AMT".
                            WO = "RemNet_CLTDESC";
                            IO = "RemNet_CLTCD";

                            HO = "RemNet_CLTCD";
                            NFZ = "RemNet_CLTDESC";

                            KO = "RemNet_AMT";
                            EO = "RemNet_AMT";
                        }
                        else if (OptionType == "RemCliTxn")
                        {
                            WO = "RemNet_TRDDT";
                            IO = "RemNet_ORDID";

                            HO = "RemNet_Classification";
                            NFZ = "RemNet_CLTDESC";

                            KO = "RemNet_AMT";
                            EO = "RemNet_AMT";

                        }
                        else if (OptionType == "RemAggNetX" || OptionType == "RemCliNet")
                        {
                            WO = "TradeCode";
                            IO = "Family_Name";

                            HO = "TradeCode";
                            NFZ = "Family_Name";

                            KO = "NetAmt";
                            EO = "NetVal";
                        }
                        else if (OptionType == "FundPosition_Email")
                        {
                            WO = "FundsPosition_Date";
                            IO = "FundsPosition_Client";

                            HO = "FundsPosition_Date";
                            NFZ = "FundsPosition_Client";

                            KO = "FundsPosition_Opening";
                            EO = "Cust_Name";
                        }
                        else if (OptionType == "Honour")
                        {

                            WO = "RemNet_CLTDESC";
                            IO = "RemNet_CLTCD";

                            HO = "RemNet_CLTCD";
                            NFZ = "RemNet_CLTDESC";

                            KO = "RemNet_ENDNET";
                            EO = "RemNet_NETSIGN";

                        }
                        break;
                }

                TFZ = new AppControls.SearchBox();
                // The steps below look columns up by field name on the grid that Generate has just
                // filled, so these names must exist for the matching options.
                TFZ.Generate(WO, IO, HO, NFZ, KO, EO, EFZ.GridControl);

                //Default Format Masking for Null Datetime columns
                if (OptionType == "RemAggNetX" || OptionType == "RemCliNet" || OptionType == "Honour")
                {
                    // Using DateTime.MinValue as the null value with empty null text makes a
                    // missing settlement date show as a blank cell.
                    EFZ.GridControl.Columns["SCH_SETTDATE"].EditSettings.NullValue = DateTime.MinValue;
                    EFZ.GridControl.Columns["SCH_SETTDATE"].EditSettings.NullText = "";
                }

                // Every option other than RemCliTxn and RemAggNetX gets the blank trade-date
                // masking, including FundPosition_Email and DPFirmDetails.
                if (OptionType != "RemCliTxn" && OptionType != "RemAggNetX")
                {
                    EFZ.GridControl.Columns["RemNet_TRDDT"].EditSettings.NullValue = DateTime.MinValue;
                    EFZ.GridControl.Columns["RemNet_TRDDT"].EditSettings.NullText = "";
                }

                if (OptionType == "RemAggTxn" || OptionType == "ScripWise" || OptionType == "MF")
                {
                    // Both amount-related columns share one icon template, taken from the
                    // control's resources.
                    EFZ.GridControl.Columns["RemNet_AMT"].DisplayTemplate = Resources["IconColTemplateEmthead"] as ControlTemplate;
                    EFZ.GridControl.Columns["RemNet_NETSIGN"].DisplayTemplate = Resources["IconColTemplateEmthead"] as ControlTemplate;

                }


                if (OptionType == "FundPosition_Email")
                {

                    // The segment columns show an icon template, and a missing date is shown
                    // blank.
                    EFZ.GridControl.Columns["FundsPosition_Segment"].DisplayTemplate = Resources["IconColTemplateIcon"] as ControlTemplate;
                    EFZ.GridControl.Columns["Segment_Name"].DisplayTemplate = Resources["IconColTemplateIcon"] as ControlTemplate;
                    EFZ.GridControl.Columns["FundsPosition_Date"].EditSettings.NullValue = DateTime.MinValue;
                    EFZ.GridControl.Columns["FundsPosition_Date"].EditSettings.NullText = string.Empty;
                }
            }

        }

        private void GenerateGridClmns()
        {
            // A new SearchBox is created on every call, while the six shared field names are
            // overwritten from the empty strings.
            WO = IO = HO = NFZ = KO = EO = string.Empty;
            MO = new AppControls.SearchBox();

            switch (OptionType)
            {
                case "DPFirmDetails":
                case "RemAggTxn":
                case "ScripWise":
                case "MF":
                case "RemCliTxn":
                case "RemAggNetX":
                case "RemCliNet":
                case "FundPosition_Email":
                case "Honour":
                    if (OptionType == "DPFirmDetails")
                    {
                        WO = "DPMaster_AvailData";
                        IO = "DPMaster_AvailNo";

                        HO = "DPMaster_AvailDate";
                        NFZ = "DPMaster_AvailData";

                        KO = "DPMaster_DumpData";
                        EO = "DPMaster_DumpNo";
                    }
                    else if (OptionType == "RemAggTxn" || OptionType == "ScripWise" || OptionType == "MF")
                    {
                        WO = "RemNet_CLTDESC";
                        IO = "RemNet_CLTCD";

                        // Here HO and NFZ repeat the description field. In GenerateSearchClmns, HO
                        // took the client code instead.
                        HO = NFZ = WO;

                        KO = EO = "RemNet_AMT";
                    }
                    else if (OptionType == "RemCliTxn")
                    {
                        WO = "RemNet_TRDDT";
                        IO = "RemNet_ORDID";

                        HO = "RemNet_Classification";
                        // For RemCliTxn, HO and NFZ are both "RemNet_Classification", and KO and
                        // EO are both "RemNet_AMT".
                        NFZ = HO;

                        KO = "RemNet_AMT";
                        EO = "RemNet_AMT";

                    }
                    else if (OptionType == "RemAggNetX" || OptionType == "RemCliNet")
                    {
                        WO = "Description";
                        IO = "Series_Name";

                        HO = NFZ = WO;
                        KO = EO = "NetValue";
                    }
                    else if (OptionType == "FundPosition_Email")
                    {
                        WO = "FundsPosition_Date";
                        IO = "FundsPosition_Client";

                        HO = "FundsPosition_Date";
                        NFZ = "FundsPosition_Client";

                        KO = "FundsPosition_Opening";
                        EO = "Cust_Name";
                    }

                    else if (OptionType == "Honour")
                    {
                        // For Honour, WO, HO and NFZ are "Description", while IO, KO and EO are
                        // "Trade_No".
                        WO="Description";
                        IO="Trade_No";

                        HO = NFZ = WO;
                        KO = EO = IO;
                    }

                    break;
            }

            // The columns are generated on the main grid AJZ instead of a popup grid, so the name
            // lookups that follow act on AJZ.
            MO.Generate(WO, IO, HO, NFZ, KO, EO, AJZ);

            //Default Format Masking for Null Datetime columns
            if (OptionType == "RemAggNetX" || OptionType == "RemCliNet" || OptionType == "Honour")
            {
                AJZ.Columns["SCH_SETTDATE"].EditSettings.NullValue = DateTime.MinValue;
                AJZ.Columns["SCH_SETTDATE"].EditSettings.NullText = string.Empty;
            }

            // Unlike GenerateSearchClmns, FundPosition_Email is also excluded here, so its
            // trade-date column keeps its default null display.
            if (OptionType != "RemCliTxn" && OptionType != "RemAggNetX" && OptionType != "FundPosition_Email")
            {
                AJZ.Columns["RemNet_TRDDT"].EditSettings.NullValue = DateTime.MinValue;
                AJZ.Columns["RemNet_TRDDT"].EditSettings.NullText = string.Empty;
            }

            if (OptionType == "RemAggTxn" || OptionType == "ScripWise" || OptionType == "MF")
            {
                AJZ.Columns["RemNet_AMT"].DisplayTemplate = Resources["IconColTemplateEmthead"] as ControlTemplate;
                AJZ.Columns["RemNet_NETSIGN"].DisplayTemplate = Resources["IconColTemplateEmthead"] as ControlTemplate;
            }


            if (OptionType == "FundPosition_Email")
            {

                AJZ.Columns["FundsPosition_Segment"].DisplayTemplate = Resources["IconColTemplateIcon"] as ControlTemplate;
                AJZ.Columns["Segment_Name"].DisplayTemplate = Resources["IconColTemplateIcon"] as ControlTemplate;
                AJZ.Columns["FundsPosition_Date"].EditSettings.NullValue = DateTime.MinValue;
                AJZ.Columns["FundsPosition_Date"].EditSettings.NullText = string.Empty;

            }

            // MF is the only option that also puts the icon template on the client description
            // column.
            if (OptionType == "MF")
            {
                AJZ.Columns["RemNet_CLTDESC"].DisplayTemplate = Resources["IconColTemplateEmthead"] as ControlTemplate;
            }
        }
        #endregion
    }
}
