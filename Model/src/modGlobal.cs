namespace Model
{
    /// <summary>Printer control text shared by the DOS reports.</summary>
    public static class modGlobal
    {
        /// <summary>The escape character (27) that starts a printer control sequence.</summary>
        public static readonly string Esc = ((char)27).ToString();
    }
}
