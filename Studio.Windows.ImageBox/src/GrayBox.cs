namespace Studio.Windows.ImageBox {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Gray and black-and-white processing of bitmaps. Gray and the thresholds change the bitmap
    /// they are given and return it; callers pass a clone to keep the original.
    /// </summary>
    public static class GrayBox {
        public enum GrayMethod {
            Average
        }

        /// <summary>
        /// Bytes per pixel of the bitmap's own pixel format.
        /// </summary>
        public static int BPP(Bitmap Bmp) {
            return Image.GetPixelFormatSize(Bmp.PixelFormat) / 8;
        }

        /// <summary>
        /// Replaces every pixel by its gray value in all three channels.
        /// </summary>
        public static Bitmap Gray(Bitmap Bmp, GrayMethod Method) {
            Transform(Bmp, gray => gray);
            return Bmp;
        }

        /// <summary>
        /// Pixels whose gray value reaches Threshold become white, the others black.
        /// </summary>
        public static Bitmap Thresholding(Bitmap Bmp, byte Threshold) {
            Transform(Bmp, gray => (byte)(gray >= Threshold ? 255 : 0));
            return Bmp;
        }

        /// <summary>
        /// Thresholds at the gray value that best separates the image's dark and bright pixels
        /// (largest variance between the two classes).
        /// </summary>
        public static Bitmap AutoFitThreshold(Bitmap Bmp) {
            byte[,] gray = GrayValues(Bmp, GrayMethod.Average);
            long[] histogram = new long[256];
            foreach (byte value in gray) histogram[value]++;
            long total = gray.Length, darkCount = 0;
            double sum = 0, darkSum = 0, best = -1;
            for (int i = 0; i < 256; i++) sum += (double)i * histogram[i];
            byte threshold = 0;
            for (int t = 0; t < 256; t++) {
                // Pixels below t are dark, t and above bright.
                if (darkCount > 0 && darkCount < total) {
                    double darkMean = darkSum / darkCount;
                    double brightMean = (sum - darkSum) / (total - darkCount);
                    double between = (double)darkCount * (total - darkCount) * (darkMean - brightMean) * (darkMean - brightMean);
                    if (between > best) { best = between; threshold = (byte)t; }
                }
                darkCount += histogram[t];
                darkSum += (double)t * histogram[t];
            }
            return Thresholding(Bmp, threshold);
        }

        /// <summary>
        /// [x, y] is 1 where the gray value reaches Threshold, else 0.
        /// </summary>
        public static byte[,] BinaryArray(Bitmap Bmp, byte Threshold, GrayMethod Method) {
            byte[,] values = GrayValues(Bmp, Method);
            for (int x = 0; x < values.GetLength(0); x++)
                for (int y = 0; y < values.GetLength(1); y++)
                    values[x, y] = (byte)(values[x, y] >= Threshold ? 1 : 0);
            return values;
        }

        /// <summary>
        /// A new bitmap of the array's size: One where the array holds 1, Zero where it holds 0.
        /// </summary>
        public static Bitmap BinaryImage(byte[,] Binary, Color One, Color Zero) {
            Bitmap bmp = new Bitmap(Binary.GetLength(0), Binary.GetLength(1), PixelFormat.Format32bppArgb);
            int[] pixels = new int[bmp.Width * bmp.Height];
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    pixels[y * bmp.Width + x] = (Binary[x, y] != 0 ? One : Zero).ToArgb();
            BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bmp.Height; y++)
                Marshal.Copy(pixels, y * bmp.Width, data.Scan0 + y * data.Stride, bmp.Width);
            bmp.UnlockBits(data);
            return bmp;
        }

        static int[] ReadPixels(Bitmap Bmp, ImageLockMode Mode, out BitmapData Data) {
            Data = Bmp.LockBits(new Rectangle(Point.Empty, Bmp.Size), Mode, PixelFormat.Format32bppArgb);
            int[] pixels = new int[Bmp.Width * Bmp.Height];
            for (int y = 0; y < Bmp.Height; y++)
                Marshal.Copy(Data.Scan0 + y * Data.Stride, pixels, y * Bmp.Width, Bmp.Width);
            return pixels;
        }

        static byte[,] GrayValues(Bitmap Bmp, GrayMethod Method) {
            BitmapData data;
            int[] pixels = ReadPixels(Bmp, ImageLockMode.ReadOnly, out data);
            Bmp.UnlockBits(data);
            byte[,] gray = new byte[Bmp.Width, Bmp.Height];
            for (int y = 0; y < Bmp.Height; y++)
                for (int x = 0; x < Bmp.Width; x++)
                    gray[x, y] = GrayOf(pixels[y * Bmp.Width + x]);
            return gray;
        }

        // The average of the pixel's three channels.
        static byte GrayOf(int argb) {
            Color c = Color.FromArgb(argb);
            return (byte)((c.R + c.G + c.B) / 3);
        }

        // Sets each pixel's three channels to the value given for its gray value, keeping its alpha.
        static void Transform(Bitmap Bmp, Func<byte, byte> Value) {
            BitmapData data;
            int[] pixels = ReadPixels(Bmp, ImageLockMode.ReadWrite, out data);
            for (int y = 0; y < Bmp.Height; y++)
                for (int x = 0; x < Bmp.Width; x++) {
                    int v = Value(GrayOf(pixels[y * Bmp.Width + x]));
                    pixels[y * Bmp.Width + x] = (int)((uint)pixels[y * Bmp.Width + x] & 0xff000000u) | (v << 16) | (v << 8) | v;
                }
            for (int y = 0; y < Bmp.Height; y++)
                Marshal.Copy(pixels, y * Bmp.Width, data.Scan0 + y * data.Stride, Bmp.Width);
            Bmp.UnlockBits(data);
        }
    }
}
