using System;

namespace Model
{
    /// <summary>How a property shows as a column of a search window's grid.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SearchGridAttribute : Attribute
    {
        public string Header { get; set; }
        public int Width { get; set; }
        public bool BestFit { get; set; }
    }
}
