using System;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// What the About window shows: product, company, copyright, description and version.
    /// </summary>
    public class AboutWindowViewModel : ViewModel
    {
        public AboutWindowViewModel(IAboutInfo aboutInfo)
        {
            AboutInfo = aboutInfo ?? throw new ArgumentNullException(nameof(aboutInfo));
        }

        public IAboutInfo AboutInfo { get; }
    }
}
