using DevExpress.Xpf.Grid.LookUp;

namespace AppControls
{
    /// <summary>The application's lookup editor.</summary>
    public class MyLookUp : LookUpEdit
    {
    }
}
