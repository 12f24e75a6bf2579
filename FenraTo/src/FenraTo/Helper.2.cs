/*
 * These static helpers serve entry screens. Three methods read the ticked rows of an
 * exchange/booktype lookup and build SQL WHERE fragments of the form " And ((…) Or (…)) ". They
 * also put a readable summary into the editor's text, or hand it back. Other methods check dates
 * against setup start and end strings given as dd/MM/yyyy and show a message when a check fails.
 * The rest turn amounts into Indian-style words, from Kharab down to paise, find or create a
 * Download folder, and walk the WPF visual tree.
 */
using System;
using DevExpress.Xpf.Grid.LookUp;
using System.Collections.Generic;
using System.Linq;
using Model;
using AppControls;
using DevExpress.Xpf.Editors;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.IO;

namespace FenraTo
{
    public class Helper
    {
        /// <summary>
        /// Doubles each single quote so a code can sit inside a quoted SQL literal, for example O'K
        /// becomes O''K; a null value stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// ItemsSource must be a List&lt;SettlementMasterEntity&gt;. Only items with NSelect set
        /// take part. Each one adds a clause such as "(Sauda.Exchcode='X'  And Sauda.Egroup='Y' and
        /// Sauda.Vallan=5) Or ". When lcoption is empty, the summary goes into ExchBookSett.Text
        /// and the filter is returned. Otherwise the summary, with group names, is written to
        /// Exchange and returned in place of the filter.
        /// </summary>
        public static string ExchBookSettle(LookUpEdit ExchBookSett, out string Exchange, out string Booktype, out int settle, string lcoption = "")
        {
            Exchange = string.Empty;
            Booktype = string.Empty;
            settle = 0;
            string Table = "Sauda";
            int nRec = 0;
           
            string StrSelectExch = string.Empty;
            string StrSelectExch1 = string.Empty;

            List<SettlementMasterEntity> lstSelectedExch = ExchBookSett.ItemsSource as List<SettlementMasterEntity>;

            lstSelectedExch = lstSelectedExch.Where(item => item.NSelect).ToList();
            if (lstSelectedExch.Count > 0)
            {
                foreach (SettlementMasterEntity item in lstSelectedExch)
                {
                    // nRec stays 0, so these out values are set on every pass and end up with the
                    // last selected item's values.
                    if (nRec == 0)
                    {
                        Exchange = item.EXCHCODE;
                        Booktype = item.GROUPCODE;
                        settle = item.VALLAN;
                    }
                    // Rows in groups FU, YA and YF are filtered against the FoSauda table instead
                    // of Sauda.
                    if (item.GROUPCODE == "FU" | item.GROUPCODE =="YA" | item.GROUPCODE=="YF" ) Table = "FoSauda";
                             
                    // VALLAN is an int and is added without quotes. The text fields pass through
                    // SqlText.
                    StrSelectExch += "(" + Table + ".Exchcode='" + SqlText(item.EXCHCODE) + "'  And " + Table + ".Egroup='" + SqlText(item.GROUPCODE) + "' and " + Table + ".Vallan=" + item.VALLAN + ") Or ";
                    
                    if (lcoption == "")
                    {
                        StrSelectExch1 += item.EXCHCODE + " - " + item.GROUPCODE + " - " + item.VALLAN + ";";
                    }
                    else
                    {
                        StrSelectExch1 += item.EXCHCODE + " - " + item.GROUPCODE + " - " + item.VALLAN + "-" + item.GROUPNAME + "; ";
                    }

                }
            }
            else
            {
                ExchBookSett.Text = string.Empty;
                MyMessageHelper.ShowMessage("Exchange Booktype and Settlement has not been selected");
                return "";
            }
            // Dropping the last three characters removes the trailing "Or " and leaves ") ".
            if (StrSelectExch.Length > 3) StrSelectExch = StrSelectExch.Substring(0, StrSelectExch.Length - 3); else
            {
                ExchBookSett.Text = string.Empty;
                MyMessageHelper.ShowMessage("Exchange Booktype and Settlement Details are not valid");
                return "";
            }


            StrSelectExch = " And (" + StrSelectExch + ") ";
            if (lcoption == "") 
            {
                ExchBookSett.Text = StrSelectExch1; return StrSelectExch;
            }
            else
            {
                Exchange = StrSelectExch1; return Exchange; 
            }
        }

        /// <summary>
        /// Check date for valid transaction period
        /// </summary>
        /// <returns>boolean</returns>
        public static bool DateCheck(DateEdit StartDate, string _LDStartDate, string _LDEndDate)
        {
            // ParseExact throws if either setup string is not in dd/MM/yyyy form. The checks run
            // in order, and the first that fails shows its message and returns false.
            DateTime LDStartDate = DateTime.ParseExact(_LDStartDate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            DateTime LDEndDate = DateTime.ParseExact(_LDEndDate, "dd/MM/yyyy", new CultureInfo("en-GB"));

            if (StartDate.Text == "")
            {
                MyMessageHelper.ShowMessage("Transaction Date problem", "Date can not be left Empty");
                return false;
            }
            else if (DateTime.Compare(LDStartDate, StartDate.DateTime) > 0)
            {
                MyMessageHelper.ShowMessage("Transaction Date problem", "Date cannot be less than Setup Start Date");
                return false;
            }
            else if (DateTime.Compare(StartDate.DateTime, LDEndDate) > 0)
            {
                MyMessageHelper.ShowMessage("Transaction Date problem", "Date cannot be greater than Setup End Date");
                return false;
            }
            else return true;

        }

        /// <summary>
        /// The checks run in this order: start blank, end blank, start after end, start before the
        /// setup start, end after the setup end. Only the first failure is reported.
        /// </summary>
        public static bool DateCheck(DateEdit StartDate, DateEdit EndDate, string _LDStartDate, string _LDEndDate)
        {
            DateTime LDStartDate = DateTime.ParseExact(_LDStartDate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            DateTime LDEndDate = DateTime.ParseExact(_LDEndDate, "dd/MM/yyyy", new CultureInfo("en-GB"));

            if (string.IsNullOrWhiteSpace(StartDate.Text))
            {
                MyMessageHelper.ShowMessage("From date can not be left Empty", "Transaction Date problem");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(EndDate.Text))
            {
                MyMessageHelper.ShowMessage("End date can not be left Empty", "Transaction Date problem");
                return false;
            }
            else if (DateTime.Compare(StartDate.DateTime , EndDate.DateTime) > 0)
            {
                MyMessageHelper.ShowMessage("End Date Should be Greater than Start Date", "Transaction Date problem");
                return false;
            }
            else if (DateTime.Compare(LDStartDate, StartDate.DateTime) > 0)
            {
                MyMessageHelper.ShowMessage("Start date does not fall within the dates specified in Setup Parameters", "Transaction Date problem");
                return false;
            }
            else if (DateTime.Compare(EndDate.DateTime, LDEndDate) > 0)
            {
                MyMessageHelper.ShowMessage("End date does not fall within the dates specified in Setup Parameters", "Transaction Date problem");
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Returns an empty string when both dates are in range, or else the first message that
        /// applies. Only whole days count through TimeSpan.Days: a start six hours before the setup
        /// start gives Days 0 and is accepted.
        /// </summary>
        public static string DateCheckReturnString(DateTime startDate, DateTime endDate, string finstartdate, string finenddate)
        {
            DateTime LDStartDate = DateTime.ParseExact(finstartdate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            DateTime LDEndDate = DateTime.ParseExact(finenddate, "dd/MM/yyyy", new CultureInfo("en-GB"));
            if ((startDate - LDStartDate).Days < 0)
            {
                return "Start date does not fall within the dates specified in Setup Parameters";
            }
            else if ((endDate - LDEndDate).Days > 0)
            {
                return "End date does not fall within the dates specified in Setup Parameters";
            }
            else return "";
            
        }

        /// <summary>
        /// Works like ExchBookSettle on a List&lt;ExchBookTypeEntity&gt;, but the filter uses the
        /// Demat table and has no Vallan term. The summary is "EXCH - BOOKTYPE;" for each item, and
        /// it is always written to ExchBookSett.Text.
        /// </summary>
        public static string ExchBook(LookUpEdit ExchBookSett, out string Exchange,out string Booktype,out string GroupCode)
        {
            Exchange = string.Empty;
            Booktype = string.Empty;
            GroupCode = string.Empty;
            string StrSelectExch = string.Empty;
            int nRec = 0;
            string StrSelectExch1 = string.Empty;

            string Table = "Demat";
            List<ExchBookTypeEntity> lstSelectedExch = ExchBookSett.ItemsSource as List<ExchBookTypeEntity>;

            lstSelectedExch = lstSelectedExch.Where(item => item.NSelect).ToList();
            if (lstSelectedExch.Count > 0)
            {
                foreach (ExchBookTypeEntity item in lstSelectedExch)
                {
                    if (nRec == 0)
                    {
                        Exchange = item.EXCHCODE;
                        GroupCode = item.GROUPCODE;
                        Booktype = item.BOOKTYPE;
                    }

                    StrSelectExch += "(" + Table + ".Exchcode='" + SqlText(item.EXCHCODE) + "'  And " + Table + ".Egroup='" + SqlText(item.GROUPCODE) + "') Or ";
                    StrSelectExch1 += item.EXCHCODE + " - " + item.BOOKTYPE + ";";
                }
            }
            else
            {
                MyMessageHelper.ShowMessage("Exchange Booktype and Settlement has not been selected");
                return "";
            }
            if (StrSelectExch.Length > 3) StrSelectExch = StrSelectExch.Substring(0, StrSelectExch.Length - 3); else
            {
                MyMessageHelper.ShowMessage("Exchange Booktype and Settlement Details are not valid");
                return "";
            }
            

            StrSelectExch = " And (" + StrSelectExch + ") ";

            ExchBookSett.Text = StrSelectExch1;

            return StrSelectExch;


        }

        /// <summary>
        /// Like ExchBookSettle, but it also splits the clauses by table. FU, YA and YF items go to
        /// FoString on FoSauda, and all others go to CashString on Sauda. The combined filter is
        /// still returned as well.
        /// </summary>
        public static string ExchBookSettleSepCashFO(LookUpEdit ExchBookSett, out string Exchange, out string Booktype,out int settle,out string CashString,out string FoString, string lcoption = "")
        {
            Exchange = string.Empty;
            Booktype = string.Empty;
            CashString = string.Empty;
            FoString = string.Empty;
            settle = 0;
            string Table = "Sauda";
            int nRec = 0;
           
            string StrSelectExch = string.Empty,StrSelectExch1=string.Empty;

            List<SettlementMasterEntity> lstSelectedExch = ExchBookSett.ItemsSource as List<SettlementMasterEntity>;
            List<SettlementMasterEntity> lstSelectedExch1 = lstSelectedExch.Where(item => item.NSelect).ToList();
            if (lstSelectedExch1.Count > 0)
            {
                foreach (SettlementMasterEntity item in lstSelectedExch1)
                {
                    if (nRec == 0)
                    {
                        Exchange = item.EXCHCODE;
                        Booktype = item.GROUPCODE;
                        settle = item.VALLAN;
                    }
                    if (item.GROUPCODE == "FU" | item.GROUPCODE == "YA" | item.GROUPCODE == "YF")
                    {
                        // Table is set back to Sauda after the FoSauda clause is built, so the
                        // next item starts again from the cash table.
                        Table = "FoSauda";
                        StrSelectExch += "(" + Table + ".Exchcode='" + SqlText(item.EXCHCODE) + "'  And " + Table + ".Egroup='" + SqlText(item.GROUPCODE) + "' And " + Table + ".Vallan=" + item.VALLAN + ") Or ";
                        FoString += "(" + Table + ".Exchcode='" + SqlText(item.EXCHCODE) + "'  And " + Table + ".Egroup='" + SqlText(item.GROUPCODE) + "' And " + Table + ".Vallan=" + item.VALLAN + ") Or ";
                        Table = "Sauda";
                    }
                    else
                    {
                        StrSelectExch += "(" + Table + ".Exchcode='" + SqlText(item.EXCHCODE) + "'  And " + Table + ".Egroup='" + SqlText(item.GROUPCODE) + "' And " + Table + ".Vallan=" + item.VALLAN + ") Or ";
                        CashString += "(" + Table + ".Exchcode='" + SqlText(item.EXCHCODE) + "'  And " + Table + ".Egroup='" + SqlText(item.GROUPCODE) + "' And " + Table + ".Vallan=" + item.VALLAN + ") Or ";
                    }
                    if (lcoption == "")
                    {
                        StrSelectExch1 += item.EXCHCODE + " - " + item.GROUPCODE + " - " + item.VALLAN + ";";
                    }
                    else
                    {
                        StrSelectExch1 += item.EXCHCODE + " - " + item.GROUPCODE + " - " + item.VALLAN + "-" + item.GROUPNAME + "; ";
                    }
                }
            }
            else
            {
                MyMessageHelper.ShowMessage("Exchange Booktype and Settlement has not been selected");
                return "";
            }
            if (StrSelectExch.Length > 3) StrSelectExch = StrSelectExch.Substring(0, StrSelectExch.Length - 3); else
            {
                MyMessageHelper.ShowMessage("Exchange Booktype and Settlement Details are not valid");
                return "";
            }
            // Each split fragment is wrapped in " And (…)" only if it received a clause; otherwise
            // it stays empty, and callers can test it for that.
            if (CashString.Length > 3)
            {
                CashString = CashString.Substring(0, CashString.Length - 3);
                CashString = " And (" + CashString + ")";
            }
            if (FoString.Length > 3)
            {
                FoString = FoString.Substring(0, FoString.Length - 3);
                FoString = " And (" + FoString + ")";
            }
            
            StrSelectExch = " And (" + StrSelectExch + ") ";
            if (lcoption == "")
            {
                ExchBookSett.Text = StrSelectExch1;
                return StrSelectExch;
            }
            else
            {
                // With lcoption set, the readable summary replaces Exchange and is returned.
                // CashString and FoString are still filled.
                Exchange = StrSelectExch1;
                return Exchange;
            }
        }

        /// <summary>
        /// Turns 1–99 into words; values below 1 give "". For larger values only the last two
        /// digits are used, so 345 becomes 45 and gives "Forty Five". Multiples of ten end in a
        /// space, because units[0] is "", so 20 gives "Twenty ".
        /// </summary>
        public static string GetDigitInWords(int i)
        {
            if (i < 1) return "";
            String result = "";
            string[] units = new string[20] { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
            
            if (i.ToString().Length > 2)
            {
                i = Convert.ToInt32(i.ToString().Substring(i.ToString().Length - 2, 2));
            }
            String[] tens = new String[10] { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

            if (i < 20)
                result = units[i];
            else
            {
                String digit = i.ToString().Substring(0, 1); // digit at tens places -> 2, 3, 4
                result = tens[Convert.ToInt32(digit)]; // this gets 20, 30, 40 from tens array

                digit = i.ToString().Substring(1, 1); // digit at ones places -> 0, 1, 2, 3……9
                
                result = result + " " + units[Convert.ToInt32(digit)]; // this gets three, five and eight from units array
            }

                return result;
            
        }

        /// <summary>
        /// The integer part is truncated and kept to its last 13 digits, then left-padded with
        /// zeros. It is split 2+2+2+2+2+1+2 into Kharab, Arab, Crore, Lac, Thousand, Hundred and
        /// the last two digits. Example: 1234567.89 gives "0000001234567", which yields "Twelve
        /// Lacs Thirty Four Thousands Five Hundreds Sixty Seven", then " and Eighty Nine Paises",
        /// then "Only.".
        /// </summary>
        public static string GetNoInWords(double d)
        {
            String result = "";
            string paise;
            string CroreChr = "0", ArabChr = "0", KharbChr = "0", LacChr = "0", ThousandChr = "0", HundredChr = "0", TenChr = "0";
           string Max13 = ((Int64)d).ToString();
            if (Max13.Length > 13)
            {
                Max13= Max13.Substring(Max13.Length - 13, 13);
            }
            // pad with zero, to make strin at least 13-digit long
            if (Max13.Length < 13) 
                Max13 = Max13.PadLeft(13, '0');

            
            KharbChr = Max13.Substring(0, 2);
            // split & convert, with respect to 13 digit format
            ArabChr = Max13.Substring(2, 2);
            
            CroreChr = Max13.Substring(4, 2);
           
            LacChr = Max13.Substring(6, 2);
           
            ThousandChr = Max13.Substring(8, 2);
            
            HundredChr = Max13.Substring(10, 1);

            TenChr = Max13.Substring(11, 2);
            
            // Paise are the digits after '.' in the value formatted to two decimals with the
            // current culture, so the value is rounded there.
            if (d.ToString().Contains("."))
                paise = string.Format("{0:n2}", d).Substring(string.Format("{0:n2}", d).IndexOf('.') + 1);
            else paise = "0";
            if (paise.Length > 2)
                paise = paise.Substring(0, 2);
           
                // Each group adds its words and unit only when it is non-zero. A zero group is
                // skipped, so 1000005 reads "Ten Lacs Five".
                int i = Convert.ToInt16(KharbChr);
                
                if (i > 0) result = GetDigitInWords(i) + (i > 1 ? " Kharabs " : " Kharab ");
                
                i = Convert.ToInt16(ArabChr);
                
                if (i > 0) result = result + GetDigitInWords(i) + (i > 1 ? " Arabs " : " Arab ");

                i = Convert.ToInt16(CroreChr);
                
                if (i > 0) result = result + GetDigitInWords(i) + (i > 1 ? " Crores " : " Crore ");

                i = Convert.ToInt16(LacChr);
               
                if (i > 0) result = result + GetDigitInWords(i) + (i > 1 ? " Lacs " : " Lac ");

                i = Convert.ToInt16(ThousandChr);
                
                if (i > 0) result = result + GetDigitInWords(i) + (i > 1 ? " Thousands " : " Thousand ");

                i = Convert.ToInt16(HundredChr);
                
                if (i > 0) result = result + GetDigitInWords(i) + (i > 1 ? " Hundreds " : " Hundred ");

                i = Convert.ToInt16(TenChr);
                
                if (i > 0) result = result + GetDigitInWords(i) + " ";

                i = Convert.ToInt16(paise);
                
                if (i > 0) result = result + " and " + GetDigitInWords(i) + (i > 0 ? " Paises " : " Paise ");

            // "Only." is appended only when some words were produced, so 0 and 0.001 return "".
            if (!string.IsNullOrWhiteSpace(result)) result += "Only.";

            return result;
        }

        public static string getDownloadPath()
        {
            // The folder sits under the application's base directory and is created on first use.
            // The returned path ends with a backslash, so a file name can be appended directly.
            string path = string.Format("{0}Download\\", AppDomain.CurrentDomain.BaseDirectory);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }


        public static bool ShouldOpenExportedFile()
        {
            return true;
        }

        /// <summary>
        /// Walks depth-first and yields each match before its descendants. The search continues
        /// inside a matching element, and results are produced lazily as the caller enumerates.
        /// </summary>
        public static IEnumerable<T> GetChildren<T>(DependencyObject d) where T : DependencyObject
        {
            int childCount = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < childCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(d, i);
                if (child is T)
                    yield return (T)child;
                foreach (T grandChild in GetChildren<T>(child))
                    yield return grandChild;
            }
        }
    }
}
