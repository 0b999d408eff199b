using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Fentedor.Revit.Windows.Media
{
    /// <summary>
    /// Creates each image once per factory, and the factory is registered once per lifetime scope,
    /// so a scope shares one image per URI. Web images download in the background.
    /// </summary>
    public class ImageFactory : IImageFactory
    {
        private readonly Dictionary<Uri, BitmapImage> images = new Dictionary<Uri, BitmapImage>();

        public BitmapImage CreateImage(Uri uriSource)
        {
            if (uriSource == null)
                throw new ArgumentNullException(nameof(uriSource));

            lock (images)
            {
                if (!images.TryGetValue(uriSource, out BitmapImage image))
                {
                    image = new BitmapImage(uriSource);
                    images.Add(uriSource, image);
                }

                return image;
            }
        }
    }
}
