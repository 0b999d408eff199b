/*
 * Declares lookups of images embedded as assembly resources. Callers can build a resource URI from
 * a path, optionally qualified by an Assembly or an assembly name, or load an ImageSource as
 * either an icon or an image. Each load accepts those same path forms or a ready URI, and images
 * can also be requested with a decode width and height.
 */
using System;
using System.Reflection;
using System.Windows.Media;

namespace Fentedor.Revit.Windows.Media
{
    public interface IResourceImageService
    {
        Uri GetResourceImageUri(string imagePath);

        Uri GetResourceImageUri(Assembly assembly, string imagePath);

        Uri GetResourceImageUri(string assemblyName, string imagePath);

        ImageSource LoadResourceIcon(string iconPath);

        ImageSource LoadResourceIcon(Assembly assembly, string iconPath);

        ImageSource LoadResourceIcon(string assemblyName, string iconPath);

        ImageSource LoadResourceIcon(Uri iconUri);

        ImageSource LoadResourceImage(string imagePath);

        ImageSource LoadResourceImage(Assembly assembly, string imagePath);

        ImageSource LoadResourceImage(string assemblyName, string imagePath);

        ImageSource LoadResourceImage(Uri imageUri);

        ImageSource LoadResourceImage(string imagePath, int decodeWidth, int decodeHeight);

        ImageSource LoadResourceImage(Assembly assembly, string imagePath, int decodeWidth, int decodeHeight);

        ImageSource LoadResourceImage(string assemblyName, string imagePath, int decodeWidth, int decodeHeight);

        ImageSource LoadResourceImage(Uri imageUri, int decodeWidth, int decodeHeight);
    }
}
