using Model.Authentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BriroRex
{
    public class MenuModel : Model.ModelBase<MenuModel>
    {
        public MenuModel() { }
        public event TileLayoutControlSixeChangedHandler TileLayoutControlSixeChanged;
        public delegate void TileLayoutControlSixeChangedHandler();

        public Dictionary<string, Point> TileCordinatePosition;
        public Dictionary<string, Point> TileHorizontalPosition;

        List<MenuMasterSc> backsStageCollection;
        public List<MenuMasterSc> BacksStageCollection
        {
            get
            {
                // Each read builds a new list that holds only the Quick Launch entry with ID 0,
                // which matches SelectedTab 0 in MenuCollection.
                backsStageCollection = new List<MenuMasterSc>();
                backsStageCollection.Add(new MenuMasterSc() { Name = "Quick Launch", ID = 0 });
                return backsStageCollection;
            }
            set { SetValue(ref backsStageCollection, value, () => BacksStageCollection); }
        }
        public IMenuHelper MenuHelper { get; set; }
        int selectedTab;
        public int SelectedTab
        {
            get { return selectedTab; }
            set
            {
                SetValue(ref selectedTab, value, () => SelectedTab);
                // The MenuCollection getter ignores its field. This assignment only signals that
                // the list changed, and the next read recomputes it for the new tab.
                MenuCollection = null;
            }
        }

        /// <summary>
        /// Handlers run on the calling thread, which is a thread-pool task when this is called from
        /// MenuCollection.
        /// </summary>
        public void CallThread()
        {
            if (TileLayoutControlSixeChanged != null)
                TileLayoutControlSixeChanged();
        }

        List<MenuSC> menuCollection;
        public List<MenuSC> MenuCollection
        {
            get
            {
                List<Model.Authentication.MenuSC> temp = null;
                // Tab 0 is quick launch, 8 is recent forms and 9 is caption search. Any other
                // value is matched against ParentID.
                if (SelectedTab == 0)
                    temp = MySettings.FormCollection.Where(c => c.IsQuickLaunch).ToList();
                else if (selectedTab == 8)
                    temp = MySettings.RecentFormCollection;
                else if (selectedTab == 9)
                {
                    // An empty or whitespace search gives null rather than an empty list. Matching
                    // ignores case because both sides are upper-cased.
                    if (!string.IsNullOrWhiteSpace(searchString))
                        temp = MySettings.FormCollection.Where(c => c.MenuCaption.ToUpper().Contains(searchString.ToUpper() ?? string.Empty)).Select(c => c).ToList();
                    else
                        return null;
                }
                else
                    temp = MySettings.FormCollection.Where(c => c.ParentID == SelectedTab).Select(c => c).ToList();
                // This starts on every read and may fire before the list is returned.
                var newTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
                  {
                      CallThread();
                  });
                return temp;
            }
            set { SetValue(ref menuCollection, value, () => MenuCollection); }
        }

        string searchString;
        public string SearchString
        {
            get { return searchString; }
            set
            {
                SetValue(ref searchString, value, () => SearchString);
                MenuCollection = null;
            }
        }
    }

    public class MenuMasterSc : Model.ModelBase<MenuMasterSc>
    {
        public MenuMasterSc() { }
        string name;
        public string Name
        {
            get { return name; }
            set { SetValue(ref name, value, () => Name); }
        }
        int id;
        public int ID
        {
            get { return id; }
            set { SetValue(ref id, value, () => ID); }
        }
    }


}
