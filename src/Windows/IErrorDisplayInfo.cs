/*
 * Carries an error message, extra text, and whether exception details appear.
 */
namespace Fentedor.Revit.Windows {
    public interface IErrorDisplayInfo {
        string Message { get; }
        string AdditionalInfo { get; }
        bool ShowExceptionDetails { get; }
    }
}
