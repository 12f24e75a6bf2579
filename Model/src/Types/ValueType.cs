namespace Model.Types
{
    /// <summary>The margin kinds that bllChequeDishonour reads by name (nameof) for its journal vouchers.</summary>
    public enum ValueType
    {
        SPANMARGIN,
        SPANMARGINC,
        SPANMARGINSHORT
    }
}
