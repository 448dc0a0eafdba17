/*
 * Loads named PNG images from embedded resources on first request and caches each one. The
 * resource reader is built with a fixed name prefix and a .png suffix. Each getter checks its
 * field for null, loads the bitmap by name if needed and returns the cached image, so repeated
 * calls reuse one instance.
 */
using System.Drawing;
using DPI.ImagesPng;

namespace PACE6000.Images
{
    public class LoadImages
    {
        /// <summary>
        /// Shared reader; it is built in the constructor, before any getter can run.
        /// </summary>
        ResourceImage riImages;

        /// <summary>
        /// Public cache fields: a non-null value assigned from outside is returned by the matching
        /// getter instead of loading the resource.
        /// </summary>
        public Image Escape2;
        public Image Error;
        public Image FileSave;

        private Image ethernet_red;
        private Image ethernet_green;
        private Image copy_to_usb;

        public LoadImages()
        {
            riImages = new ResourceImage("DPI.Images.ImagesPng.", ".png");
        }

        public Image GetEscape2()
        {
            if (Escape2 == null)
            {
                Escape2 = riImages.LoadBitmapResource("Escape2");
            }
            return Escape2;
        }

        public Image GetError()
        {
            if (Error == null)
            {
                Error = riImages.LoadBitmapResource("Error");
            }
            return Error;
        }

        public Image GetFileSave()
        {
            if (FileSave == null)
            {
                FileSave = riImages.LoadBitmapResource("FileSave");
            }
            return FileSave;
        }

        public Image GetEthernetRed()
        {
            if (ethernet_red == null)
            {
                ethernet_red = riImages.LoadBitmapResource("ethernet-red");
            }
            return ethernet_red;
        }

        public Image GetEthernetGreen()
        {
            if (ethernet_green == null)
            {
                ethernet_green = riImages.LoadBitmapResource("ethernet-green");
            }
            return ethernet_green;
        }

        public Image GetCopyToUsb()
        {
            if (copy_to_usb == null)
            {
                copy_to_usb = riImages.LoadBitmapResource("CopyToUsb");
            }
            return copy_to_usb;
        }

    }
}
