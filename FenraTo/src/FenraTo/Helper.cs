/*
 * Static helpers used by the screens: a lazy search of the visual tree, turning the ticked rows of
 * a lookup editor into a bracketed filter expression plus a display string, checking picked dates
 * against a financial year given as dd/MM/yyyy text, spelling amounts in words, and small folder
 * and date-format utilities. The selection builders read the editor's ItemsSource list and keep
 * the rows whose NSelect is true, so they must run after the user has ticked rows. They write a
 * summary back into the editor's Text. Failures show a MyMessageHelper box and return false or an
 * empty string, except DateCheckReturnString, which returns the message text itself.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Ribbon;
using Model;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraPrinting;
using BriroRexGlApi;
using System.Runtime.CompilerServices;

namespace FenraTo
{
    /// <summary>
    /// Holds only static members, so no state carries over between calls.
    /// </summary>
    public class Helper
    {
        #region GetChildren using yIEld
        /// <summary>
        /// Walks depth first in pre-order: each matching child is yielded before its own
        /// descendants, and the starting object d is never yielded itself. Because it uses yield,
        /// nothing is visited until the caller enumerates, and stopping early skips the rest of the
        /// tree.
        /// </summary>
        public static IEnumerable<T> GetChildren<T>(DependencyObject d) where T : DependencyObject
        {
            int num = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < num; ++i)
            {
                var child = VisualTreeHelper.GetChild(d, i);
                if (child is T)
                    yield return (T)child;

                // Recursion goes into every child, matching or not, so matches nested under
                // non-matching containers are still found.
                foreach (var c in GetChildren<T>(child))
                    yield return c;

            }
        }
        #endregion
        #region ExchBookSettle
        /// <summary>
        /// Builds a filter over the ticked settlement rows and returns it. With an empty lcoption
        /// it also writes a readable summary into the editor's Text. With any other lcoption it
        /// returns the summary, including group names, through both Exchange and the return value,
        /// and leaves Text unchanged.
        /// </summary>
        public static string ExchBookSettle(LookUpEdit ExchBookSett, out string Exchange, out string Booktype, out int settle, string lcoption = "")
        {
            Exchange = string.Empty;
            Booktype = string.Empty;
            settle = 0;
            // The prefix contains a NUL character and is spliced into the filter text verbatim, in
            // place of the single quote.
            string NullString =  "\0(null)";
            string QuotesString = "'";
            int i = 0;
            string strSelectedItem = string.Empty;
            string OutString = string.Empty;

            // If ItemsSource is not a List<SettlementMasterEntity>, the as cast gives null and the
            // LINQ query on the next line throws ArgumentNullException.
            var dsource = ExchBookSett.ItemsSource as List<SettlementMasterEntity>;
            dsource = (from h in dsource where h.NSelect == true select h).ToList();
            if (dsource.Count > 0)
            {
                foreach (SettlementMasterEntity d in dsource)
                {
                    if (i == 0)
                    {
                        Exchange = d.EXCHCODE; Booktype = d.GROUPCODE;settle = d.VALLAN;
                    }
                    // Rows of these three group codes get the "\0(null)" prefix instead of a
                    // quote. All other rows get the quote.
                    if (d.GROUPCODE == "CD" | d.GROUPCODE == "CS" | d.GROUPCODE == "PI")
                        QuotesString = NullString;
                    else
                        QuotesString = "'";
                    // One ticked row with exchange E1, group G1 and VALLAN 5 appends
                    // "#('[EXCHCODE] = E1 AND '[GROUPCODE] = G1 AND '[VALLAN] = 5)# OR ", so terms
                    // are joined by OR and each is wrapped in # markers.
                    strSelectedItem = strSelectedItem + "#(" + QuotesString + "[EXCHCODE] = " + d.EXCHCODE + " AND " + QuotesString + "[GROUPCODE] = " + d.GROUPCODE + " AND " + QuotesString + "[VALLAN] = " + d.VALLAN + ")# OR ";
                    // Each row adds "EXCH-GROUP-VALLAN-)##", or with a group name before the
                    // closing parenthesis, so the rows are concatenated with no other separator.
                    if (lcoption == "")
                        OutString = OutString + d.EXCHCODE + "-" + d.GROUPCODE + "-" + d.VALLAN + "-)##";
                    else
                        OutString = OutString + d.EXCHCODE + "-" + d.GROUPCODE + "-" + d.VALLAN + "-" + d.GROUPNAME + ")##";
                }
            }
            else
            {
                ExchBookSett.Text = string.Empty;
                MyMessageBox m = MyMessageHelper.ShowMessage("Please select atleast 1 exchange and booktype");
                return "";
            }
            // Cutting three characters removes "OR " but keeps the space before it, so a single
            // term ends in ")# " ahead of the outer parenthesis added below.
            if (strSelectedItem.Length > 3)
                strSelectedItem = strSelectedItem.Substring(0, strSelectedItem.Length - 3);
            else
            {
                ExchBookSett.Text = string.Empty;
                MyMessageBox m = MyMessageHelper.ShowMessage("Please select atleast 1 exchange and booktype");
                return "";
            }
            // The whole OR chain is wrapped once more, so callers can AND it with other
            // conditions.
            strSelectedItem = "(" + strSelectedItem + ")";
            if (lcoption == "") { ExchBookSett.Text = OutString; return strSelectedItem; }
            else { Exchange = OutString; return Exchange; }
        }
        #endregion

        #region DateCheck
        /// <summary>
        /// Parses the financial-year bounds before looking at the editor, so a bound string not in
        /// dd/MM/yyyy form throws FormatException even when no date is picked. The picked date is
        /// valid when it is not empty and lies within both bounds, and equal dates pass.
        /// </summary>
        public static bool DateCheck(DateEdit StartDate, string _LDStartDate, string _LDEndDate)
        {
            DateTime finstartdate = System.DateTime.ParseExact(_LDStartDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            DateTime finenddate = System.DateTime.ParseExact(_LDEndDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            // Only an exactly empty Text is caught here; whitespace Text goes on to the range
            // checks.
            if (StartDate.Text == "")
            {
                MyMessageBox m = MyMessageHelper.ShowMessage("Please Select a Date","Alert");
                return false;
            }
            else if (System.DateTime.Compare(finstartdate, StartDate.DateTime) > 0)
            {
                MyMessageHelper.ShowMessage("Please select a date within selected Financial Year", "Alert");
                return false;
            }
            else if (System.DateTime.Compare(StartDate.DateTime, finenddate) > 0)
            {
                MyMessageBox m = MyMessageHelper.ShowMessage("Please select a date within selected Financial Year", "Alert");
                return false;
            }
            return true;
        }
        #endregion
        #region DateCheck
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so the user sees one message:
        /// start empty, end empty, start after end, start before the year, then end after the year
        /// end. Start is only compared with the year start and end only with the year end, which
        /// the start-after-end check makes enough.
        /// </summary>
        public static bool DateCheck(DateEdit StartDate, DateEdit EndDate, string _LDStartDate, string _LDEndDate)
        {
                // Both bounds are parsed up front with the en-GB culture; bad text throws before
                // any message is shown.
                DateTime finstartdate = System.DateTime.ParseExact(_LDStartDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                DateTime finenddate = System.DateTime.ParseExact(_LDEndDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                if (string.IsNullOrWhiteSpace(StartDate.Text)) {
                    MyMessageBox m = MyMessageHelper.ShowMessage("Please select start date","Alert");
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(EndDate.Text)) { 
                    MyMessageBox m = MyMessageHelper.ShowMessage("Please select end date","Alert");
                    return false;
                }
                else if (System.DateTime.Compare(StartDate.DateTime, EndDate.DateTime) > 0) {
                    MyMessageBox m = MyMessageHelper.ShowMessage("End Date cannot be less than Start Date","Alert");
                    return false;
                }
                else if (System.DateTime.Compare(finstartdate, StartDate.DateTime) > 0) {
                    MyMessageBox m = MyMessageHelper.ShowMessage("Please select a date within selected Financial Year","Alert");                   
                    return false;
                }
                else if (System.DateTime.Compare(EndDate.DateTime, finenddate) > 0)
                {
                    MyMessageBox m = MyMessageHelper.ShowMessage("End Date should be less than or equal to LockDate/Financial End Date", "Alert");                   
                    return false;
                }
                return true;
        }
        #endregion

        #region DateCheckReturnString
        /// <summary>
        /// Returns an empty string when the range fits, otherwise the message text, leaving the
        /// caller to show it.
        /// </summary>
        public static string DateCheckReturnString(DateTime startDate, DateTime endDate, string finstartdate, string finenddate)
        {
                DateTime finStartdate = System.DateTime.ParseExact(finstartdate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
                DateTime finEnddate = System.DateTime.ParseExact(finenddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));

                // TimeSpan.Days truncates toward zero, so a start date less than one whole day
                // before the year start gives 0 and is accepted; only a full day or more outside
                // counts.
                if ((startDate - finStartdate).Days < 0)
                {
                    return "Please select a date within selected Financial Year";
                }
                else if ((endDate - finEnddate).Days > 0)
                {
                    return "End Date should be less than or equal to LockDate/Financial End Date";
                }
                return "";
        }
        #endregion

        #region ExchBook
        /// <summary>
        /// Same flow as ExchBookSettle but for ExchBookTypeEntity rows: the filter terms test only
        /// EXCHCODE and GROUPCODE, and the display text shows EXCHCODE-BOOKTYPE.
        /// </summary>
        public static string ExchBook(LookUpEdit ExchBookSett, out string Exchange, out string Booktype,out string GroupCode)
        {
            Exchange = String.Empty;
            Booktype = String.Empty;
            GroupCode = String.Empty;
            string strSelectedItem = string.Empty;
            int i = 0;
            string OutString = string.Empty;
            string QuotesString = "'";
            // A different ItemsSource type gives null here, and the query below then throws.
            var dsource = ExchBookSett.ItemsSource as List<ExchBookTypeEntity>;

            dsource = (from h in dsource where h.NSelect == true select h).ToList();
            if (dsource.Count > 0)
            {
                foreach (ExchBookTypeEntity d in dsource)
                {
                if (i == 0)
                {
                    Exchange = d.EXCHCODE; GroupCode = d.GROUPCODE; Booktype = d.BOOKTYPE;
                }
                    // Every term uses the plain quote prefix; this method has no group-code
                    // exception.
                    strSelectedItem = strSelectedItem + "#(" + QuotesString + "[EXCHCODE] = " + d.EXCHCODE + " AND " + QuotesString + "[GROUPCODE] = " + d.GROUPCODE + ")# OR ";
                    OutString = OutString + d.EXCHCODE + "-" + d.BOOKTYPE + "-)##";
                }
            }
            else
            {
                MyMessageBox m = MyMessageHelper.ShowMessage("Please select atleast 1 exchange and booktype");
                return "";
            }
            if (strSelectedItem.Length > 3)
               strSelectedItem = strSelectedItem.Substring(0, strSelectedItem.Length - 3);
            else
            {
                MyMessageBox m = MyMessageHelper.ShowMessage("Please select atleast 1 exchange and booktype");
                return "";
            }
            strSelectedItem = "(" + strSelectedItem + ")";
            // Text is written only on success; the failure branches above leave it as it was.
            ExchBookSett.Text = OutString;
            return strSelectedItem;
        }
        #endregion

        #region ExchBookSettleSepCashFO
        /// <summary>
        /// Builds the combined filter as ExchBookSettle does and also splits the same terms into
        /// two extra filters. Rows in groups CD, CS or PI go to FoString and all others to
        /// CashString. A side with no rows stays empty rather than becoming "()".
        /// </summary>
        public static string ExchBookSettleSepCashFO(LookUpEdit ExchBookSett, out string Exchange, out string Booktype, out int settle,out string CashString,out string FoString, string lcoption = "")
        {
            Exchange = string.Empty;
            Booktype = string.Empty;
            CashString = string.Empty; 
            FoString = string.Empty;
            settle = 0;
            string QuotesString = "'";
            int i = 0;
            string strSelectedItem = string.Empty;
            string OutString = string.Empty;

            var dsource = ExchBookSett.ItemsSource as List<SettlementMasterEntity>;
            dsource = (from h in dsource where h.NSelect == true select h).ToList();
            if (dsource.Count > 0)
            {
                foreach (SettlementMasterEntity d in dsource)
                {
                    if (i == 0)
                    {
                        Exchange = d.EXCHCODE; Booktype = d.GROUPCODE; settle = d.VALLAN;
                    }
                    // The | operator evaluates all three comparisons, giving the same result as ||
                    // for these plain string tests.
                    if (d.GROUPCODE == "CD" | d.GROUPCODE == "CS" | d.GROUPCODE == "PI")
                    {
                        QuotesString = "\0(null)";
                        strSelectedItem = strSelectedItem + "#(" + QuotesString + "[EXCHCODE] = " + d.EXCHCODE + " AND " + QuotesString + "[GROUPCODE] = " + d.GROUPCODE + " AND " + QuotesString + "[VALLAN] = " + d.VALLAN + ")# OR ";
                        FoString = FoString + "#(" + QuotesString + "[EXCHCODE] = " + d.EXCHCODE + " AND " + QuotesString + "[GROUPCODE] = " + d.GROUPCODE + " AND " + QuotesString + "[VALLAN] = " + d.VALLAN + ")# OR ";
                        // The quote prefix is put back so the next row, if it goes to the cash
                        // branch, does not inherit the NUL prefix.
                        QuotesString = "'";
                    }
                    else
                    {
                        strSelectedItem = strSelectedItem + "#(" + QuotesString + "[EXCHCODE] = " + d.EXCHCODE + " AND " + QuotesString + "[GROUPCODE] = " + d.GROUPCODE + " AND " + QuotesString + "[VALLAN] = " + d.VALLAN + ")# OR ";
                        CashString = CashString + "#(" + QuotesString + "[EXCHCODE] = " + d.EXCHCODE + " AND " + QuotesString + "[GROUPCODE] = " + d.GROUPCODE + " AND " + QuotesString + "[VALLAN] = " + d.VALLAN + ")# OR ";
                    }
                    if (lcoption == "")
                        OutString = OutString + d.EXCHCODE + "-" + d.GROUPCODE + "-" + d.VALLAN + "-)##";
                    else
                        OutString = OutString + d.EXCHCODE + "-" + d.GROUPCODE + "-" + d.VALLAN + "-" + d.GROUPNAME + ")##";
                }
            }
            else
            {
                MyMessageHelper.ShowMessage("Please select atleast 1 exchange and booktype");
                return "";
            }
            if (strSelectedItem.Length > 3)
                strSelectedItem = strSelectedItem.Substring(0, strSelectedItem.Length - 3);
            else
            {
                MyMessageHelper.ShowMessage("Please select atleast 1 exchange and booktype");
                return "";
            }
            // Each side is trimmed and parenthesised only when it has at least one term, matching
            // the handling of the combined filter.
            if (CashString.Length > 3)
            {
                CashString = CashString.Substring(0, CashString.Length - 3);
                CashString = "(" + CashString + ")";
            }
            if (FoString.Length > 3) {
                FoString = FoString.Substring(0, FoString.Length - 3);
                FoString =  "(" + FoString + ")";
            }
            strSelectedItem = "(" + strSelectedItem + ")";
            // The split outputs are filled in either mode; only the combined string and the editor
            // Text depend on lcoption.
            if (lcoption == "") { ExchBookSett.Text = OutString; return strSelectedItem; }
            else { Exchange = OutString; return Exchange; }
        }
        #endregion
        
        #region GetDigitInWords
        /// <summary>
        /// Spells the last two digits of a positive integer in English words, and returns empty for
        /// zero or negatives.
        /// </summary>
        public static string GetDigitInWords(int i)
        {
            string words = "";
            string[] units = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
            string[] tens = { "", "", "Twenty", "Thirty", "Fourty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
            if (i < 1)
                return "";
            // Larger values keep only their last two digits: 345 becomes 45 and gives "Fourty
            // Five", while 300 becomes 0 and gives an empty string.
            if (i.ToString().Length > 2)
            {
                i = Convert.ToInt32(i.ToString().Substring(i.ToString().Length - 2, 2));
            }
            // Values from 1 to 19 have their own word in units, so they skip the tens split.
            if (i < 20)
                words += units[i];
            else
            {
                // Two-digit values are spelt as tens word, a space, then units word; units[0] is
                // empty, so 20 gives "Twenty" followed by a trailing space.
                string pownaliInWords = i.ToString().Substring(0, 1);
                words += tens[Convert.ToInt32(pownaliInWords)];
                string prefixInWords = i.ToString().Substring(1, 1);
                words += " " + units[Convert.ToInt32(prefixInWords)];
            }
            return words;
        }
        #endregion
        #region GetNoInWords
        /// <summary>
        /// Spells the integer part of an amount in grouped words and adds two decimal digits as
        /// paise, ending with " Only" when anything was written. The integer is cut to its last 13
        /// digits, zero padded, and read as fixed slices of widths 2,2,2,2,2,1,2.
        /// </summary>
        public static string GetNoInWords(double d)
        {
            const int _strLength = 13;
            string outWords = "";
            string p1, p2, p3, p4, p5, p6, p7;
            // The cast truncates the fraction, so the whole-number words never round up.
            string n = ((Int64)d).ToString();
            if (n.Length > 13)
            {
                n = n.Substring(n.Length - 13, 13);
            }

            if (n.Length < _strLength)
                n = n.PadLeft(_strLength, '0');
            // 1234567.5 pads to "0000001234567", giving slices 00, 00, 00, 12, 34, 5 and 67;
            // all-zero slices add no words.
            p1 = n.Substring(0, 2);
            p2 = n.Substring(2, 2);
            p3 = n.Substring(4, 2);
            p4 = n.Substring(6, 2);
            p5 = n.Substring(8, 2);
            p6 = n.Substring(10, 1);
            p7 = n.Substring(11, 2);
            string decimalString;
            // The dot test uses the current culture's formatting of d, so where the decimal
            // separator is a comma this finds no dot and the paise default to "00".
            if(d.ToString().Contains("."))
                decimalString = string.Format("{0:0.00}",d).Substring(string.Format("{0:0.00}", d).IndexOf('.') + 1);
            else
                decimalString = "00";
            if (decimalString.Length > 2)
                decimalString = decimalString.Substring(0, 2);
            // Each slice is at most two digits, so Convert.ToInt16 cannot overflow here.
            int checkVal = Convert.ToInt16(p1);
            if (checkVal > 0)
                outWords = GetDigitInWords(checkVal) + (checkVal > 1 ? " Crores " : " Crore ");
            checkVal = Convert.ToInt16(p2);
            if (checkVal > 0)
                outWords = outWords + GetDigitInWords(checkVal) + (checkVal > 1 ? " Million " : " Lakh ");
            checkVal = Convert.ToInt16(p3);
            if (checkVal > 0)
                outWords = outWords + GetDigitInWords(checkVal) + (checkVal > 1 ? " Hundreds " : " Hundred ");
            checkVal = Convert.ToInt16(p4);
            if (checkVal > 0)
                outWords = outWords + GetDigitInWords(checkVal) + (checkVal > 1 ? " Thousands " : " Thousand ");
            checkVal = Convert.ToInt16(p5);
            if (checkVal > 0)
                outWords = outWords + GetDigitInWords(checkVal) + (checkVal > 1 ? " Hundreds " : " Hundred ");
            checkVal = Convert.ToInt16(p6);
            if (checkVal > 0)
                outWords = outWords + GetDigitInWords(checkVal) + (checkVal > 1 ? " Tens " : " Ten ");
            checkVal = Convert.ToInt16(p7);
            if (checkVal > 0)
                outWords = outWords + GetDigitInWords(checkVal) + " ";
            // With 1234567.5 the formatted text is 1234567.50, so decimalString is "50" and " and
            // Paise Fifty" is appended.
            checkVal = Convert.ToInt16(decimalString);
            if (checkVal > 0)
                outWords = outWords + " and Paise " + GetDigitInWords(checkVal) + (checkVal > 0 ? "" : " Paise");
            // An amount below one paisa gives empty words and no " Only" suffix.
            if (!string.IsNullOrWhiteSpace(outWords))
                outWords += " Only";
            return outWords;
        }
        #endregion

        /// <summary>
        /// Returns a Downloads folder under the application's base directory, creating it on first
        /// use; Directory.CreateDirectory does nothing if it already exists.
        /// </summary>
        public static string getDownloadPath()
        {
            // BaseDirectory normally ends with a separator, so the built path can hold a doubled
            // backslash, which Windows path handling accepts.
            var downloadsPath = string.Format(@"{0}\Downloads", AppDomain.CurrentDomain.BaseDirectory);
            if (!Directory.Exists(downloadsPath))
            {
                DirectoryInfo di = Directory.CreateDirectory(downloadsPath);
            }
            return downloadsPath;
        }

        /// <summary>
        /// Always returns true, so callers that check it will always open the exported file.
        /// </summary>
        public static bool ShouldOpenExportedFile()
        {
            return true;
        }

        /// <summary>
        /// Turns an eight-character ddMMyyyy string into dd/MM/yyyy. Empty or whitespace input
        /// becomes today's date, and any other input is returned unchanged.
        /// </summary>
        public static string year4Dig(string _Date)
        {
            DateTime fdate;
            // Any eight-character string is parsed, and one that is not a valid ddMMyyyy date
            // throws FormatException.
            if (_Date.Length == 8)
            {
                fdate = System.DateTime.ParseExact(_Date, "ddMMyyyy", new System.Globalization.CultureInfo("en-GB"));
                return fdate.ToString("dd/MM/yyyy");
            }
            else if(string.IsNullOrWhiteSpace(_Date)){ 
                // Today's date is formatted with the current culture's calendar, not the en-GB
                // culture used for parsing above.
                fdate = DateTime.Today ;
                return fdate.ToString("dd/MM/yyyy"); 
            }

            return _Date;
        }
    }
}
