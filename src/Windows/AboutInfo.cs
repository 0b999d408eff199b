/*
 * Reads the about-box text from an assembly's attributes and name once, at construction; every
 * property then keeps the value it read then and never changes.
 */
using System;
using System.Reflection;

namespace Fentedor.Revit.Windows
{
    /// <summary>
    /// About text taken from the assembly's company, copyright, description and product
    /// attributes; a missing attribute reads as null.
    /// </summary>
    public class AboutInfo : IAboutInfo
    {
        public AboutInfo(Assembly assembly)
        {
            // Checked first, since every property below is read from this assembly.
            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));

            CompanyName = assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
            CopyrightText = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            Description = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;
            ProductName = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            // Read from the assembly name rather than from an attribute, unlike the four strings
            // above.
            Version = assembly.GetName().Version;
        }

        public string CompanyName { get; }

        public string CopyrightText { get; }

        public string Description { get; }

        public string ProductName { get; }

        public Version Version { get; }
    }
}
