// Stand-in for the DevExpress utility library (namespace DevExpress.Utils), which no registry serves.
// Written from this project's callers only.
namespace DevExpress.Utils
{
    /// <summary>A three-state setting: Default leaves the choice to the owner.</summary>
    public enum DefaultBoolean { True, False, Default }
}
