using System.Collections;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.DataPager;

namespace AppControls
{
    /// <summary>
    /// Pages through ListSource one record at a time; PagerIndexChanged tells the screen which
    /// record to show.
    /// </summary>
    public class MyPager : UserControl
    {
        public delegate void PageIndexhandler(object sender, DataPagerPageIndexChangedEventArgs e);

        IList listSource;

        public MyPager()
        {
            Navigator = new DataPager { PageSize = 1 };
            Navigator.PageIndexChanged += (s, e) => PagerIndexChanged?.Invoke(this, e);
            Content = Navigator;
        }

        public DataPager Navigator { get; }

        public event PageIndexhandler PagerIndexChanged;

        /// <summary>The records paged through.</summary>
        public IList ListSource
        {
            get { return listSource; }
            set
            {
                listSource = value;
                Navigator.ItemCount = value == null ? 0 : value.Count;
            }
        }

        /// <summary>Moves to the page of item in ListSource; false when it is not there.</summary>
        public bool MoveToPage(object item)
        {
            int index = listSource == null ? -1 : listSource.IndexOf(item);
            return index >= 0 && Navigator.MoveToPage(index);
        }
    }
}
