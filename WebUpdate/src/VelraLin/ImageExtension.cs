/*
 * Extension methods that scale an image to fit a box while keeping its aspect ratio, using the
 * smaller of the width and height ratios. Resize always makes a new bitmap and disposes the
 * source, so the original must not be used afterwards. ResizeMinSize shrinks only images larger
 * than the box and leaves the source undisposed; otherwise it returns the same instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace VelraLin
{
    public static class ImageExtension
    {
        // Resize image with aspect ratio and dispose of original image
        public static Image Resize(this Image image, int newWidth, int newHeight)
        {
            double widthScaleFactor = (double)newWidth / image.Width;
            double heightScaleFactor = (double)newHeight / image.Height;

            // The smaller ratio makes the whole image fit. An 800x400 image into 400x500 gives
            // ratios 0.5 and 1.25, so 0.5 is used and the result is 400x200. Smaller images are
            // enlarged the same way.
            var scaleFactor = System.Math.Min(widthScaleFactor, heightScaleFactor);

            // Sizes are truncated toward zero, so the result can be a pixel short of the box on
            // the side that fits.
            newWidth = (int)(image.Width * scaleFactor);
            newHeight = (int)(image.Height * scaleFactor);

            Bitmap newImage = new Bitmap(newWidth, newHeight);
            using (Graphics g = Graphics.FromImage(newImage))
            {
                g.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            image.Dispose();
            return newImage;
        }

        public static Image ResizeMinSize(this Image image, int minWidth = 400, int minHeight = 500)
        {
            int pbH = image.Height;
            int pbW = image.Width;

            // minWidth and minHeight act as upper bounds here. The image is shrunk when either
            // side exceeds its limit, and a smaller image is returned unchanged, never enlarged.
            if (pbH > minHeight || pbW > minWidth)
            {
                double widthScaleFactor = (double)minWidth / pbW;
                double heightScaleFactor = (double)minHeight / pbH;

                var scaleFactor = System.Math.Min(widthScaleFactor, heightScaleFactor);

                var newW = (int)(pbW * scaleFactor);
                var newH = (int)(pbH * scaleFactor);

                Bitmap newImage = new Bitmap(newW, newH);
                using (Graphics g = Graphics.FromImage(newImage))
                {
                    g.InterpolationMode = InterpolationMode.High;
                    g.DrawImage(image, 0, 0, newW, newH);
                }
                // Unlike Resize, the source is not disposed here. When a new bitmap is returned,
                // the caller owns both images.
                return newImage;
            }
            else
            {
                return image;
            }
        }
    }
}
