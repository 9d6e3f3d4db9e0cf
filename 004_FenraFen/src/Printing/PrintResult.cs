namespace FenraFen.Printing
{
    public enum PrintResult
    {
        Success,
        Error,
        PrinterNotFound,
        Failed = Error
    }
}
