using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace TorleRix.WPF.Toolkit
{
    /// <summary>
    /// Fills every pixel of an image with one colour while keeping the alpha bytes, giving a
    /// flat-coloured copy of its shape.
    /// </summary>
    class clImagem
    {
        public enum RGB { Blue, Green, Red };

        public static BitmapSource MontaImagem(BitmapSource ImgSource, int xRed, int xGreen, int xBlue)
        {
            // Clone the image so we can munge its pixel array
            BmsEngine.Init(ImgSource);
            byte[] rgbData = BmsEngine.GetRgbData();

            // Process each pixel in turn
            for (int i = 0; i < BmsEngine.dataLength; i += 4)
            {
                // Offsets assume 4-byte BGRA-ordered pixels: blue at 0, green at 1, red at 2, and
                // byte 3 left alone. Values above 255 wrap when cast to byte.
                rgbData[i + (int)RGB.Red] = (byte)xRed;
                rgbData[i + (int)RGB.Green] = (byte)xGreen;
                rgbData[i + (int)RGB.Blue] = (byte)xBlue;
            }

            // Create a new bitmap from the munged array
            return BmsEngine.CloneBms(rgbData);
        }

        /// Convenience class to cache crucial BitmapSource vars
        public static class BmsEngine
        {
            // These vars are used by all resulting image memory copies
            public static int dataLength;
            private static int stride;
            private static int pixelWidth;
            private static int pixelHeight;
            private static double dpiX;
            private static double dpiY;
            private static System.Windows.Media.PixelFormat format;
            private static BitmapSource parentBms;

            public static void Init(BitmapSource imageBms)
            {
                parentBms = imageBms;
                // Bytes per row rounded up to whole bytes per pixel, e.g. 100 px at 32 bpp gives
                // 400; this assumes rows carry no extra padding.
                stride = imageBms.PixelWidth * ((imageBms.Format.BitsPerPixel + 7) / 8); // bytes per row (width * byte per pixel rounded up
                dataLength = stride * imageBms.PixelHeight;
                pixelWidth = imageBms.PixelWidth;
                pixelHeight = imageBms.PixelHeight;
                dpiX = imageBms.DpiX;
                dpiY = imageBms.DpiY;
                format = imageBms.Format;
            }

            public static BitmapSource CloneBms(byte[] newRgbData)
            {
                return BitmapSource.Create(pixelWidth, pixelHeight, dpiX, dpiY,
                    format, BitmapPalettes.WebPaletteTransparent,
                    newRgbData, stride);
            }

            public static byte[] GetRgbData()
            {
                var data = new byte[dataLength];
                parentBms.CopyPixels(data, stride, 0);      // copy original image to data
                return data;
            }
        }
    }
}
