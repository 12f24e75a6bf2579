namespace AppControls
{
    /// <summary>A row of text values, e.g. a shortcut key: STr1 the action, STr2 the keys, STr3 the description.</summary>
    public class tbllds
    {
        public string STr1 { get; set; }
        public string STr2 { get; set; }
        public string STr3 { get; set; }
        public string STr4 { get; set; }
    }
}
