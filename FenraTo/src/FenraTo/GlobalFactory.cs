/*
 * Creating a GlobalFactory points both static hooks on MyTableView at this instance's SaveLayout
 * overloads. The GetDefualtStream hook only constructs a SaveLayout for the folder, while
 * ShowDialogue opens one as a modal dialog.
 */
using BriroRex;
using AppControls;

namespace FenraTo
{
    public class GlobalFactory
    {
        public GlobalFactory()
        {
            Init();
        }

        private void Init()
        {
            MyTableView.GetDefualtStream = SaveLayout;
            MyTableView.ShowDialogue = SaveLayout;
        }

        private void SaveLayout(MyTableView gridView, string FolderName, string FileName)
        {
            var saveLayout = new SaveLayout(gridView, FolderName);
        }

        private void SaveLayout(MyTableView gridView)
        {
            var saveLayout = new SaveLayout(gridView);
            saveLayout.ShowDialog();
        }


    }
}
