/*
 * Builds the column layout of the cash-segment cumulative grid for whichever report OptionType
 * selects, and checks the report's date range. GridColumGenerator fills six parallel
 * pipe-delimited strings (header, field name, data type, width, summary flag, visibility flag) and
 * passes them to a new SearchBox's Generate method along with grConCashSegCul. After that call it
 * looks up columns by field name to blank out minimum dates and attach display templates, so those
 * adjustments depend on Generate having run first. DateCheck validates the from/to pickers against
 * company date bounds and clears ShowTimer when validation fails.
 */
using AppControls;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

using System;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        private void GridColumGenerator()
        {
            // The six lc strings are fields shared across calls, so they are reset first. Without
            // this, an OptionType that matches no branch would rebuild the grid from the previous
            // call's layout instead of from empty strings.
            lcFieldHeader = lcFieldName = lcDataType = lcColumnWidth = lcColumnVisible = lcColumnSummary = string.Empty;

            // A fresh SearchBox is created on every call, so no generator state carries over
            // between layouts.
            grdColumnGenerate = new SearchBox();

            // These five report codes share one layout pattern: a branch-specific prefix of
            // identifying columns, followed by a common tail of 24 position and market columns
            // appended below. Every prefix ends with a trailing pipe so the concatenation keeps
            // entries separated.
            if (OptionType == "scnofo281" || OptionType == "glnocade235" || OptionType == "glnocade237" || OptionType == "scnofo283" || OptionType == "glnocade241")
            {
                // Client-wise prefix has eight columns. Only code and name are visible; the six
                // grouping codes are loaded but hidden.
                if (OptionType == "scnofo281")// Client Wise
                {
                    // The strings are positional: entry n of each of the six describes the same
                    // column. For example, the third entry gives header "Branch Code", field
                    // CBRANCHCODE, type C, width 80, summary N and visibility N. Adding or
                    // removing a column means editing all six strings at the same index.
                    lcFieldHeader = ("Client Code|Client Name|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader Code|Introducer Code|");
                    lcFieldName = ("CCLIENTCODE|CCLIENTNAME|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|");
                    lcDataType = ("C|C|C|C|C|C|C|C|");
                    lcColumnWidth = "80|200|80|80|80|80|80|80|";
                    lcColumnSummary = "N|N|N|N|N|N|N|N|";
                    lcColumnVisible = "Y|Y|N|N|N|N|N|N|";
                }
                else if (OptionType == "glnocade235" || OptionType == "glnocade241")// Scrip Wise
                {
                    // Scrip-wise prefix (glnocade235 and glnocade241) has just code and name, both
                    // visible.
                    lcFieldHeader = ("Scrip Code|Scrip Name|");
                    lcFieldName = ("CSCRIPCODE|CSCRIPNAME|");
                    lcDataType = ("C|C|");
                    lcColumnWidth = "80|170|";
                    lcColumnSummary = "N|N|";
                    lcColumnVisible = "Y|Y|";
                }
                else if (OptionType == "glnocade237")
                {
                    // Seven-column prefix. Book Type Code is carried but hidden; settlement is
                    // typed N and transaction date DT.
                    lcFieldHeader = ("Code|Scrip Name|Exch|Book Type|Book Type Code|Settlement|Txn. Date|");
                    lcFieldName = ("CSCRIPCODE|CSCRIPNAME|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NSETTLEMENT|DTRANSACTIONDATE|");
                    lcDataType = ("C|C|C|C|C|N|DT|");
                    lcColumnWidth = ("80|170|60|80|80|80|80|");
                    lcColumnSummary = ("N|N|N|N|N|N|N|");
                    lcColumnVisible = ("Y|Y|Y|Y|N|Y|Y|");
                }

                else if (OptionType == "scnofo283")
                {
                    // Combines the seven glnocade237 columns with client code and name in front
                    // and six grouping codes at the end. That gives 13 entries, and the grouping
                    // codes are hidden like in the client-wise layout.
                    lcFieldHeader = ("Client Code|Client Name|Exch|Book Type|Book Type Code|Settlement|Txn. Date|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader Code|Introducer Code|");
                    lcFieldName = ("CCLIENTCODE|CCLIENTNAME|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NSETTLEMENT|DTRANSACTIONDATE|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|");
                    lcDataType = ("C|C|C|C|C|N|DT|C|C|C|C|C|C|");
                    lcColumnWidth = ("80|170|60|80|80|80|80|80|80|80|80|80|80|");
                    lcColumnSummary = ("N|N|N|N|N|N|N|N|N|N|N|N|N|");
                    lcColumnVisible = ("Y|Y|Y|Y|N|Y|Y|N|N|N|N|N|N|");
                }


                // The common tail has 24 entries and no trailing pipe, so the joined string ends
                // on a real column. For scnofo281 the grid gets 8 + 24 = 32 columns.
                lcFieldHeader = lcFieldHeader + "(+) Quantity|(+) Average|Purchase Value|(-) Quantity|(-) Average|Sales Value|Net Qty|N.Avg|Net Value|Market|Mark.Value|Profit/Loss|Previous Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 Week Low|52 Week High";
                lcFieldName = lcFieldName + "NPURCHQTY|NPAVERAGE|NPURCHVALUE|NSALESQTY|NSAVERAGE|NSALESVALUE|NNETQTY|NNETAVERAGE|NNETVALUE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                // Averages and the market rate use N4, while quantities and values use N2. Trade
                // counts and volumes use plain N, and the last-update column is DT.
                lcDataType = lcDataType + "N2|N4|N2|N2|N4|N2|N2|N4|N2|N4|N2|N2|N2|N2|N2|N2|N2|N2|N|N|N|DT|N2|N2";
                lcColumnWidth = lcColumnWidth + "100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                // Summary flags are N only on the four rate-like columns (both averages, net
                // average and market rate). All quantities, values, profit/loss and market-data
                // columns are flagged Y.
                lcColumnSummary = lcColumnSummary + "Y|N|Y|Y|N|Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                // The first 12 tail columns, trade position through Profit/Loss, are visible. The
                // 12 market-data columns from Previous Closing Price onward are loaded but hidden.
                lcColumnVisible = lcColumnVisible + "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "Cglobal229" || OptionType == "Scgcade276")// Mark Contract
            {
                // Cglobal229 and Scgcade276 build 65-column contract layouts that differ only
                // slightly. Cglobal229 reads the transaction date from DDTOFTRAN and shows it;
                // Scgcade276 reads DTRANSACTIONDATE, hides it, and uses wider scrip code and name
                // columns.
                if (OptionType == "Cglobal229")
                {
                    // Headers are split over three statements of 27, 24 and 14 entries. The field
                    // name strings below are split the same way, which makes index alignment
                    // easier to check.
                    lcFieldHeader = ("Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name");
                    lcFieldHeader += ("|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Intro Code|Relationship|Product Code|Instru Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brokper Contract|Value Brok|Trading Membercode");
                    lcFieldHeader += ("|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg");
                    lcFieldName = ("CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DDTOFTRAN|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME");
                    lcFieldName += ("|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE");
                    lcFieldName += ("|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE");
                    lcDataType = ("C|C|C|N|DT|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6");
                    lcColumnWidth = ("80|80|80|80|80|90|160|30|100|30|80|30|100|40|40|100|80|100|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100");
                    // Only two columns carry a summary: Quantity (entry 22) and Amount (entry 53).
                    lcColumnSummary = ("N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N");
                    // Client code and name (entries 26 and 27) and the long block of
                    // classification columns after them are hidden; Amount near the end is shown
                    // again. Sell Qty is also hidden.
                    lcColumnVisible = ("Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N");
                }
                else
                {
                    lcFieldHeader = ("Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name");
                    lcFieldHeader += ("|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Intro Code|Relationship|Product Code|Instru Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brokper Contract|Value Brok|Trading Membercode");
                    lcFieldHeader += ("|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg");
                    lcFieldName = ("CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DTRANSACTIONDATE|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME");
                    lcFieldName += ("|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE");
                    lcFieldName += ("|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE");
                    lcDataType = ("C|C|C|N|DT|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6");
                    lcColumnWidth = ("80|80|80|80|80|150|170|30|100|30|80|30|100|40|40|100|80|100|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100");
                    lcColumnSummary = ("N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N");
                    lcColumnVisible = ("Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N");
                }
            }
            else if (OptionType == "SubBrokerW431")
            {
                // Sub-broker contract layout with 54 single-string entries. Unlike the Mark
                // Contract layouts, client code and name come early (entries 8 and 9) and are
                // visible, and Sub Brok and Amount are the last two entries.
                lcFieldHeader = ("Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|Client Code|Client Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Introduce Code|Relationship|Product Code|Instrument Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brok per contract|Value Brok|Trading member code|Ctcl Order Number|Sub Brok|Amount");
                lcFieldName = ("CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DDTOFTRAN|CSCRIPCODE|CSCRIPNAME|CCLIENTCODE|CCLIENTNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NSUBBROK|NAMOUNT");
                lcDataType = ("C|C|C|N|DT|C|C|C|C|C|C|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N4|N2|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2");
                lcColumnWidth = ("80|80|80|80|80|80|170|80|200|40|100|30|80|30|100|40|40|120|80|120|80|80|120|100|100|100|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100");
                // The last two entries, Sub Brok and Amount, are flagged Y for summary. The only
                // other Y is earlier in the list.
                lcColumnSummary = ("N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y");
                lcColumnVisible = ("Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y");
            }
            else if (OptionType == "glnocade239" || OptionType == "scnofo285")// Symbol Wise Details
            {
                // Symbol-wise detail: a two-column prefix (scrip for glnocade239, client for
                // scnofo285) is followed by a 28-column tail.
                if (OptionType == "glnocade239")
                {
                    lcFieldHeader = ("Scrip Code|Scrip Name|");
                    lcFieldName = ("CSCRIPCODE|CSCRIPNAME|");
                    lcDataType = ("C|C|");
                    lcColumnWidth = "100|170|";
                    lcColumnSummary = "N|N|";
                    lcColumnVisible = "Y|Y|";
                }
                else if (OptionType == "scnofo285")
                {
                    lcFieldHeader = ("Client Code|Client Name|");
                    lcFieldName = ("CCLIENTCODE|CCLIENTNAME|");
                    lcDataType = ("C|C|");
                    lcColumnWidth = "100|200|";
                    lcColumnSummary = "N|N|";
                    lcColumnVisible = "Y|Y|";
                }

                // This tail starts with multiplier, strike price, option type and expiry date. The
                // post-Generate code relies on that: it blanks EXPIRYDATE and DLASTUPDATEDATE and
                // templates OPTIONTYPE and NSTRIKEPRICE for both these codes.
                lcFieldHeader = lcFieldHeader + "*|/ Price|OT|Expiry Dt|Purchase Qty|Purchase Value|Purchase Avg|Sales Qty|Sales Value|Sales Avg|Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss|Previous Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 WeekLow|52 WeekHigh";
                lcFieldName = lcFieldName + "NMULTIPLIER|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|NPURCHQTY|NPURCHVALUE|NPURCHAVG|NSALESQTY|NSALESVALUE|NSALESAVG|NNETQTY|NNETVALUE|NNETAVERAGE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                // Quantity columns here are plain N and averages N4, unlike the N2 quantities in
                // the net-position tail.
                lcDataType = lcDataType + "N|N4|C|DT|N|N2|N4|N|N2|N4|N2|N2|N4|N4|N2|N2|N2|N2|N2|N2|N2|N2|N|N|N|DT|N2|N2";
                lcColumnWidth = lcColumnWidth + "40|100|40|70|80|90|85|80|90|90|60|80|80|60|80|80|80|80|80|80|80|80|80|80|80|80|80|80";
                // Quantities, values, Profit/Loss and the high and low prices are summed. The
                // three averages, market rate and the remaining market-data columns are not.
                lcColumnSummary = lcColumnSummary + "N|N|N|N|Y|Y|N|Y|Y|N|Y|Y|N|N|Y|Y|N|Y|Y|N|N|N|N|N|N|N|N|N";
                // The first 16 tail columns, through Profit/Loss, are visible. The 12 market-data
                // columns after them are hidden.
                lcColumnVisible = lcColumnVisible + "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "glnocade2594")//Contract Report (Details)
            {
                // Contract detail layout built in matching chunks: each header chunk has a partner
                // chunk of the same size in the other five strings. Keep chunk sizes equal when
                // editing.
                lcFieldHeader = ("Terminal Code|Branch Code|Family|Sub Code|Sub Family|");
                lcFieldHeader = lcFieldHeader + "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                lcFieldHeader = lcFieldHeader + "Transaction Date|Exchange|BookType|Settlement|Scrip Code|Scrip Name|Client Code|Client Name|*|/ Price|";
                lcFieldHeader = lcFieldHeader + "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                lcFieldHeader = lcFieldHeader + "TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Product Code|Operation|";
                lcFieldHeader = lcFieldHeader + "B/f Quantity|B/f Value|B/f Average|";
                lcFieldHeader = lcFieldHeader + "Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|";
                lcFieldHeader = lcFieldHeader + "Net Qty|Net Value|Net Average|Total Charges|Market Rate|Market Value|Profit/Loss|BSE Code|NSE Symbol";
                // Field names in this branch are mixed case, and the column lookups after Generate
                // use these exact spellings ("Optiontype", "StrikePrice", "ExpiryDate").
                lcFieldName = ("TermCode|BrCode|Family|SubCode|SubFamily|");
                lcFieldName = lcFieldName + "DealerCode|TeamLeader|IntroCode|RelationCode|";
                lcFieldName = lcFieldName + "TransactionDate|ExchangeName|BookType|Settlement|ScripCode|ScripName|ClientCode|ClientName|Multiplier|StrikePrice|";
                lcFieldName = lcFieldName + "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                lcFieldName = lcFieldName + "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|ProductCode|Operation|";
                lcFieldName = lcFieldName + "NBFQTY|NBFVALUE|NBFAVERAGE|";
                lcFieldName = lcFieldName + "PurchaseQty|PurchaseValue|PurchaseAverage|SalesQty|SalesValue|SalesAverage|";
                // The header "Total Charges" is bound to field TotalInward. BSE Code and NSE
                // Symbol are the last two entries and stay hidden.
                lcFieldName = lcFieldName + "NetQty|NetValue|NetAverage|TotalInward|MarketRate|MarketValue|ProfitLoss|CBSESTKCODE|CNSESYMBOL";
                // Identification columns are hidden, except transaction date, exchange, book type,
                // settlement, scrip code and name, multiplier, strike price, option type and
                // expiry date.
                lcColumnVisible = "N|N|N|N|N|";
                lcColumnVisible = lcColumnVisible + "N|N|N|N|";
                lcColumnVisible = lcColumnVisible + "Y|Y|Y|Y|Y|Y|N|N|Y|Y|";
                lcColumnVisible = lcColumnVisible + "Y|N|N|N|N|";
                lcColumnVisible = lcColumnVisible + "N|N|N|N|N|Y|N|N|";
                lcColumnVisible = lcColumnVisible + "Y|Y|Y|";
                lcColumnVisible = lcColumnVisible + "Y|Y|Y|Y|Y|Y|";
                lcColumnVisible = lcColumnVisible + "Y|Y|Y|Y|Y|Y|Y|N|N";
                lcColumnWidth = ("80|80|80|80|80|");
                lcColumnWidth = lcColumnWidth + "80|80|80|80|";
                lcColumnWidth = lcColumnWidth + "80|80|80|87|90|150|80|150|40|100|";
                lcColumnWidth = lcColumnWidth + "30|80|80|80|80|";
                lcColumnWidth = lcColumnWidth + "80|80|80|80|80|80|80|80|";
                lcColumnWidth = lcColumnWidth + "90|90|90|";
                lcColumnWidth = lcColumnWidth + "100|100|100|100|100|100|";
                lcColumnWidth = lcColumnWidth + "100|100|100|80|100|100|100|80|80";
                lcDataType = ("C|C|C|C|C|");
                lcDataType = lcDataType + "C|C|C|C|";
                // The transaction date here is typed D, while other branches use DT for their
                // dates. The whole string is handed to Generate unchanged.
                lcDataType = lcDataType + "D|C|C|C|C|C|C|C|N|N4|";
                lcDataType = lcDataType + "C|C|N|N|N|";
                lcDataType = lcDataType + "C|N|N|N|N|DT|C|N|";
                lcDataType = lcDataType + "N2|N2|N2|";
                lcDataType = lcDataType + "N3|N2|N4|N3|N2|N4|";
                lcDataType = lcDataType + "N3|N2|N4|N2|N2|N2|N2|C|C";
                lcColumnSummary = "N|N|N|N|N|";
                lcColumnSummary = lcColumnSummary + "N|N|N|N|";
                lcColumnSummary = lcColumnSummary + "N|N|N|N|N|N|N|N|N|N|N|";
                lcColumnSummary = lcColumnSummary + "N|N|N|N|N|";
                lcColumnSummary = lcColumnSummary + "N|N|N|N|N|N|N|";
                // B/f quantity, value and average are summed, as are purchase and sales quantity
                // and value. Purchase and sales averages are not.
                lcColumnSummary = lcColumnSummary + "Y|Y|Y|";
                lcColumnSummary = lcColumnSummary + "Y|Y|N|Y|Y|N|";
                // In the last chunk, Net Qty, Net Value, Market Value and Profit/Loss are summed;
                // net average, total charges, market rate and the two exchange codes are not.
                lcColumnSummary = lcColumnSummary + "Y|Y|N|N|N|Y|Y|N|N";
            }

            // Generate receives the strings in the order header, field name, visible, width, type,
            // summary, which differs from the order they were built in. It is still called when no
            // branch matched, with all six strings empty.
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lcColumnWidth, lcDataType, lcColumnSummary, grConCashSegCul, "");

            // Column lookups below go by field name, so each name must appear in the current
            // branch's lcFieldName. Scgcade276 and glnocade241 are not in this list, so their
            // grids skip these adjustments.
            if (OptionType == "Cglobal229" || OptionType == "glnocade239" || OptionType == "scnofo285" || OptionType == "SubBrokerW431" || OptionType == "glnocade235" || OptionType == "glnocade237" || OptionType == "scnofo281" || OptionType == "scnofo283")
            {
                if (OptionType == "Cglobal229" || OptionType == "glnocade239" || OptionType == "scnofo285" || OptionType == "SubBrokerW431")
                {
                    // With NullValue set to DateTime.MinValue and NullText empty, the editor
                    // treats the minimum date as null. Rows with no expiry date then show a blank
                    // cell.
                    grConCashSegCul.Columns["EXPIRYDATE"].EditSettings.NullValue = DateTime.MinValue;
                    grConCashSegCul.Columns["EXPIRYDATE"].EditSettings.NullText = "";
                }
                // SubBrokerW431 and Cglobal229 have no DLASTUPDATEDATE column. The other six codes
                // in the enclosing list all get it from their shared tail.
                if (OptionType != "SubBrokerW431" && OptionType != "Cglobal229")
                {
                    grConCashSegCul.Columns["DLASTUPDATEDATE"].EditSettings.NullValue = DateTime.MinValue;
                    grConCashSegCul.Columns["DLASTUPDATEDATE"].EditSettings.NullText = "";
                }

                if (OptionType == "glnocade239" || OptionType == "scnofo285" || OptionType == "SubBrokerW431" || OptionType == "Cglobal229")
                {
                    // Templates come from the control's own resources. The "as" cast gives null,
                    // leaving the column with no template, if a key is missing or is not a
                    // ControlTemplate.
                    grConCashSegCul.Columns["OPTIONTYPE"].DisplayTemplate = Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                    grConCashSegCul.Columns["NSTRIKEPRICE"].DisplayTemplate = Resources["OpnTypColumnTemplate1"] as ControlTemplate;
                }
            }
            // Uses this layout's mixed-case field names. Option type and strike price share one
            // template here, while the other layouts use two separate ones.
            if (OptionType == "glnocade2594")
            {
                grConCashSegCul.Columns["Optiontype"].DisplayTemplate = Resources["OpnTypColumnTemplate5"] as ControlTemplate;// Option Type Type Column
                grConCashSegCul.Columns["StrikePrice"].DisplayTemplate = Resources["OpnTypColumnTemplate5"] as ControlTemplate;// Strike Price Column
                grConCashSegCul.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                grConCashSegCul.Columns["ExpiryDate"].EditSettings.NullText = string.Empty;
            }
        }

        /// <summary>
        /// Returns true when the from/to pickers pass Helper.DateCheck. On failure it sets
        /// ShowTimer to false before returning false, so callers can stop before loading data.
        /// </summary>
        public bool DateCheck()
        {


            // SubBrokerW431 is checked against the company's Startdate and Enddate. Every other
            // option code is checked against the company's GlobalStartdate and GlobalEnddate.
            if (OptionType == "SubBrokerW431")
            {
                if (Helper.DateCheck(ddpFromDate, ddpToDate, CurrentCompany.Startdate, CurrentCompany.Enddate) == false)
                {
                    ShowTimer = false;
                    return false;
                }
            }
            else
            {
                if (Helper.DateCheck(ddpFromDate, ddpToDate, CurrentCompany.GlobalStartdate, CurrentCompany.GlobalEnddate) == false)
                {
                    ShowTimer = false;
                    return false;
                }
            }
            return true;
        }
    }
}
