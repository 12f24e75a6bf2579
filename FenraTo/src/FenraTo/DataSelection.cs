/*
 * Static helpers that cascade filter choices between DevExpress combo box and lookup editors:
 * chosen exchanges narrow book types, zones narrow regions and branches, regions narrow branches,
 * branches narrow families, and families narrow clients. Each helper reads the editor's
 * SelectedItems or the NSelect flag on rows of the master lists it is given. It matches those rows
 * by code against a dependent list, sorts the matches, makes them the dependent editor's
 * ItemsSource, and sets Text to the first code or to a comma-joined list of checked codes. No
 * state is kept between calls; everything lives in the editors and in the NSelect flags of the
 * passed lists. Exceptions are caught and written to LDErrorWriter with the method name, so
 * callers never see them.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraTo
{
    /// <summary>
    /// Holds only static handlers; forms pass in their editors and master lists on each call.
    /// </summary>
    public class DataSelection
    {
        /// <summary>
        /// Nothing to set up, since every member is static.
        /// </summary>
        public DataSelection()
        {
            
        }
        #region Select Booktype
        public static void cbcFirmSelectedValue(ComboBoxEdit cbcFirm, ComboBoxEdit cbcZone, ComboBoxEdit cbcProduct, ComboBoxEdit cbcExchange, List<GetZonalMaster> _ZonalMaster,
               List<ProductMaster> _ProductMaster, List<ExchangeMaster> _ExchangeMaster)
        {
        }


        /// <summary>
        /// Fills cbcBookType with the book types of every exchange chosen in cbcExchange, matching
        /// Booktype.Code to ExchangeMaster.CODE.
        /// </summary>
        public static void cbcExchangeSelectedValue(ComboBoxEdit cbcExchange, ComboBoxEdit cbcBookType, List<Booktype> _BookType)
        {
            try
            {
                if (cbcExchange.SelectedItems.Count > 0)
                {

                    List<Booktype> _BookTypeDr = new List<Booktype>();
                    for (int i = 0; i <= cbcExchange.SelectedItems.Count - 1; i++)
                    {
                        ExchangeMaster cbc = (ExchangeMaster)cbcExchange.SelectedItems[i];
                        // Distinct here only removes repeats within one exchange's matches;
                        // repeats across exchanges are removed by the grouping below.
                        _BookTypeDr.AddRange(_BookType.Where(p => p.Code == cbc.CODE).ToList().Distinct());
                    }

                    // Keeps the first row per BookType name and sorts by name. For example,
                    // exchanges A and B that both offer "X" leave one "X" entry.
                    var finalColl = _BookTypeDr.GroupBy(x => x.BookType)
                        .Select(x => x.First())
                        .OrderBy(_ => _.BookType).ToList();

                    cbcBookType.ItemsSource = finalColl;

                    // The count of the ungrouped list is non-zero exactly when finalColl is
                    // non-empty.
                    if (_BookTypeDr.Count > 0)
                    {
                        // Text comes from the first unsorted match, then SelectedIndex 0 selects
                        // the first entry of the sorted list.
                        cbcBookType.Text = _BookTypeDr.Count == 0 ? "" : _BookTypeDr.FirstOrDefault().BookType;
                        cbcBookType.SelectedIndex = 0;
                    }
                    else
                    {
                        MyMessageHelper.ShowMessage("Book type not available for choosen exchange", null);
                        cbcExchange.Focus();
                    }
                }
                else
                {
                    // Nothing chosen: the user is prompted and focus goes back to the exchange
                    // editor.
                    MyMessageBox Message = MyMessageHelper.ShowMessage("Plese Select Atleast one Segment", null);
                    cbcExchange.Focus();
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        #endregion


        #region Select        
        /// <summary>
        /// Rebuilds the branch list from the regions flagged NSelect in _RegionCode, not from
        /// leRegion.SelectedItems, and writes those region codes into leRegion.Text.
        /// </summary>
        public static void leRegionPopupClosed(LookUpEdit leBranch, LookUpEdit leRegion,
            List<GetBranchMaster> _BranchCode, List<GetRegionMaster> _RegionCode)
        {
            try
            {
                if ((leRegion.SelectedItems.Count > 0))
                {
                    // To Get the List of selected Region code in succession
                    var _checkeditems = _RegionCode.Where(x => x.NSelect);

                    string str = "";
                    List<GetBranchMaster> Barnchlist = new List<GetBranchMaster>();
                    // Barnchlist keeps growing across regions, so each pass reassigns the
                    // cumulative list sorted by branch name. After the loop it holds the branches
                    // of all checked regions, and Text shows the first of them.
                    foreach (GetRegionMaster _checkeditem in _checkeditems)
                    {
                        leBranch.ItemsSource = "";
                        {
                            Barnchlist.AddRange(_BranchCode.Where(p => p.CROCODE == _checkeditem.CROCODE).ToList());
                            var collectiondata = Barnchlist.OrderBy(x => x.BRANCHNAME).ToList();
                            leBranch.ItemsSource = collectiondata;
                            leBranch.Text = (Barnchlist.Count == 0) ? "" : (leBranch.ItemsSource as IEnumerable<GetBranchMaster>)?.First().BRANCHCODE;
                            // Builds "01,03," for regions 01 and 03; the trailing comma is cut off
                            // below to give "01,03".
                            str = str + _checkeditem.CROCODE + ",";
                        }
                    }

                    if (str.Length > 0)
                    {

                        leRegion.Text = str.Substring(0, str.Length - 1);
                    }
                    else
                    {
                        // Items are selected but no row carries NSelect. If branches were never
                        // loaded, the user is prompted and the region text falls back to the first
                        // region's code.
                        if (leBranch.ItemsSource == null)
                        {
                            MyMessageBox Message = MyMessageHelper.ShowMessage("Please Select Any Region", null);
                            leRegion.Text = _RegionCode.FirstOrDefault().CROCODE;

                            return;
                        }

                        // Otherwise, close the popup and load the branches of every region in the
                        // editor's source, then show the first region code.
                        leRegion.ClosePopup();

                        var field = leRegion.ItemsSource;
                        List<GetBranchMaster> Barnchlist1 = new List<GetBranchMaster>();
                        foreach (GetRegionMaster _checkeditem in field as IEnumerable<GetRegionMaster>)
                        {
                            Barnchlist1.AddRange(_BranchCode.Where(p => p.CROCODE == _checkeditem.CROCODE).ToList());
                            var collectiondata = Barnchlist1.OrderBy(x => x.BRANCHNAME).ToList();
                            leBranch.ItemsSource = collectiondata;
                            leBranch.Text = (Barnchlist1.Count == 0) ? "" : (leBranch.ItemsSource as IEnumerable<GetBranchMaster>)?.First().BRANCHCODE;
                        }

                        leRegion.Text = _RegionCode.First().CROCODE;

                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion


        #region Zonewise Select
        /// <summary>
        /// Reloads regions and branches for every zone chosen in cbcZone, matching on CZOCODE.
        /// </summary>
        public static void cbcZoneSelectedValue(ComboBoxEdit cbcZone, LookUpEdit leRegion,
            List<GetRegionMaster> _Region, List<GetBranchMaster> _Branchcode, LookUpEdit leBranch, List<GetZonalMaster> _Zone)
        {
            try
            {

                if ((cbcZone.SelectedItems.Count > 0))
                {                    
                    // Clears the region check flags first, so checks left from an earlier zone
                    // choice do not feed leRegionPopupClosed.
                    var checkeditems = _Region.Where(x => x.NSelect);
                    foreach (GetRegionMaster _checkeditem in checkeditems)
                    {
                        _checkeditem.NSelect = false;
                    }
                   // Both dependent editors are emptied before refilling; if no zone matches
                   // anything, they stay empty.
                   leRegion.ItemsSource = "";
                    leBranch.ItemsSource = "";

                    List<GetRegionMaster> _regiondata = new List<GetRegionMaster>();
                    List<GetBranchMaster> _branchdata = new List<GetBranchMaster>();
                    for (int i = 0; i <= cbcZone.SelectedItems.Count - 1; i++)
                    {
                        string str = Convert.ToString(cbcZone.GetDisplayValue(i));
                        GetZonalMaster cbc = (GetZonalMaster)cbcZone.SelectedItems[i];

                        _regiondata.AddRange(_Region.Where(p => p.CZOCODE == cbc.CZOCODE).ToList());
                        _branchdata.AddRange(_Branchcode.Where(p => p.CZOCODE == cbc.CZOCODE).ToList());
                    }
                    // Regions are sorted by CRONAME and branches by BRANCHNAME. Each editor shows
                    // the first code of its sorted list, or empty text when no branch matched.
                    if (_regiondata.Count > 0 || _branchdata.Count > 0)
                    {
                        var collectiondata = _regiondata.OrderBy(x => x.CRONAME).ToList();
                        leRegion.ItemsSource = collectiondata;
                        leRegion.Text = (collectiondata as IEnumerable<GetRegionMaster>).First().CROCODE;

                        var bdata = _branchdata.OrderBy(x => x.BRANCHNAME).ToList();
                        leBranch.ItemsSource = bdata;
                        leBranch.Text = (_branchdata.Count == 0) ? "" : (bdata as IEnumerable<GetBranchMaster>)?.First().BRANCHCODE;
                    }                   
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Shows the checked branches as comma-joined codes in leBranch.Text, matching rows by
        /// their NSelect flag.
        /// </summary>
        public static void leBranchPopupClosed(LookUpEdit leBranch, LookUpEdit leRegion, List<GetBranchMaster> _BranchCode)
        {
            try
            {
                if ((leBranch.SelectedItems.Count > 0))
                {
                    // To Get the List of selected Branch code in succession
                    var _checkeditems = _BranchCode.Where(x => x.NSelect);


                    string str = "";
                    foreach (GetBranchMaster _checkeditem in _checkeditems)
                    {
                        str = str + _checkeditem.BRANCHCODE + ",";
                    }

                    if (str.Length > 0)
                    {
                        leBranch.Text = str.Substring(0, str.Length - 1);


                    }
                    else
                    {
                        // With no branch checked, the popup closes and the first row of the source
                        // is shown. Here the source must be a List<GetBranchMaster> with a row, or
                        // the exception goes to the error log.
                        leBranch.ClosePopup();

                        var field = leBranch.ItemsSource as List<GetBranchMaster>;
                        leBranch.Text = field.ElementAt(0).BRANCHCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// After the zone popup closes, a region editor that never got a source means no zone
        /// produced data. The user is warned, and the region and branch text are blanked.
        /// </summary>
        public static void cbcZone_PopupClosed(object sender, ClosePopupEventArgs e, LookUpEdit leRegion, LookUpEdit leBranch, ComboBoxEdit cbcZone)
        {
            try
            {
                if (leRegion.ItemsSource == null)
                {
                    MyMessageBox Message = MyMessageHelper.ShowMessage("Please Select Any Zone", "Cancelled", cbcZone);
                    leRegion.Text = "";
                    leBranch.Text = "";

                    return;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion


        #region Family Select        
        /// <summary>
        /// Shows the checked families' OOWNCODE values comma-joined in leFamily.Text, or the first
        /// family in the source when none is checked.
        /// </summary>
        public static void lefamilyPopupclosed(LookUpEdit leFamily, List<GetFamilyMaster> _Family,
            LookUpEdit leBranch, List<GetBranchMaster> _Branchcode)
        {
            try
            {
                if ((leFamily.SelectedItems.Count > 0))
                {
                    // To Get the List of selected Family code in succession
                    var _checkeditems = _Family.Where(x => x.NSelect);


                    string str = "";
                    foreach (GetFamilyMaster _checkeditem in _checkeditems)
                    {
                        str = str + _checkeditem.OOWNCODE + ",";
                    }

                    if (str.Length > 0)
                    {
                        leFamily.Text = str.Substring(0, str.Length - 1);
                    }
                    else
                    {
                        leFamily.ClosePopup();

                        var field = leFamily.ItemsSource as List<GetFamilyMaster>;
                        leFamily.Text = field.ElementAt(0).OOWNCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Shows the checked clients' OOWNCODE values comma-joined in leClient.Text. NSelect is
        /// read through the ModelBase&lt;ClientEntity&gt; cast.
        /// </summary>
        public static void leClientPopupclosed(LookUpEdit leClient, List<ClientEntity> _client)
        {
            try
            {
                var _checkeditems = _client.Where(x => ((ModelBase<ClientEntity>)x).NSelect).ToList();
                // Proceeds when the editor has selections or any client row is flagged, so flags
                // set without the editor's selection still count.
                if (leClient.SelectedItems.Count > 0 || _checkeditems.Count > 0)
                {
                    var _checkclient = _client.Where(p => ((ModelBase<ClientEntity>)p).NSelect);

                    string str = "";                                        
                    // Detaches and reattaches the same source, so the editor reloads from that
                    // collection before Text is set.
                    var _clientSource = leClient.ItemsSource;
                    leClient.ItemsSource = "";
                    leClient.ItemsSource = _clientSource;

                    foreach (ClientEntity _checkeditem in _checkclient)
                    {
                        str = str + _checkeditem.OOWNCODE + ",";
                    }
                                        
                    if (str.Length > 0)
                    {
                        leClient.Text = str.Substring(0, str.Length - 1);
                    }
                    else
                    {
                        // No client flagged: close the popup and show the first client of the
                        // source, which must be a List<ClientEntity> with a row.
                        leClient.ClosePopup();

                        var field = leClient.ItemsSource as List<ClientEntity>;
                        leClient.Text = field.ElementAt(0).OOWNCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Loads leClient with the clients of every checked family, matching ClientEntity.FAMILY to
        /// the family's OOWNCODE, and writes the family codes into lefamily.Text.
        /// </summary>
        public static void leFamilywithclientpopupclosed(LookUpEdit lefamily, LookUpEdit leClient, List<GetFamilyMaster> _family, List<ClientEntity> _Client)
        {
            try
            {
                var _checkedFamily = _family.Where(x => x.NSelect.Equals(true)).ToList();
                if (lefamily.SelectedItems.Count > 0 || _checkedFamily.Count > 0)
                {


                    // To Get the List of selected Family code in succession
                    var _checkeditems = _family.Where(x => x.NSelect);
                    string str = "";
                    leClient.ItemsSource = "";

                    var checkedcli = new List<ClientEntity>();
                    foreach (GetFamilyMaster _checkeditem in _checkeditems)
                    {
                        // Each family's clients are sorted by FIBSACCT before being appended. The
                        // list is therefore grouped by family in check order: for F1 then F2, all
                        // of F1's clients by account come first, then all of F2's.
                        checkedcli.AddRange(_Client.Where(p => p.FAMILY == _checkeditem.OOWNCODE).OrderBy(q => q.FIBSACCT).ToList());

                        // The source is set only once some family has clients. If none do,
                        // leClient keeps the empty source and its old text.
                        if (checkedcli.Count != 0)
                        {

                            leClient.ItemsSource = checkedcli;
                            leClient.Text = (checkedcli.Count > 0) ? checkedcli.First().OOWNCODE : "";
                        }

                        str = str + _checkeditem.OOWNCODE + ",";


                    }

                    if (str.Length > 0)
                    {
                        lefamily.Text = str.Substring(0, str.Length - 1);
                    }
                    else
                    {
                        // Flags are empty but something was selected: load clients for every
                        // family in the editor's source, then show the first family's code.
                        lefamily.ClosePopup();

                        var field = lefamily.ItemsSource as IEnumerable<GetFamilyMaster>;
                        var checkedcli1 = new List<ClientEntity>();
                        foreach (GetFamilyMaster _checkeditem in field)
                        {
                            checkedcli1.AddRange(_Client.Where(p => p.FAMILY == _checkeditem.OOWNCODE).OrderBy(q => q.FIBSACCT).ToList());
                            leClient.ItemsSource = checkedcli1;
                            leClient.Text = (checkedcli1.Count > 0) ? checkedcli1.First().OOWNCODE : "";
                        }

                        lefamily.Text = _family.First().OOWNCODE;

                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        #endregion


        #region Branch with Family Filter

        /// <summary>
        /// Loads leFamilyCode with the families whose BRCODE matches a checked branch's BRANCHCODE,
        /// and writes the branch codes into leBranchCode.Text.
        /// </summary>
        public static void leBranchwithFamPopupClosed(LookUpEdit leBranchCode, LookUpEdit leFamilyCode,
            List<GetBranchMaster> _BranchCode, List<GetFamilyMaster> _Familycode)
        {
            try
            {
                var checkedbranch = _BranchCode.Where(x => x.NSelect.Equals(true)).ToList();
                if (leBranchCode.SelectedItems.Count > 0 || checkedbranch.Count > 0)
                {


                    // To Get the List of selected Branch code in succession
                    var _checkeditems = _BranchCode.Where(x => x.NSelect);

                    string str = "";
                    leFamilyCode.ItemsSource = "";

                    var checkedFam = new List<GetFamilyMaster>();
                    // Matches are gathered in branch order and sorted by FIBSACCT only once, after
                    // the loop, unlike the family-to-client handler, which sorts per family.
                    foreach (GetBranchMaster _checkeditem in _checkeditems)
                    {
                        checkedFam.AddRange(_Familycode.Where(p => p.BRCODE.Equals(_checkeditem.BRANCHCODE)).ToList());

                        



                        str = str + _checkeditem.BRANCHCODE + ",";
                    }

                    if (str.Length > 0)
                    {
                        if (checkedFam.Count != 0)
                        {

                            leFamilyCode.ItemsSource = checkedFam.OrderBy(x => x.FIBSACCT).ToList();
                            // Text takes the first family of the unsorted list, so it can differ
                            // from the first row shown.
                            leFamilyCode.Text = (checkedFam.Count > 0) ? checkedFam.First().OOWNCODE : "";
                        }
                        else
                        {
                            // Checked branches with no families leave the family editor with an
                            // empty source and blank text.
                            leFamilyCode.Text = string.Empty;
                        }
                        leBranchCode.Text = str.Substring(0, str.Length - 1);
                    }
                    else
                    {
                        // No branch flagged: close the popup, load families for every branch in
                        // the source, and show the first branch code of _BranchCode.
                        leBranchCode.ClosePopup();

                        var field = leBranchCode.ItemsSource as IEnumerable<GetBranchMaster>;
                        var checkedFam1 = new List<GetFamilyMaster>();
                        foreach (GetBranchMaster _checkeditem in field)
                        {
                            checkedFam1.AddRange(_Familycode.Where(p => p.BRCODE == _checkeditem.BRANCHCODE).ToList());
                        }
                        // With no families found, this assigns an empty list and blank text.
                        leFamilyCode.ItemsSource = checkedFam1.OrderBy(x => x.FIBSACCT).ToList();
                        leFamilyCode.Text = (checkedFam1.Count > 0) ? checkedFam1.First().OOWNCODE : "";

                        leBranchCode.Text = _BranchCode.First().BRANCHCODE;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

    }
}
