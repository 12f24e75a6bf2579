namespace DAL
{
    internal static class Enumaration
    {
        /// <summary>Kinds of action recorded by dalLDClassLibrary.OptionHistory.</summary>
        internal enum OptionHistory
        {
            DALCall
        }
    }
}
