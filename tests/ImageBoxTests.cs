/*
 * CaptureTests shows borderless one-colour windows at known places on the Xvfb screen. It checks
 * that PixEye captures by rectangle, point, window handle and whole screen give the right sizes
 * and colours, and how PixEye's constructors set location, handle and size. ImageProcessingTests
 * builds 4×2 two-colour bitmaps and checks comparisons, gray conversion and thresholds against
 * worked numbers. WindowsStructTests checks the marshalled field offsets of COPYDATASTRUCT.
 * PickBoxTests reuses ShowWindow for the window it picks from.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Studio.Windows;
using Studio.Windows.ImageBox;
using Xunit;

namespace Studio.Tests
{
    public class CaptureTests
    {
        // A borderless window of one colour at a known place on the Xvfb screen.
        internal static Form ShowWindow(Color color, Rectangle bounds)
        {
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = bounds;
            form.BackColor = color;
            form.Show();
            // Pumps messages for about a second (40 × 25 ms) so the window is shown and painted
            // before the screen is read.
            for (int i = 0; i < 40; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
            return form;
        }

        [Fact]
        public void SnapshootCapturesTheScreen()
        {
            using (Form form = ShowWindow(Color.FromArgb(200, 30, 40), new Rectangle(100, 80, 120, 90)))
            {
                // Bounds (100,80,120,90) cover x 100–219 and y 80–169. This area lies inside, and
                // its pixel (19,9) is screen point (129,99).
                Bitmap area = PixEye.Snapshoot(new Rectangle(110, 90, 20, 10));
                Assert.Equal(new Size(20, 10), area.Size);
                Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), area.GetPixel(19, 9).ToArgb());
                // (219,169) is the last pixel inside the window and (220,170) the first outside.
                Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), PixEye.Snapshoot(new Point(219, 169)).ToArgb());
                Assert.NotEqual(Color.FromArgb(200, 30, 40).ToArgb(), PixEye.Snapshoot(new Point(220, 170)).ToArgb());

                Bitmap window = PixEye.Snapshoot(form.Handle);
                Assert.Equal(new Size(120, 90), window.Size);
                Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), window.GetPixel(0, 0).ToArgb());
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, PixEye.Snapshoot().Size);

                // Off the screen stays black.
                Bitmap edge = PixEye.Snapshoot(new Rectangle(-2, -2, 4, 4));
                Assert.Equal(Color.Black.ToArgb(), edge.GetPixel(0, 0).ToArgb());

                // With true, the rectangle is taken in screen coordinates and made relative to the
                // window: (130,100) − (100,80) = (30,20). With false, as below, it is taken as
                // already relative, and Identity shows that both capture the same pixels.
                PixEye relative = new PixEye("part", form.Handle, new Rectangle(130, 100, 10, 5), true);
                Assert.Equal(new Point(30, 20), relative.Location);
                Assert.Equal(form.Handle, relative.Handle);
                Assert.Equal(form.Handle, ((PixEye)relative.Clone()).Handle);
                Assert.Equal(new Size(10, 5), relative.Size);
                PixEye shifted = new PixEye("part", form.Handle, new Rectangle(30, 20, 10, 5), false);
                Assert.Equal(new Point(30, 20), shifted.Location);
                Assert.True(shifted.Identity(relative.Snapshot));
                PixEye byHandle = new PixEye(form.Handle);
                Assert.Equal(new Size(120, 90), byHandle.Snapshot.Size);
                PixEye byRect = new PixEye(new Rectangle(100, 80, 8, 8));
                Assert.Equal(new Point(100, 80), byRect.Location);
                // Pixel (7,7) of the 8×8 capture is screen point (107,87), inside the window.
                Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), byRect.Snapshot.GetPixel(7, 7).ToArgb());
            }
        }
    }

    public class ImageProcessingTests
    {

        /// <summary>
        /// Columns 0–1 get the left colour and columns 2–3 the right.
        /// </summary>
        static Bitmap Draw(Color left, Color right, PixelFormat format = PixelFormat.Format32bppArgb)
        {
            Bitmap bmp = new Bitmap(4, 2, format);
            for (int x = 0; x < 4; x++)
                for (int y = 0; y < 2; y++)
                    bmp.SetPixel(x, y, x < 2 ? left : right);
            return bmp;
        }

        [Fact]
        public void Comparisons()
        {
            PixEye eye = new PixEye(Draw(Color.Black, Color.White));
            Assert.True(eye.Identity(Draw(Color.Black, Color.White)));
            // A one-step change in one channel of the white half already makes Identity false. A
            // different size does too.
            Assert.False(eye.Identity(Draw(Color.Black, Color.FromArgb(255, 255, 254))));
            Assert.False(eye.Identity(new Bitmap(3, 2)));
            Bitmap oneOff = Draw(Color.Black, Color.White);
            oneOff.SetPixel(0, 0, Color.FromArgb(255, 0, 0));
            // One of the 8 pixels goes from black to (255,0,0): one of its three channels is off
            // by the full 255, so that pixel differs by 1/3. Averaged over 8 pixels, 1 − (1/3)/8 ≈
            // 0.958. This passes the default of Similar but not 0.99.
            Assert.Equal(1 - (1f / 3) / 8, eye.Similarity(oneOff), 4);
            Assert.True(eye.Similar(oneOff));
            Assert.False(eye.Similar(oneOff, 0.99f));
            // With the colours swapped, every channel of every pixel is off by 255, giving 0.
            Assert.Equal(0f, eye.Similarity(Draw(Color.White, Color.Black)), 4);

            Bitmap gray = Draw(Color.FromArgb(100, 100, 100), Color.White);
            Bitmap darker = Draw(Color.FromArgb(49, 49, 49), Color.White);
            // The left four pixels differ by 100 − 49 = 51 and the right four match: 1 −
            // 51·4/(8·255) = 0.9.
            Assert.Equal(1 - 51f * 4 / (8 * 255), PixEye.SimilarityGray(gray, darker), 4);
            // 24-bit images are read as the 32-bit data they are locked as.
            Bitmap gray24 = Draw(Color.FromArgb(100, 100, 100), Color.White, PixelFormat.Format24bppRgb);
            Bitmap darker24 = Draw(Color.FromArgb(49, 49, 49), Color.FromArgb(200, 200, 200), PixelFormat.Format24bppRgb);
            // Left differs by 51 and right by 255 − 200 = 55, each on four pixels: 1 − 106·4/2040
            // ≈ 0.792.
            Assert.Equal(1 - (51f + 55f) * 4 / (8 * 255), PixEye.SimilarityGray(gray24, darker24), 4);
        }

        [Fact]
        public void GrayAndThresholds()
        {
            Bitmap source = Draw(Color.FromArgb(90, 120, 150), Color.FromArgb(10, 20, 30));
            // Average gives (90+120+150)/3 = 120 and (10+20+30)/3 = 20.
            Bitmap gray = PixEye.Gray(source, GrayBox.GrayMethod.Average);
            Assert.Equal(Color.FromArgb(120, 120, 120).ToArgb(), gray.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(20, 20, 20).ToArgb(), gray.GetPixel(3, 1).ToArgb());
            // The source is unchanged, so Gray draws into a new bitmap.
            Assert.Equal(Color.FromArgb(90, 120, 150).ToArgb(), source.GetPixel(0, 0).ToArgb());
            // SnapshotGray gives the same pixel as the Average method for this colour.
            Assert.Equal(gray.GetPixel(0, 1), new PixEye(source).SnapshotGray.GetPixel(0, 1));

            // Gray 120 turns black at threshold 121 and white at 120, so a value equal to the
            // threshold counts as white. The right half, at gray 20, stays black.
            Bitmap high = PixEye.Thresholding(source, 121);
            Assert.Equal(Color.Black.ToArgb(), high.GetPixel(0, 0).ToArgb());
            Bitmap low = PixEye.Thresholding(source, 120);
            Assert.Equal(Color.White.ToArgb(), low.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), low.GetPixel(3, 0).ToArgb());

            // The automatic threshold splits gray 40 (black) from gray 60 (white).
            Bitmap auto = PixEye.AutoFitThreshold(Draw(Color.FromArgb(40, 40, 40), Color.FromArgb(60, 60, 60)));
            Assert.Equal(Color.Black.ToArgb(), auto.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), auto.GetPixel(2, 0).ToArgb());

            // QuickThreshold turns 121 black and (122,122,123) white. SnapshotBlack turns the
            // Silver half white as well, matching that pixel.
            Bitmap quick = PixEye.QuickThreshold(Draw(Color.FromArgb(121, 121, 121), Color.FromArgb(122, 122, 123)));
            Assert.Equal(Color.Black.ToArgb(), quick.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.White.ToArgb(), quick.GetPixel(2, 1).ToArgb());
            Assert.Equal(quick.GetPixel(2, 0), new PixEye(Draw(Color.Gray, Color.Silver)).SnapshotBlack.GetPixel(2, 0));
            // BPP gives bytes per pixel: 32 bits / 8 = 4 for the default ARGB format.
            Assert.Equal(32 / 8, GrayBox.BPP(source));
        }
    }

    public class WindowsStructTests
    {
        [Fact]
        public void CopyDataStructHasTheNativeLayout()
        {
            // dwData is a ULONG_PTR: cbData follows it, and lpData sits two pointers in.
            Assert.Equal(IntPtr.Size, System.Runtime.InteropServices.Marshal.OffsetOf(typeof(COPYDATASTRUCT), "cbData").ToInt32());
            Assert.Equal(2 * IntPtr.Size, System.Runtime.InteropServices.Marshal.OffsetOf(typeof(COPYDATASTRUCT), "lpData").ToInt32());
        }
    }
}
