using System;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Fentedor.Revit.Windows.Media
{
    /// <summary>
    /// Loads images built as WPF resources through pack URIs of the form
    /// pack://application:,,,/{assembly};component{path}. The overloads without an assembly use this
    /// assembly. Loaded images are frozen, so any thread may use them.
    /// </summary>
    public class ResourceImageService : IResourceImageService
    {
        static ResourceImageService()
        {
            // Reading the scheme name registers the pack scheme with Uri when no WPF application
            // object has done so.
            _ = PackUriHelper.UriSchemePack;
        }

        public Uri GetResourceImageUri(string imagePath) => GetResourceImageUri(typeof(ResourceImageService).Assembly, imagePath);

        public Uri GetResourceImageUri(Assembly assembly, string imagePath) => GetResourceImageUri((assembly ?? throw new ArgumentNullException(nameof(assembly))).GetName().Name, imagePath);

        public Uri GetResourceImageUri(string assemblyName, string imagePath)
        {
            if (assemblyName.IsNullOrWhiteSpace())
                throw new ArgumentNullException(nameof(assemblyName));
            if (imagePath.IsNullOrWhiteSpace())
                throw new ArgumentNullException(nameof(imagePath));

            return new Uri($"pack://application:,,,/{assemblyName};component{(imagePath.StartsWith("/") ? imagePath : "/" + imagePath)}", UriKind.Absolute);
        }

        public ImageSource LoadResourceIcon(string iconPath) => LoadResourceIcon(GetResourceImageUri(iconPath));

        public ImageSource LoadResourceIcon(Assembly assembly, string iconPath) => LoadResourceIcon(GetResourceImageUri(assembly, iconPath));

        public ImageSource LoadResourceIcon(string assemblyName, string iconPath) => LoadResourceIcon(GetResourceImageUri(assemblyName, iconPath));

        /// <summary>
        /// An icon file holds several sizes; the largest one is returned.
        /// </summary>
        public ImageSource LoadResourceIcon(Uri iconUri)
        {
            BitmapDecoder decoder = BitmapDecoder.Create(iconUri ?? throw new ArgumentNullException(nameof(iconUri)), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            BitmapFrame frame = decoder.Frames.OrderByDescending(x => x.PixelWidth).First();
            frame.Freeze();
            return frame;
        }

        public ImageSource LoadResourceImage(string imagePath) => LoadResourceImage(GetResourceImageUri(imagePath));

        public ImageSource LoadResourceImage(Assembly assembly, string imagePath) => LoadResourceImage(GetResourceImageUri(assembly, imagePath));

        public ImageSource LoadResourceImage(string assemblyName, string imagePath) => LoadResourceImage(GetResourceImageUri(assemblyName, imagePath));

        public ImageSource LoadResourceImage(Uri imageUri) => LoadResourceImage(imageUri, 0, 0);

        public ImageSource LoadResourceImage(string imagePath, int decodeWidth, int decodeHeight) => LoadResourceImage(GetResourceImageUri(imagePath), decodeWidth, decodeHeight);

        public ImageSource LoadResourceImage(Assembly assembly, string imagePath, int decodeWidth, int decodeHeight) => LoadResourceImage(GetResourceImageUri(assembly, imagePath), decodeWidth, decodeHeight);

        public ImageSource LoadResourceImage(string assemblyName, string imagePath, int decodeWidth, int decodeHeight) => LoadResourceImage(GetResourceImageUri(assemblyName, imagePath), decodeWidth, decodeHeight);

        /// <summary>
        /// A decode size of zero keeps the image's own size in that direction.
        /// </summary>
        public ImageSource LoadResourceImage(Uri imageUri, int decodeWidth, int decodeHeight)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = imageUri ?? throw new ArgumentNullException(nameof(imageUri));
            image.DecodePixelWidth = decodeWidth;
            image.DecodePixelHeight = decodeHeight;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            image.Freeze();
            return image;
        }
    }
}
