namespace FenraTo
{
    /// <summary>
    /// Where PrintFactory.PrintData sends a server file: the OptionSelect codes it branches on
    /// (1 prints, 2 saves to a file, 4 opens the DOS preview), as the screens pass them for
    /// "Printer", "File" and "Dos Preview".
    /// </summary>
    public static class DestinationType
    {
        public const int Printer = 1;
        public const int File = 2;
        public const int DosPreview = 4;
    }
}
