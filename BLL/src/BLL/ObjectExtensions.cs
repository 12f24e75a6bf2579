namespace BLL
{
    /// <summary>
    /// The conversions that bllFinanceScreen calls on a column value (row[name].String() and the
    /// like): the same job as Model.ModelConverters, to which they hand on.
    /// </summary>
    public static class ObjectExtensions
    {
        public static string String(this object value) { return Model.ModelConverters.String(value); }
        public static string StringWithoutTrim(this object value) { return Model.ModelConverters.StringWithoutTrim(value); }
        public static double Double(this object value) { return Model.ModelConverters.Double(value); }
        public static int Int32(this object value) { return Model.ModelConverters.Int32(value); }
        public static long Int64(this object value) { return Model.ModelConverters.Int64(value); }
        public static System.DateTime DateTime(this object value) { return Model.ModelConverters.DateTime(value); }
    }
}
