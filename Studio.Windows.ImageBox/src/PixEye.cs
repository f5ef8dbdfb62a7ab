/*
 * PixEye captures screen regions or whole windows into bitmaps with GDI BitBlt and compares them
 * with other bitmaps. Each instance holds a snapshot, the window handle it belongs to and a
 * rectangle relative to that window's top-left corner. The constructors, the instance Snapshoot
 * and BeginPick are what fill these fields, and the static Snapshoot overloads do the actual
 * copying from the display. Similarity, Similar and Identity read the stored snapshot, so one must
 * be set before they are called. The gray and threshold helpers pass clones to GrayBox.
 */
namespace Studio.Windows.ImageBox {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Threading;



    /// <summary>
    /// Cloning goes through the copy constructor, so the clone gets its own snapshot bitmap and a
    /// rectangle rebuilt from the source's Location and Size.
    /// </summary>
    [Serializable]
    public class PixEye : ICloneable {
        /// <summary>
        /// 单个截图的Rectangle(RelativeRect),
        /// </summary>
        protected Rectangle _RelativeRect;
        /// <summary>
        /// Only the Value property and the copy constructor touch this number; nothing in the class
        /// computes with it.
        /// </summary>
        protected int _Value;

        protected Bitmap _Snapshot;//选中的位图

        #region 构造
        public PixEye() { }
       

        public PixEye(PixEye Pix) {
            _Handle = Pix.Handle;
            // The snapshot is cloned so the copy owns a separate bitmap; a null one stays null.
            _Snapshot = null == Pix.Snapshot ? null : (Bitmap)Pix.Snapshot.Clone();
            _RelativeRect = new Rectangle(Pix.Location, Pix.Size);
            _Name = Pix.Name;
            _Value = Pix.Value;
        }

        public object Clone() {
            return new PixEye(this);
        }

        /// <summary>
        /// Captures the window's current screen bounds, and leaves the relative rectangle empty. A
        /// zero handle leaves the snapshot null.
        /// </summary>
        public PixEye(IntPtr Handle) {
            _Handle = Handle;
            _Snapshot = PixEye.Snapshoot(Handle);
            _RelativeRect = Rectangle.Empty;
        }

        /// <summary>
        /// Rect is in screen coordinates. With no handle there is nothing to be relative to, so the
        /// stored rectangle is Rect itself.
        /// </summary>
        public PixEye(Rectangle Rect) {
            _Handle = IntPtr.Zero;
            _Snapshot = PixEye.Snapshoot(Rect);
            _RelativeRect = Rect;
        }

        public PixEye(string Name, IntPtr Handle, Rectangle Rect, bool PositivePosition) {
            _Name = Name;
            _Handle = Handle;
            // The instance Snapshoot sets both _RelativeRect and _Snapshot from Rect according to
            // PositivePosition.
            this.Snapshoot(Handle, Rect, PositivePosition);
        }


        public Point Location {
            get {
                return new Point(_RelativeRect.X, _RelativeRect.Y);
            }
        }
        public Size Size {
            get {
                return new Size(_RelativeRect.Width, _RelativeRect.Height);
            }
        }
        public int Value {
            get {
                return this._Value;
            }
            set {
                this._Value = value;
            }
        }


        /// <summary>
        /// 无法获取大小,只能通过截图获得图片
        /// </summary>
        /// <param name="Bmp"></param>
        public PixEye(Bitmap Bmp) {
            // The caller's bitmap is stored without copying. The rectangle stays empty, the handle
            // stays zero and the name stays null.
            _Snapshot = Bmp;
        }
        #endregion

        public Bitmap Snapshot {
            get { return _Snapshot; }
        }

        public Bitmap SnapshotGray {
            get {
                // A clone is passed, so whatever Gray does to its argument leaves the stored
                // snapshot as it was.
                return GrayBox.Gray((Bitmap)_Snapshot.Clone(), GrayBox.GrayMethod.Average);
            }
        }
        public Bitmap SnapshotBlack {
            get {
                // QuickThreshold works on a copy of its own.
                return QuickThreshold(_Snapshot);
            }
        }   

        #region -> properties
        private IntPtr _Handle;
        public IntPtr Handle {
            get {
                return _Handle;
            }
            set {
                _Handle = value;
            }
        }
        protected string _Name;
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        #endregion

        #region Snapshoot
        /// <summary>
        /// Copies a screen area given in screen coordinates into a new bitmap that the caller owns.
        /// Rect is a struct copy, so clamping a zero or negative size to 1 pixel does not affect
        /// the caller. The bitmap is made compatible with a display DC, and BitBlt with SRCCOPY
        /// copies from (Left, Top) of the screen to (0, 0) of the bitmap.
        /// </summary>
        public static Bitmap Snapshoot(Rectangle Rect) {
            if (0 >= Rect.Width) Rect.Width = 1;
            if (0 >= Rect.Height) Rect.Height = 1;
            IntPtr hd = WinAPI.CreateDC("DISPLAY", null, null, IntPtr.Zero);
            Graphics g = Graphics.FromHdc(hd);
            Bitmap bmp = new Bitmap(Rect.Width, Rect.Height, g);
            Graphics _g = Graphics.FromImage(bmp);

            IntPtr hdc = _g.GetHdc();
            IntPtr _hdc = g.GetHdc();

            WinAPI.BitBlt(hdc, 0, 0, Rect.Width, Rect.Height, _hdc, Rect.Left, Rect.Top, WinAPI.SRCCOPY);
            // Both device contexts are released before their Graphics objects are disposed, and
            // the display DC is deleted last.
            _g.ReleaseHdc();
            g.ReleaseHdc();
            _g.Dispose();
            g.Dispose();
            WinAPI.DeleteDC(hd);

            return bmp;
        }

        public static Color Snapshoot(Point o) {
            // The capture starts at o, so pixel (0, 0) of the bitmap is the screen pixel at o. For
            // o = (10, 20) the rectangle is at (10, 20) with size 11 x 21. The bitmap is disposed
            // once its colour has been read.
            Rectangle r = new Rectangle(o.X, o.Y, o.X + 1, o.Y + 1);
            using (Bitmap bit = PixEye.Snapshoot(r))
                return bit.GetPixel(0, 0);
        }

        public static Bitmap Snapshoot(IntPtr Handle) {
            Bitmap bit = null;
            if (IntPtr.Zero != Handle) {
                // The window is brought to the front so that its own pixels are on screen when the
                // region is copied. The window that had the focus is brought back afterwards.
                IntPtr ThisForegroundHandle = WinAPI.GetForegroundWindow();
                WinAPI.SetForegroundWindow(Handle);
                RECT rect;
                WinAPI.GetWindowRect(Handle, out rect);
                // RECT holds edges, not a size. For left 100 and right 400 the width is 300.
                Rectangle Rect = new Rectangle(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);
                bit = Snapshoot(Rect);

                WinAPI.SetForegroundWindow(ThisForegroundHandle);
            }
            return bit;
        }

        public static Bitmap Snapshoot() {
            // Captures the bounds of the desktop window, which is normally the whole primary
            // screen.
            return Snapshoot(WinAPI.GetDesktopWindow());
        }

        /// <summary>
        /// With PositivePosition true, Rect is in screen coordinates and is stored minus the
        /// window's top-left corner. With it false, Rect is taken as relative, stored as given and
        /// offset to screen coordinates for the capture. Example: window at (100, 50) and Rect (10,
        /// 10, 20, 20) with false capture at (110, 60) and store (10, 10).
        /// </summary>
        public void Snapshoot(IntPtr Handle, Rectangle Rect, bool PositivePosition) {
            RECT rect;
            WinAPI.GetWindowRect(Handle, out rect);
            if (!PositivePosition) {
                _RelativeRect = Rect;
                Rect.Offset(rect.left, rect.top);
            }
            else {
                _RelativeRect = new Rectangle(Rect.X - rect.left, Rect.Y - rect.top, Rect.Width, Rect.Height);
            }
            this._Snapshot = PixEye.Snapshoot(Rect);
        }
        /// <summary>
        /// The format comes from the chosen file's extension, matched exactly and case-sensitively.
        /// ".JPG" and ".jpeg" return false without saving, and so does a cancelled dialog.
        /// </summary>
        public static bool SaveImage(Image ImageInstance) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Bitmap File (*.bmp)|*.bmp|JPEG File (*.jpg)|*.jpg"
              +"|GIF File (*.gif)|*.gif|TIFF File (*.tiff)|*.tiff"
              + "|EMF File (*.emf)|*.emf|Icon File (*.ico)|*.ico"
              + "|WMF File (*.wmf)|*.wmf|PNG File (*.png)|*.png";

            sfd.DefaultExt = "*.bmp";

            if (DialogResult.OK == sfd.ShowDialog()) {
                string ext = System.IO.Path.GetExtension(sfd.FileName);
                switch (ext) {
                    case ".bmp":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Bmp);
                        break;
                    case ".gif":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Gif);
                        break;
                    case ".jpg":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Jpeg);
                        break;
                    case ".emf":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Emf);
                        break;
                    case ".ico":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Icon);
                        break;
                    case ".wmf":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Wmf);
                        break;
                    case ".png":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Png);
                        break;
                    case ".tiff":
                        ImageInstance.Save(sfd.FileName, ImageFormat.Tiff);
                        break;
                    default:
                        return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        public void BeginPick(Form sender, bool HideSender) {
            if (HideSender) {
                // The sender is minimized and given 200 ms before the pick dialog opens.
                sender.WindowState = FormWindowState.Minimized;
                Thread.Sleep(200);
            }
            PickBox p = new PickBox();
            p.Sender = sender;
            p.TopMost = true;
            // ShowDialog blocks until the PickBox closes. Its Selection then becomes the snapshot,
            // and its screen rectangle is converted relative to _Handle.
            p.ShowDialog();
            _Snapshot = p.Selection;
            _RelativeRect = Positive2Relative(p.Rect, _Handle);
        }

        /// <summary>
        /// Subtracts the window's top-left corner. With the window at (100, 50), (130, 70, 5, 5)
        /// becomes (30, 20, 5, 5). A zero handle returns the rectangle unchanged.
        /// </summary>
        protected static Rectangle Positive2Relative(Rectangle PositiveRect, IntPtr RelativeHandle) {

            if (IntPtr.Zero == RelativeHandle) { return PositiveRect; }
            RECT rect;
            WinAPI.GetWindowRect(RelativeHandle, out rect);
            return new Rectangle(PositiveRect.X - rect.left, PositiveRect.Y - rect.top, PositiveRect.Width, PositiveRect.Height);
        }

        /// <summary>
        /// 当前截图 与 指定位图的 相似度
        /// </summary>
        /// <param name="Bmp"></param>
        /// <returns></returns>
        public bool Similar(Bitmap Bmp) {
            // The limit is strictly greater than 0.9, so a result of exactly 0.9 does not count.
            return Similarity(Bmp) > 0.9;
        }

        /// <summary>
        /// 返回参数Bmp与本对象截图的相似度(0~1),按重叠区域内RGB差值的平均计算
        /// </summary>
        /// <param name="Bmp"></param>
        /// <returns></returns>
        public float Similarity(Bitmap Bmp) {
            // Only the top-left overlap of the two images is compared. Each pixel adds its summed
            // channel difference divided by 765 (3 x 255), so each pixel adds between 0 and 1, and
            // the result is 1 minus the mean. One black-versus-white pixel among 4 gives 1 - 1/4 =
            // 0.75. With no overlap, 0/0 makes the result NaN, and Similar then returns false.
            int width = Math.Min(_Snapshot.Width, Bmp.Width);
            int height = Math.Min(_Snapshot.Height, Bmp.Height);
            float TotalDiff = 0;
            for (int i = 0; i < width; i++) {
                for (int j = 0; j < height; j++) {
                    Color c1 = Bmp.GetPixel(i, j);
                    Color c2 = _Snapshot.GetPixel(i, j);
                    TotalDiff +=(Math.Abs( c1.R - c2.R) + Math.Abs(c1.G - c2.G) + Math.Abs(c1.B - c2.B)) /765f ;

                }
            }

            return 1 - TotalDiff / (width * height);
        }

        /// <summary>
        /// Compares only the first byte of each pixel, so it suits gray images whose channels are
        /// equal. The row padding is taken from Target's stride and applied to both images. Example: a
        /// 2x2 overlap with d = 102 gives 1 - 102 / (4 * 255) = 0.9.
        /// </summary>
        public unsafe static float SimilarityGray(Bitmap Target,Bitmap Current) {
            int width = Math.Min(Target.Width, Current.Width);
            int height = Math.Min(Target.Height, Current.Height);

            BitmapData TargetData = Target.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // The same overlap rectangle is locked in both images, so both buffers walk in step.
            BitmapData CurrentData = Current.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // Both are read as locked, 32-bit ARGB, whatever their own format.
            int bpp = Image.GetPixelFormatSize(TargetData.PixelFormat) / 8;
            int d = 0;//像素差绝对值之和
            // Use an unsafe methods since these accesses are fast & allow easy indexing
            int offset = TargetData.Stride - (width * bpp);
            byte* Targetbyte = (byte*)(void*)TargetData.Scan0;
            byte* Currentbyte = (byte*)(void*)CurrentData.Scan0;
            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++) {
                    // For 32bpp ARGB the first byte of a pixel in memory is its blue channel.
                    d += Math.Abs(*Targetbyte - *Currentbyte);
                    Targetbyte += bpp;
                    Currentbyte += bpp;
                }
                Targetbyte += offset;
                Currentbyte += offset;
            }
            // Both images are unlocked before returning, so they can be used again by the caller.
            Target.UnlockBits(TargetData);
            Current.UnlockBits(CurrentData);
            return 1 - ((float)d /(width * height * 255));
        }

        /// <summary>
        /// 当前截图 与 指定位图的 相似度
        /// </summary>
        /// <param name="Bmp"></param>
        /// <returns></returns>
        public bool Similar(Bitmap Bmp,float SimilarityLimit) {

            // The limit is exclusive: a similarity equal to SimilarityLimit returns false.
            return Similarity(Bmp) > SimilarityLimit;
        }

        /// <summary>
        /// 判断参数Bmp与本对象截图是否逐像素完全相同
        /// </summary>
        /// <param name="Bmp"></param>
        /// <returns></returns>
        public bool Identity(Bitmap Bmp) {
            // Images of different sizes are never identical. Otherwise the loops stop at the first
            // pixel whose colour, alpha included, differs.
            if (Bmp.Width != _Snapshot.Width || Bmp.Height != _Snapshot.Height) {
                return false;
            }
            for (int i = 0; i < Bmp.Width; i++) {
                for (int j = 0; j < Bmp.Height; j++) {
                    if (!Bmp.GetPixel(i, j).Equals(_Snapshot.GetPixel(i, j))) { return false; }
                }
            }
            return true;
        }

        public static Bitmap Gray(Bitmap Bmp, GrayBox.GrayMethod Method) {
            // Each of these wrappers passes a clone, so the caller's bitmap is left as it was.
            return GrayBox.Gray((Bitmap)Bmp.Clone(), Method);
        }

        public static Bitmap Thresholding(Bitmap Bmp, byte Threshold) {
            return GrayBox.Thresholding((Bitmap)Bmp.Clone(), Threshold);
        }

        public static Bitmap AutoFitThreshold(Bitmap Bmp) {
            return GrayBox.AutoFitThreshold((Bitmap)Bmp.Clone());
        }

        /// <summary>
        /// Uses a fixed threshold of 122 with average graying. The clone is disposed once the byte
        /// array is built, and the result is a new image drawn from that array in white and black.
        /// </summary>
        public static Bitmap QuickThreshold(Bitmap Bmp) {

            byte[,] binaryArray;
            using (Bitmap copy = (Bitmap)Bmp.Clone())
                binaryArray = GrayBox.BinaryArray(copy, 122, GrayBox.GrayMethod.Average);
            return GrayBox.BinaryImage(binaryArray, Color.White, Color.Black);
        }
    }
}
