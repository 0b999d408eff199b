/*
 * Contract that produces a WPF BitmapImage from a source URI.
 */
using System;
using System.Windows.Media.Imaging;

namespace Fentedor.Revit.Windows.Media
{
    public interface IImageFactory
    {
        BitmapImage CreateImage(Uri uriSource);
    }
}
