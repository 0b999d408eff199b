using System;

namespace Fentedor.Revit.Windows {
    /// <summary>
    /// Text and version shown in the about window.
    /// </summary>
    public interface IAboutInfo {
        string CompanyName { get; }
        string CopyrightText { get; }
        string Description { get; }
        string ProductName { get; }
        System.Version Version { get; }
    }
}
