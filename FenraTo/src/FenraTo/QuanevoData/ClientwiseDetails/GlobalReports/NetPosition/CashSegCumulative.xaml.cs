/*
 * Builds the column layout of a browse popup's grid for a net-position report, choosing one of
 * several fixed layouts from the string held in OptionType. GridBrowseColumnGenerator fills six
 * pipe-delimited strings (headers, field names, type codes, widths, summary flags and visibility
 * flags), hands them with the popup's grid to SearchBox.Generate, and then adjusts single columns
 * by field name. The six strings live in fields shared across calls and are reset at the start of
 * each call. OptionType must be set before the method runs, because it picks both the layout and
 * the later column adjustments.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using DataLibrary;
using ChatModel;

#endregion //Using Directives

namespace FenraTo.QuanevoData.ClientwiseDetails.GlobalReports.NetPosition
{
    /// <summary>
    /// Net Position Cash Segment Cumulative Format Control
    /// </summary>
    public partial class CashSegCumulative : IBaseControl
    {
        #region Variable Declaration preferred to follow _camelCaseWithPrecedingUnderscore

        /// <summary>
        /// Selects the layout in GridBrowseColumnGenerator by exact, case-sensitive string
        /// comparison; the default empty string matches no branch, so all six layout strings stay
        /// empty when Generate is called.
        /// </summary>
        public string OptionType = "";

        /// <summary>
        /// Replaced on every call to GridBrowseColumnGenerator; its GridControl is the grid that
        /// receives the generated columns and the per-column adjustments.
        /// </summary>
        BrowsePopup frmNewBrowse;

        /// <summary>
        /// Pipe-delimited layout strings with one entry per grid column; all six must list the same
        /// number of entries in the same order, since entry n of each one describes column n.
        /// </summary>
        string lcFieldHeader = null;
        string lcFieldName = null;
        /// <summary>
        /// One type code per column (C, N, N2, N4, N6, DT and others), passed unchanged to
        /// Generate.
        /// </summary>
        string lcDataType = null;
        string lcColumnWidth = null;
        /// <summary>
        /// Visibility and summary flags are Y or N per column and are independent, so a column can
        /// be summarised while hidden, as Previous Closing Price is in the settlement suffix.
        /// </summary>
        string lcColumnVisible = null;
        string lcColumnSummary = null;

        /// <summary>
        /// Builder that turns the six strings into grid columns; a new one is created for each
        /// generation.
        /// </summary>
        SearchBox generateCol;

        #endregion //Variable Declaration preferred to follow _camelCaseWithPrecedingUnderscore

        #region Generate Browse
        /// <summary>
        /// Creates a new popup and, if its grid has no columns, picks a layout branch for
        /// OptionType, builds the columns with Generate, then adjusts columns that must exist in
        /// the chosen layout. Options fall into settlement, cash, F&amp;O and net position groups;
        /// the settlement and F&amp;O groups set a short identifying prefix per option and then
        /// append a suffix shared by the group.
        /// </summary>
        private void GridBrowseColumnGenerator()
        {

            // Clears values left from an earlier call, so an OptionType matching no branch yields
            // empty strings rather than the previous layout.
            lcFieldHeader = lcFieldName = lcDataType = lcColumnWidth = lcColumnVisible = lcColumnSummary = string.Empty;

            // Everything below configures this new instance, not any popup created by an earlier
            // call.
            frmNewBrowse = new BrowsePopup();

            // Columns are generated only on a grid that has none, so a second column set is never
            // added on top of an existing one.
            if (frmNewBrowse.GridControl.Columns.Count == 0)
            {
                #region Settlements

                // The concatenations build ordinary option strings, for example "glnocade2" + 35
                // is "glnocade235", and compare like literals. Each settlement prefix ends in a
                // pipe and the suffix appended below starts without one, so joining them keeps
                // exactly one separator between columns.
                if (OptionType == "scnofo281" || OptionType == "glnocade2" + 35 || OptionType == "glnocade2" + 37 || OptionType == "scnofo283" || OptionType == "glnocade2" + 41)
                {
                    if (OptionType == "scnofo281")
                    {
                        // Ten columns of client, scrip and hierarchy codes with only the first
                        // four visible; with the 24-column suffix the layout totals 34 columns.
                        lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader Code|Introducer Code|";
                        lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|";
                        lcDataType = "C|C|C|C|C|C|C|C|C|C|";
                        lcColumnWidth = "80|200|80|170|80|80|80|80|80|80|";
                        lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|";
                        lcColumnVisible = "Y|Y|Y|Y|N|N|N|N|N|N|";
                    } 
                    else
                    {
                        #region
                        // These two options share the shortest prefix, four visible identity
                        // columns, giving 4 + 24 = 28 columns.
                        if (OptionType == "glnocade2" + 35 || OptionType == "glnocade2" + 41)
                        {
                            lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|";
                            lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|";
                            lcDataType = "C|C|C|C|";
                            lcColumnWidth = "80|200|80|170|";
                            lcColumnSummary = "N|N|N|N|";
                            lcColumnVisible = "Y|Y|Y|Y|";
                        }
                        else if (OptionType == "glnocade2" + 37)
                        {
                            // Adds exchange, book type, settlement and transaction date to the
                            // identity columns, with Book Type Code kept but hidden; nine entries,
                            // so 33 columns with the suffix.
                            lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|Exch|Book Type|Book Type Code|Settlement|Txn. Date|";
                            lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NSETTLEMENT|DTRANSACTIONDATE|";
                            lcDataType = "C|C|C|C|C|C|C|N|DT|";
                            lcColumnWidth = "80|170|80|200|60|80|80|80|80|";
                            lcColumnSummary = "N|N|N|N|N|N|N|N|N|";
                            lcColumnVisible = "Y|Y|Y|Y|Y|Y|N|Y|Y|";
                        }
                        else if (OptionType == "scnofo283")
                        {
                            // Combines the settlement and date columns above with the hidden
                            // hierarchy codes of scnofo281: fifteen entries, so 39 columns with
                            // the suffix.
                            lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|Exch|Book Type|Book Type Code|Settlement|Txn. Date|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader Code|Introducer Code|";
                            lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NSETTLEMENT|DTRANSACTIONDATE|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|";
                            lcDataType = "C|C|C|C|C|C|C|N|DT|C|C|C|C|C|C|";
                            lcColumnWidth = "80|200|80|170|60|80|80|80|80|80|80|80|80|80|80|";
                            lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|";
                            lcColumnVisible = "Y|Y|Y|Y|Y|Y|N|Y|Y|N|N|N|N|N|N|";
                        }
                        #endregion
                    }
                    // Shared 24-column suffix of buy, sell, net and market figures; the visibility
                    // flags show the first 12 and hide the price, circuit, volume and 52-week
                    // columns after them.
                    lcFieldHeader += "(+) Quantity|(+) Average|Purchase Value|(-) Quantity|(-) Average|Sales Value|Net Qty|N.Avg|Net Value|Market|Mark.Value|Profit/Loss|Previous Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 Week Low|52 Week High";
                    // For glnocade241 the N.Avg column binds to NNAVERAGE instead of NNETAVERAGE;
                    // the header stays the same, only the data field differs.
                    if (OptionType == "glnocade2" + 41)
                        lcFieldName += "NPURCHQTY|NPAVERAGE|NPURCHVALUE|NSALESQTY|NSAVERAGE|NSALESVALUE|NNETQTY|NNAVERAGE|NNETVALUE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                    
                    else
                        lcFieldName += "NPURCHQTY|NPAVERAGE|NPURCHVALUE|NSALESQTY|NSAVERAGE|NSALESVALUE|NNETQTY|NNETAVERAGE|NNETVALUE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                    
                    lcDataType += "N2|N4|N2|N2|N4|N2|N2|N4|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N|N|N|DT|N2|N2";
                    lcColumnWidth += "100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                    // Summary flags are Y for quantities, values and Profit/Loss and N for the
                    // three averages and Market.
                    lcColumnSummary += "Y|N|Y|Y|N|Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                    lcColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                #endregion
                #region Cash
                else if (OptionType == "Cglobal2" + 29 || OptionType == "Scgcade2" + 76 || OptionType == "SubBrokerW431")
                {
                    // These two options share one trade-level layout and differ only in the date
                    // field (DDTOFTRAN or DTRANSACTIONDATE), whether that date column is visible,
                    // and the widths of Scrip Code and Scrip Name.
                    if (OptionType == "Cglobal2" + 29 || OptionType == "Scgcade2" + 76)
                    {
                        if (OptionType == "Cglobal2" + 29)
                        {
                              // Trade details come first and are mostly visible, with Booktype
                              // Code and Sell Qty hidden; from Client Code onward every column is
                              // hidden except Amount. Quantity and Amount are the two summarised
                              // columns.
                              lcFieldHeader = "Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Intro Code|Relationship|Product Code|Instru Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brokper Contract|Value Brok|Trading Membercode|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg";
                              lcFieldName = "CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DDTOFTRAN|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE";
                              lcDataType = "C|C|C|N|DT|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6";
                              lcColumnWidth = "80|80|80|80|80|90|160|30|100|30|80|30|100|40|40|100|80|100|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100";
                              lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                              lcColumnVisible = "Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                        }
                        else
                        {
                              lcFieldHeader = "Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Intro Code|Relationship|Product Code|Instru Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brokper Contract|Value Brok|Trading Membercode|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg";
                              lcFieldName = "CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DTRANSACTIONDATE|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE";
                              lcDataType = "C|C|C|N|DT|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6";
                              lcColumnWidth = "80|80|80|80|80|150|170|30|100|30|80|30|100|40|40|100|80|100|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100";
                              lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                              lcColumnVisible = "Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                        }
                    }
                    else if (OptionType == "SubBrokerW431")
                    {
                        // Moves Client Code and Client Name directly after Scrip Name and shows
                        // them, leaves out the futures, options and derivative turnover, quantity
                        // total and scrip volume and average columns, and puts Sub Brok before
                        // Amount. Brokerage, Sub Brok and Amount are summarised, and only the last
                        // two of the trailing columns are visible.
                        lcFieldHeader = "Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|Client Code|Client Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Introduce Code|Relationship|Product Code|Instrument Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brok per contract|Value Brok|Trading member code|Ctcl Order Number|Sub Brok|Amount";
                        lcFieldName = "CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DDTOFTRAN|CSCRIPCODE|CSCRIPNAME|CCLIENTCODE|CCLIENTNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NSUBBROK|NAMOUNT";
                        lcDataType = "C|C|C|N|DT|C|C|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N4|N2|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2";
                        lcColumnWidth = "80|80|80|80|80|80|170|80|200|40|100|30|80|30|100|40|40|120|80|120|80|80|120|100|100|100|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100";
                        lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y";
                        lcColumnVisible = "Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y";
                    }
                }
                #endregion
                #region F&O

                else if (OptionType == "glnocade2" + 39 || OptionType == "scnofo2" + 85)//F&O
                {
                    // Both F&O options set identical four-column prefixes, wider than the
                    // settlement ones at 100 for the code columns; they sit in separate branches,
                    // so one can change without touching the other.
                    if (OptionType == "glnocade2" + 39)
                    {
                        lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|";
                        lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|";
                        lcDataType = "C|C|C|C|";
                        lcColumnWidth = "100|200|100|170|";
                        lcColumnSummary = "N|N|N|N|";
                        lcColumnVisible = "Y|Y|Y|Y|";
                    } 
                    else if (OptionType == "scnofo2" + 85)
                    {
                        lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|";
                        lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|";
                        lcDataType = "C|C|C|C|";
                        lcColumnWidth = "100|200|100|170|";
                        lcColumnSummary = "N|N|N|N|";
                        lcColumnVisible = "Y|Y|Y|Y|";
                    }
                    
                    // F&O suffix of 28 columns, 32 in all with the prefix. Contract details
                    // (multiplier, strike, option type, expiry) come first, and each side is
                    // ordered quantity, value, average, unlike the settlement suffix. The first 16
                    // columns, through Profit/Loss, are visible.
                    lcFieldHeader += "*|/ Price|OT|Expiry Dt|Purchase Qty|Purchase Value|Purchase Avg|Sales Qty|Sales Value|Sales Avg|Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss|Previous Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 WeekLow|52 WeekHigh";
                    lcFieldName += "NMULTIPLIER|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|NPURCHQTY|NPURCHVALUE|NPURCHAVG|NSALESQTY|NSALESVALUE|NSALESAVG|NNETQTY|NNETVALUE|NNETAVERAGE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                    lcDataType += "N|N4|C|DT|N2|N2|N6|N2|N2|N6|N2|N2|N6|N2|N2|N2|N2|N2|N2|N2|N2|N2|N|N|N|DT|N2|N2";
                    lcColumnWidth += "40|100|40|70|80|90|85|80|90|90|60|80|80|60|80|80|80|80|80|80|80|80|80|80|80|80|80|80";
                    lcColumnSummary += "N|N|N|N|Y|Y|N|Y|Y|N|Y|Y|N|N|Y|Y|N|Y|Y|N|N|N|N|N|N|N|N|N";
                    lcColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                #endregion
                #region Net Position

                else if (OptionType == "glnocade2" + 594)
                {
                    // Fifty columns bound to mixed-case field names. Hierarchy columns, the
                    // instrument measurement columns, Product Code, Operation, BSE Code and NSE
                    // Symbol are hidden, while transaction, scrip, expiry and the b/f, purchase,
                    // sales, net and market figures are shown. The Total Charges header reads
                    // field TotalInward.
                    lcFieldHeader = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Transaction Date|Exchange|BookType|Settlement|Client Code|Client Name|Scrip Code|Scrip Name|*|/ Price|OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Product Code|Operation|B/f Quantity|B/f Value|B/f Average|Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|Net Qty|Net Value|Net Average|Total Charges|Market Rate|Market Value|Profit/Loss|BSE Code|NSE Symbol";
                    lcFieldName = "TermCode|BrCode|Family|SubCode|SubFamily|DealerCode|TeamLeader|IntroCode|RelationCode|TransactionDate|ExchangeName|BookType|Settlement|ClientCode|ClientName|ScripCode|ScripName|Multiplier|StrikePrice|Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|ProductCode|Operation|NBFQTY|NBFVALUE|NBFAVERAGE|PurchaseQty|PurchaseValue|PurchaseAverage|SalesQty|SalesValue|SalesAverage|NetQty|NetValue|NetAverage|TotalInward|MarketRate|MarketValue|ProfitLoss|CBSESTKCODE|CNSESYMBOL";
                    lcDataType = "C|C|C|C|C|C|C|C|C|D|C|C|C|C|C|C|C|N|N4|C|C|N|N|N|C|N|N|N|N|DT|C|N|N2|N2|N2|N3|N2|N4|N3|N2|N4|N3|N2|N4|N2|N2|N2|N2|C|C";
                    lcColumnWidth = "80|80|80|80|80|80|80|80|80|80|80|80|87|90|150|80|150|40|100|30|80|80|80|80|80|80|80|80|80|80|80|80|90|90|90|100|100|100|100|100|100|100|100|100|80|100|100|100|80|80";
                    lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|N|Y|Y|N|Y|Y|N|N|N|Y|Y|N|N";
                    lcColumnVisible = "N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|Y|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N";
                }
                #endregion


                // Generate takes the strings in the order header, field name, visibility, width,
                // type, summary, which differs from their declaration order, followed by the
                // target grid and an empty final argument.
                generateCol = new SearchBox();
                generateCol.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lcColumnWidth, lcDataType, lcColumnSummary, frmNewBrowse.GridControl, "");

                // The adjustments below look columns up by field name, so each name used must
                // appear in the chosen layout's lcFieldName. "scnofo2" + 81 and + 83 equal the
                // literals "scnofo281" and "scnofo283" tested in the settlement branch. The single
                // | evaluates every comparison but gives the same result as ||.
                if (OptionType == "Cglobal2" + 29 | OptionType == "glnocade2" + 39 | OptionType == "scnofo2" + 85 | OptionType == "SubBrokerW431" | OptionType == "glnocade2" + 35 | OptionType == "glnocade2" + 37 | OptionType == "scnofo2" + 81 | OptionType == "scnofo2" + 83)
                {
                    if (OptionType == "Cglobal2" + 29 | OptionType == "glnocade2" + 39 | OptionType == "scnofo2" + 85 | OptionType == "SubBrokerW431")
                    {
                        // Makes DateTime.MinValue the expiry column's null value with empty null
                        // text, so that value is meant to show as a blank cell.
                        frmNewBrowse.GridControl.Columns["EXPIRYDATE"].EditSettings.NullValue = DateTime.MinValue;
                        frmNewBrowse.GridControl.Columns["EXPIRYDATE"].EditSettings.NullText = "";
                    }

                    // Each option reaching this point except the two cash layouts carries
                    // DLASTUPDATEDATE from a settlement or F&O suffix; the cash layouts have no
                    // such column, so they are excluded here.
                    if (OptionType != ("SubBrokerW431") && OptionType != ("Cglobal2" + 29))
                    {
                        frmNewBrowse.GridControl.Columns["DLASTUPDATEDATE"].EditSettings.NullValue = DateTime.MinValue;
                        frmNewBrowse.GridControl.Columns["DLASTUPDATEDATE"].EditSettings.NullText = "";
                    }

                    // The F&O layouts and SubBrokerW431 both contain OPTIONTYPE and NSTRIKEPRICE.
                    // Because | binds tighter than ||, the condition is a plain three-way or.
                    // Templates are fetched from this control's resources by key, and as yields
                    // null if the resource found is not a ControlTemplate.
                    if (OptionType == "glnocade2" + 39 | OptionType == "scnofo2" + 85 || OptionType == "SubBrokerW431")
                    {
                        frmNewBrowse.GridControl.Columns["OPTIONTYPE"].DisplayTemplate = this.Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                        frmNewBrowse.GridControl.Columns["NSTRIKEPRICE"].DisplayTemplate = this.Resources["OpnTypColumnTemplate1"] as ControlTemplate;
                    }
                }

                // The net position layout uses mixed-case names, so its columns are looked up as
                // Optiontype, StrikePrice and ExpiryDate, and both option columns share the same
                // template.
                if (OptionType == "glnocade2" + 594)
                {
                    frmNewBrowse.GridControl.Columns["Optiontype"].DisplayTemplate = this.Resources["OpnTypColumnTemplate5"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["StrikePrice"].DisplayTemplate = this.Resources["OpnTypColumnTemplate5"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                    frmNewBrowse.GridControl.Columns["ExpiryDate"].EditSettings.NullText = "";
                }
            }
        }
        #endregion
    }
}
