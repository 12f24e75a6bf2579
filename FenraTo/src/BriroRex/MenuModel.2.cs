/*
 * Picks which menu entries to show for the selected tab or the search text, reading them afresh
 * from the MySettings collections on every read of MenuCollection. Setting SelectedTab or
 * SearchString assigns null to MenuCollection through SetValue. The MenuCollection getter never
 * returns its backing field: it calls GetMenu and then starts a task that raises
 * TileLayoutControlSixeChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows;
using System.Threading.Tasks;
using Model.Authentication;

namespace BriroRex
{
    public class MenuModel : ModelBase<MenuModel>
    {
        public Dictionary<string, Point> TileCordinatePosition;

        public Dictionary<string, Point> TileHorizontalPosition;

        public delegate void TileLayoutControlSixeChangedHandler();

        [field: NonSerialized]
        public event TileLayoutControlSixeChangedHandler TileLayoutControlSixeChanged;


        private List<MenuMasterSc> _BacksStageCollection;

        public List<MenuMasterSc> BacksStageCollection
        {
            get
            {
                // A new list holding only a "Master" entry with ID 0 is built on every read, so a
                // list passed to the setter is not what the next read returns.
                _BacksStageCollection = new List<MenuMasterSc>();
                _BacksStageCollection.Add(new MenuMasterSc() { Name = "Master", ID = 0 });
                return _BacksStageCollection;
            }
            set
            {
                SetValue<List<MenuMasterSc>>(ref _BacksStageCollection, value, "BacksStageCollection ");
            }
        }

        private int _SelectedTab;
        IMenuHelper _MenuHelper;

        public IMenuHelper MenuHelper
        {
            get { return _MenuHelper; }
            set { _MenuHelper = value; }
        }

        public int SelectedTab
        {
            get
            {
                return _SelectedTab;
            }
            set
            {
                SetValue<int>(ref _SelectedTab, value, "SelectedTab");
                // The getter ignores _MenuCollection, so this null reaches callers only through
                // what SetValue does with the "MenuCollection" name.
                MenuCollection = null;
            }
        }
        public void CallThread() { if (TileLayoutControlSixeChanged != null)TileLayoutControlSixeChanged(); }
        private List<MenuSC> _MenuCollection;

        public List<MenuSC> MenuCollection
        {
            get
            {
                var aCollection = GetMenu();
                // The task is not awaited, so the event can fire before or after the caller uses
                // the returned list, and on another thread.
                var task = Task.Factory.StartNew(() => CallThread());
                return aCollection;
            }
            set { SetValue<List<MenuSC>>(ref _MenuCollection, value, "MenuCollection"); }
        }

        private string _SearchString;



        public string SearchString
        {
            get { return _SearchString; }
            set
            {
                SetValue<string>(ref _SearchString, value, "SearchString");
                MenuCollection = null;
            }

        }

        private List<MenuSC> GetMenu()
        {
            // Tab 0 gives quick-launch forms, 8 the recent forms and 9 the search results. Any
            // other value is used as a parent ID, so tab 3 lists the forms whose ParentID is 3.
            if (SelectedTab == 0)
                return (from X in MySettings.FormCollection where X.IsQuickLaunch select X).ToList();
            else if (_SelectedTab == 8)
                return MySettings.RecentFormCollection;
            else if (_SelectedTab == 9)
            {
                // The match ignores case because both sides are upper-cased, so "inv" matches
                // "Invoice". A blank search returns null, not an empty list.
                if (!string.IsNullOrWhiteSpace(_SearchString))
                    return (from X in MySettings.FormCollection
                            where X.MenuCaption.ToUpper().Contains(_SearchString.ToUpper())
                            select
                                X).ToList();
                else
                    return null;
            }
            else
            {
                return
                    (from X in MySettings.FormCollection
                     where X.ParentID == SelectedTab
                     select X).ToList();
            }
        }
    }
}
