/*
 * Static handlers that narrow one DevExpress editor's choices from another's selection: exchanges
 * narrow book types, zones narrow regions and branches, regions narrow branches, branches narrow
 * families, and families narrow clients. The multi-select lookups learn what was picked from an
 * NSelect flag on each item of the master list passed in, not from the editor's SelectedItems. The
 * picked codes are joined with commas into the editor's Text. When nothing is flagged, a lookup
 * closes its popup and falls back to the first item of its bound list or of the master list. Every
 * method catches all exceptions and logs the message, stack trace and method name through
 * LDErrorWriter, so a failure part way through leaves earlier assignments to the editors in place.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace FenraTo
{
    public class DataSelection
    {
        public static void cbcFirmSelectedValue(ComboBoxEdit cbcFirm, ComboBoxEdit cbcZone, ComboBoxEdit cbcProduct, ComboBoxEdit cbcExchange, List<GetZonalMaster> _ZonalMaster, List<ProductMaster> _ProductMaster, List<ExchangeMaster> _ExchangeMaster)
        {

        }
        /// <summary>
        /// Gathers every Booktype whose Code equals the CODE of any selected exchange, keeps one
        /// entry per BookType name sorted by name, and binds that to cbcBookType; for example,
        /// exchanges A and B that both offer book type "X" produce a single "X" entry.
        /// </summary>
        public static void cbcExchangeSelectedValue(ComboBoxEdit cbcExchange, ComboBoxEdit cbcBookType, List<Booktype> _BookType)
        {
            try
            {
                if (cbcExchange.SelectedItems.Count > 0)
                {
                    List<Booktype> _booktype = new List<Booktype>();

                    for (int i = 0; i <= cbcExchange.SelectedItems.Count - 1; i++)
                    {
                        // The cast requires the combo's items to be ExchangeMaster; any other item
                        // type throws InvalidCastException, which is caught and logged below.
                        ExchangeMaster cbcExchangeSelectedItem = (ExchangeMaster)cbcExchange.SelectedItems[i];
                        // Distinct works on one exchange's matches only; merging equal book types
                        // across exchanges is left to the GroupBy below.
                        _booktype.AddRange(_BookType.Where(obj => obj.Code == cbcExchangeSelectedItem.CODE).ToList().Distinct());
                    }
                    // GroupBy keeps the first entry met for each BookType name, in
                    // exchange-selection order, and only then sorts by name.
                    List<Booktype> _filter = _booktype
                                       .GroupBy(p => p.BookType)
                                       .Select(g => g.First()).OrderBy(s => s.BookType)
                                       .ToList();

                    cbcBookType.ItemsSource = _filter;
                    // Text comes from the first match in selection order, while SelectedIndex 0
                    // points at the first entry of the name-sorted source, so the two can name
                    // different book types when the first exchange's first book type is not
                    // alphabetically first.
                    if (_booktype.Count > 0)
                    {
                        cbcBookType.Text = _booktype.Count == 0 ? "" : _booktype.FirstOrDefault().BookType;
                        cbcBookType.SelectedIndex = 0;
                    }
                    else
                    {
                        // The source has already been set to the empty list here, so the book-type
                        // editor is left with no choices while focus returns to the exchange
                        // combo.
                        MyMessageHelper.ShowMessage("Data not found for selected Exchange");
                        cbcExchange.Focus();
                    }
                }
                else
                {
                    MyMessageHelper.ShowMessage("Exchange Cannot be left empty");
                    cbcExchange.Focus();
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Rebuilds leBranch from the branches of every region flagged NSelect in _RegionCode and
        /// writes the flagged region codes, comma-joined, into leRegion.Text; nothing happens
        /// unless leRegion has a selection.
        /// </summary>
        public static void leRegionPopupClosed(LookUpEdit leBranch, LookUpEdit leRegion, List<GetBranchMaster> _BranchCode, List<GetRegionMaster> _RegionCode)
        {
            try
            {
                if (leRegion.SelectedItems.Count > 0)
                {
                    IEnumerable<GetRegionMaster> filteredItems = _RegionCode.Where(item => item.NSelect == true);
                    string str = "";
                    List<GetBranchMaster> _Branch = new List<GetBranchMaster>();
                    foreach (GetRegionMaster leRegionSelectedItem in filteredItems)
                    {
                        // _Branch keeps growing across iterations and is re-sorted and re-bound
                        // each time, so after the loop the source holds the branches of all
                        // flagged regions; for regions R1 with branch "Pune" and R2 with branch
                        // "Agra", the final source is Agra, Pune and Text is Agra's BRANCHCODE.
                        leBranch.ItemsSource = "";
                        _Branch.AddRange(_BranchCode.Where(obj => obj.CROCODE == leRegionSelectedItem.CROCODE).ToList());
                        List<GetBranchMaster> _filter = _Branch.OrderBy(GetBranchMaster => GetBranchMaster.BRANCHNAME).ToList();
                        leBranch.ItemsSource = _filter;
                        leBranch.Text = _Branch.Count == 0 ? "" : _filter.First().BRANCHCODE;
                        str = str + leRegionSelectedItem.CROCODE + ",";
                    }
                    // Drops the trailing comma, turning "R1,R2," into "R1,R2".
                    if (str.Length > 0)
                        leRegion.Text = str.Substring(0, str.Length - 1);
                    else
                    {
                        // Reached only when no region is flagged; if leBranch has no source at
                        // all, the user is told and the region text resets to the master list's
                        // first code, and an empty _RegionCode makes FirstOrDefault return null so
                        // reading CROCODE throws and is logged.
                        if (leBranch.ItemsSource == null)
                        {
                            MyMessageHelper.ShowMessage("No Branch Selected for the selected Region");
                            leRegion.Text = _RegionCode.FirstOrDefault().CROCODE;
                            return;
                        }
                        // Fallback: closes the popup and rebuilds the branches of every region in
                        // leRegion's current source; if that source is not an
                        // IEnumerable<GetRegionMaster>, the as cast gives null and the foreach
                        // throws.
                        leRegion.ClosePopup();
                        object obj1 = leRegion.ItemsSource;
                        List<GetBranchMaster> _filter1 = new List<GetBranchMaster>();
                        foreach (GetRegionMaster leRegionSelectedItem in obj1 as IEnumerable<GetRegionMaster>)
                        {
                            _filter1.AddRange(_BranchCode.Where(obj => obj.CROCODE == leRegionSelectedItem.CROCODE).ToList());
                            List<GetBranchMaster> _BranchSorted = _filter1.OrderBy(GetBranchMaster => GetBranchMaster.BRANCHNAME).ToList();
                            leBranch.ItemsSource = _BranchSorted;
                            leBranch.Text = _filter1.Count == 0 ? "" : _BranchSorted.First().BRANCHCODE;
                        }
                        // The region text comes from the master list, which can differ from the
                        // first item of leRegion's bound source when that source is a
                        // zone-filtered, name-sorted list.
                        leRegion.Text = _RegionCode.First().CROCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Clears every region's NSelect flag, then binds leRegion and leBranch to the regions and
        /// branches whose CZOCODE matches any selected zone, each sorted by name.
        /// </summary>
        public static void cbcZoneSelectedValue(ComboBoxEdit cbcZone, LookUpEdit leRegion, List<GetRegionMaster> _Region, List<GetBranchMaster> _Branchcode, LookUpEdit leBranch, List<GetZonalMaster> _Zone)
        {
            try
            {
                if (cbcZone.SelectedItems.Count > 0)
                {
                    // Clearing the flags stops regions ticked under an earlier zone choice from
                    // being read as selected by leRegionPopupClosed.
                    IEnumerable<GetRegionMaster> filteredItems = _Region.Where(item => item.NSelect == true);
                    foreach (GetRegionMaster item in filteredItems)
                    {
                        item.NSelect = false;
                    }
                    // An empty string replaces the old sources before the new lists are built; if
                    // no region or branch matches, they stay that way.
                    leRegion.ItemsSource = "";
                    leBranch.ItemsSource = "";
                    List<GetRegionMaster> _filter = new List<GetRegionMaster>();
                    List<GetBranchMaster> _filterbranch = new List<GetBranchMaster>();
                    for (int i = 0; i <= cbcZone.SelectedItems.Count - 1; i++)
                    {
                        string strdisplayvalue = Convert.ToString(cbcZone.GetDisplayValue(i));
                        GetZonalMaster cbcZoneSelectedItem = (GetZonalMaster)cbcZone.SelectedItems[i];
                        _filter.AddRange(_Region.Where(obj => obj.CZOCODE == cbcZoneSelectedItem.CZOCODE).ToList());
                        _filterbranch.AddRange(_Branchcode.Where(branch => branch.CZOCODE == cbcZoneSelectedItem.CZOCODE).ToList());
                    }

                    // The test passes when only branches match; _filternew.First() then throws
                    // InvalidOperationException, so leBranch is not rebound and the exception is
                    // logged.
                    if (_filter.Count > 0 || _filterbranch.Count > 0)
                    {
                        List<GetRegionMaster> _filternew = _filter.OrderBy(GetRegionMaster => GetRegionMaster.CRONAME).ToList();
                        leRegion.ItemsSource = _filternew;
                        // Only the first sorted region code is shown, even when several zones and
                        // regions were picked.
                        leRegion.Text = _filternew.First().CROCODE;
                        List<GetBranchMaster> _filterbranchnew = _filterbranch.OrderBy(GetBranchMaster => GetBranchMaster.BRANCHNAME).ToList();
                        leBranch.ItemsSource = _filterbranchnew;
                        leBranch.Text = _filterbranch.Count == 0 ? "" : _filterbranchnew.First().BRANCHCODE;

                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Writes the comma-joined BRANCHCODE of every branch flagged NSelect in _BranchCode into
        /// leBranch.Text, or, when none is flagged, the first branch of leBranch's bound list.
        /// </summary>
        public static void leBranchPopupClosed(LookUpEdit leBranch, LookUpEdit leRegion, List<GetBranchMaster> _BranchCode)
        {
            try
            {
                if (leBranch.SelectedItems.Count > 0)
                {
                    IEnumerable<GetBranchMaster> filteredItems = _BranchCode.Where(item => item.NSelect == true);
                    string str = "";
                    foreach (GetBranchMaster leRegionSelectedItem in filteredItems)
                    {
                        str = str + leRegionSelectedItem.BRANCHCODE + ",";
                    }
                    if (str.Length > 0)
                        leBranch.Text = str.Substring(0, str.Length - 1);
                    else
                    {
                        leBranch.ClosePopup();
                        // The as cast gives null when the bound source is not a
                        // List<GetBranchMaster>, such as the empty string set elsewhere, and
                        // ElementAt then throws, as it also does on an empty list.
                        List<GetBranchMaster> _BranchCodes = leBranch.ItemsSource as List<GetBranchMaster>;
                        leBranch.Text = _BranchCodes.ElementAt(0).BRANCHCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Only when leRegion has no source at all does this warn the user, with cbcZone passed to
        /// the message helper, and blank both the region and branch texts.
        /// </summary>
        public static void cbcZone_PopupClosed(object sender, ClosePopupEventArgs e, LookUpEdit leRegion, LookUpEdit leBranch, ComboBoxEdit cbcZone)
        {
            try
            {
                if (leRegion.ItemsSource == null)
                {
                    MyMessageHelper.ShowMessage("No Region Exist for the Selected Zone", "Error Window", cbcZone);
                    leRegion.Text = "";
                    leBranch.Text = "";
                    return;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }


        }
        /// <summary>
        /// Same pattern as leBranchPopupClosed for families: the OOWNCODE of each flagged family is
        /// comma-joined into leFamily.Text, or the first bound family's code is shown when none is
        /// flagged.
        /// </summary>
        public static void lefamilyPopupclosed(LookUpEdit leFamily, List<GetFamilyMaster> _Family, LookUpEdit leBranch, List<GetBranchMaster> _Branchcode)
        {
            try
            {
                if (leFamily.SelectedItems.Count > 0)
                {
                    IEnumerable<GetFamilyMaster> filteredItems = _Family.Where(item => item.NSelect == true);
                    string str = "";
                    foreach (GetFamilyMaster leFamilySelectedItem in filteredItems)
                    {
                        str = str + leFamilySelectedItem.OOWNCODE + ",";
                    }
                    if (str.Length > 0)
                        leFamily.Text = str.Substring(0, str.Length - 1);
                    else
                    {
                        leFamily.ClosePopup();
                        // An empty or non-List<GetFamilyMaster> source makes the next line throw,
                        // which is logged.
                        List<GetFamilyMaster> _FamilyCode = leFamily.ItemsSource as List<GetFamilyMaster>;
                        leFamily.Text = _FamilyCode.ElementAt(0).OOWNCODE;
                    }

                   
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);                
            }
        }

        /// <summary>
        /// Joins the OOWNCODE of every client flagged NSelect into leClient.Text; the guard also
        /// passes when only flags are set and the editor reports no selected items.
        /// </summary>
        public static void leClientPopupclosed(LookUpEdit leClient, List<ClientEntity> _client)
        {
            try
            {
                List<ClientEntity> SelectedClients = _client.Where(p => p.NSelect.Equals(true)).ToList();
                if (SelectedClients.Count > 0 || leClient.SelectedItems.Count > 0)
                {
                    
                    IEnumerable<ClientEntity> filteredItems = _client.Where(item => item.NSelect == true);
                    string strClientCodes = "";
                    // The source is cleared and bound again before the fallback reads it back
                    // as a List<ClientEntity>.
                    object clientSource = leClient.ItemsSource;
                    leClient.ItemsSource = "";
                    foreach (ClientEntity SelectedClient in filteredItems)
                    {
                        strClientCodes = strClientCodes + SelectedClient.OOWNCODE + ",";
                    }
                    leClient.ItemsSource = clientSource;
                    // For clients "C1" and "C2" flagged, Text becomes "C1,C2".
                    if (strClientCodes.Length > 0)
                        leClient.Text = strClientCodes.Substring(0, strClientCodes.Length - 1);
                    else
                    {
                        leClient.ClosePopup();
                        List<ClientEntity> _FamilyCode = leClient.ItemsSource as List<ClientEntity>;
                        leClient.Text = _FamilyCode.ElementAt(0).OOWNCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Rebuilds leClient from the clients whose FAMILY equals the OOWNCODE of each flagged
        /// family and writes the flagged family codes into lefamily.Text.
        /// </summary>
        public static void leFamilywithclientpopupclosed(LookUpEdit lefamily, LookUpEdit leClient, List<GetFamilyMaster> _family, List<ClientEntity> _Client)
        {
            try
            {
                List<GetFamilyMaster> SelectedFamilies = _family.Where(p => p.NSelect.Equals(true)).ToList();
                if (lefamily.SelectedItems.Count > 0 || SelectedFamilies.Count > 0)
                {
                    IEnumerable<GetFamilyMaster> filteredItems = _family.Where(item => item.NSelect == true);
                    string str = "";
                    // If no flagged family has any client, the client source stays as this empty
                    // string and the client text is left unchanged.
                    leClient.ItemsSource = "";
                    List<ClientEntity> _filter = new List<ClientEntity>();
                    foreach (GetFamilyMaster leFamilySelectedItem in filteredItems)
                    {
                        // Each family's clients are sorted by FIBSACCT but appended in family
                        // order, so the whole list is not sorted; family F1 with accounts 5 and 9
                        // followed by F2 with account 1 gives 5, 9, 1.
                        _filter.AddRange(_Client.Where(obj => obj.FAMILY == leFamilySelectedItem.OOWNCODE).ToList().OrderBy(obj => obj.FIBSACCT).ToList());
                        if (_filter.Count != 0)
                        {
                            leClient.ItemsSource = _filter;
                            // After the loop the text shows the first client of the first flagged
                            // family that has clients.
                            leClient.Text = _filter.Count > 0 ? _filter.First().OOWNCODE : "";
                        }
                        str = str + leFamilySelectedItem.OOWNCODE + ",";
                    }
                    if (str.Length > 0)
                        lefamily.Text = str.Substring(0, str.Length - 1);
                    else
                    {
                        // Fallback: closes the popup, lists the clients of every family in
                        // lefamily's bound source, and resets the family text to the master list's
                        // first code, which throws on an empty _family.
                        lefamily.ClosePopup();
                        object obj1 = lefamily.ItemsSource;
                        List<ClientEntity> _filternew = new List<ClientEntity>();
                        foreach (GetFamilyMaster leFamilySelectedItem in obj1 as IEnumerable<GetFamilyMaster>)
                        {
                            _filternew.AddRange(_Client.Where(obj => obj.FAMILY == leFamilySelectedItem.OOWNCODE).ToList().OrderBy(obj => obj.FIBSACCT).ToList());
                            leClient.ItemsSource = _filternew;
                            leClient.Text = _filternew.Count == 0 ? "" : _filternew.First().OOWNCODE;

                        }
                        lefamily.Text = _family.First().OOWNCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Rebuilds leFamilyCode from the families whose BRCODE matches the BRANCHCODE of each
        /// branch flagged NSelect, sorted by FIBSACCT, and writes the flagged branch codes into
        /// leBranchCode.Text.
        /// </summary>
        public static void leBranchwithFamPopupClosed(LookUpEdit leBranchCode, LookUpEdit leFamilyCode, List<GetBranchMaster> _BranchCode, List<GetFamilyMaster> _Familycode)
        {
            try
            {
                List<GetBranchMaster> SelectedBranches = _BranchCode.Where(p => p.NSelect.Equals(true)).ToList();
                if (leBranchCode.SelectedItems.Count > 0 || SelectedBranches.Count > 0)
                {
                    IEnumerable<GetBranchMaster> filteredItems = _BranchCode.Where(item => item.NSelect == true);
                    string str = "";
                    leFamilyCode.ItemsSource = "";
                    List<GetFamilyMaster> _filter = new List<GetFamilyMaster>();
                    foreach (GetBranchMaster leBranchSelectedItem in filteredItems)
                    {
                        _filter.AddRange(_Familycode.Where(obj => obj.BRCODE.Equals(leBranchSelectedItem.BRANCHCODE)).ToList());
                        str = str + leBranchSelectedItem.BRANCHCODE + ",";
                    }

                    if (str.Length > 0)
                    {
                        if (_filter.Count != 0)
                        {
                            // The sort covers the whole collected list, but Text reads the
                            // unsorted _filter, so it shows the first family of the first flagged
                            // branch rather than the lowest FIBSACCT.
                            List<GetFamilyMaster> _filternewcode = _filter.OrderBy(p => p.FIBSACCT).ToList();
                            leFamilyCode.ItemsSource = _filternewcode;
                            leFamilyCode.Text = _filter.Count > 0 ? _filter.First().OOWNCODE : "";
                        }
                        else
                        {
                            // With no matching family, the text is blanked and the source stays as
                            // the empty string set above.
                            leFamilyCode.Text = string.Empty;
                        }
                        leBranchCode.Text = str.Substring(0, str.Length - 1);
                    }
                    else
                    {
                        // Fallback: closes the popup, gathers the families of every branch in
                        // leBranchCode's bound source, sorts them by FIBSACCT, and shows the first
                        // unsorted match and the master list's first branch code.
                        leBranchCode.ClosePopup();
                        object obj1 = leBranchCode.ItemsSource;
                        List<GetFamilyMaster> _filternew = new List<GetFamilyMaster>();
                        foreach (GetBranchMaster leBranchSelectedItem in obj1 as IEnumerable<GetBranchMaster>)
                        {
                            _filternew.AddRange(_Familycode.Where(obj => obj.BRCODE == leBranchSelectedItem.BRANCHCODE).ToList());
                        }
                        List<GetFamilyMaster> _filternewcode = _filternew.OrderBy(p => p.FIBSACCT).ToList();
                        leFamilyCode.ItemsSource = _filternewcode;
                        leFamilyCode.Text = _filternew.Count > 0 ? _filternew.First().OOWNCODE : "";
                        leBranchCode.Text = _BranchCode.First().BRANCHCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
