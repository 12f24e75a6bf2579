namespace Model.Types
{
    /// <summary>The clearing operations that bllChequeDishonour compares, by name (nameof), with an exchange's OPERATION.</summary>
    public enum Operation
    {
        CLG,
        CLGBSX,
        CLGMCX,
        CLGMCXSX,
        CLGNCDEXPAND
    }
}
