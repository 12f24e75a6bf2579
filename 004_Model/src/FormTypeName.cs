namespace Model
{
    /// <summary>
    /// ClientWise is 0, and ToString gives the member names exactly as spelt here.
    /// </summary>
    public enum FormTypeName
    {
        ClientWise,
        ScripWise,
        StockExchnageWise,
        ClientBill,
    }
}
