namespace Model
{
    /// <summary>
    /// Input mask kinds; None is 0, the default of an unset field.
    /// </summary>
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple
    }
}
