namespace Fentedor.Revit.Windows
{
    /// <summary>
    /// Settable so providers can fill it in with an object initializer.
    /// </summary>
    public class ErrorDisplayInfo : IErrorDisplayInfo
    {
        public string Message { get; set; }

        public string AdditionalInfo { get; set; }

        public bool ShowExceptionDetails { get; set; }
    }
}
