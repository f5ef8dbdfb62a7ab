/*
 * Lets the user draw a rectangle over a frozen capture of the screen, then captures that region
 * and shows it in place, optionally grayed or thresholded. On load the form takes a capture and
 * uses it as its background. Mouse handlers on the form and on the preview box share _Rect,
 * _StartPos and _Action to pick, move and release a selection. Each release, arrow nudge, typed
 * rectangle or processing change goes through SaveSelection to recapture the region. UpdatePanel
 * fills the floating info panel with coordinates, a zoomed view and the colour under the pointer.
 * Cancel clears the selection first and closes the form only when none remains; closing shows
 * Sender again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Studio.Windows.ImageBox
{
    public partial class PickBox : Form
    {
        /// <summary>
        /// Selection in form client coordinates; Rectangle.Empty means no selection, which several
        /// handlers test before acting.
        /// </summary>
        private Rectangle _Rect;
        /// <summary>
        /// Anchor corner while picking, and the previous pointer position while moving the
        /// rectangle or the panel, so each move applies only the delta since the last event.
        /// </summary>
        private Point _StartPos;
        /// <summary>
        /// Shown again and set to Normal when this form closes.
        /// </summary>
        protected Form _Sender;
        protected PickBoxCallBack _CallBack;

        /// <summary>
        /// Drag mode set on mouse down and reset to NONE on mouse up.
        /// </summary>
        private PickActions _Action;
        /// <summary>
        /// Latest capture: the full load-time capture until a region is saved, then the captured
        /// region.
        /// </summary>
        private Bitmap _Selection;

        /// <summary>
        /// Drag modes that decide how a mouse move changes _Rect or the panel.
        /// </summary>
        private enum PickActions
        {
            NONE,
            PICKING,
            MOVING,
            RESIZING,
            MOVEPANEL
        }

        public PickBox()
        {
            InitializeComponent();
            _Rect = Rectangle.Empty;
            _Action = PickActions.NONE;
            _CallBack = null;
        }

        // __ Events __
        private void PickBox_Load(object sender, EventArgs e)
        {
            // Load runs before the form is first shown, so this capture does not contain the form
            // itself.
            _Selection = PixEye.Snapshoot();

            BackgroundImage = _Selection;

            // The designer items are replaced by the enum names, so Enum.Parse in SaveSelection
            // always finds a match for the combo text.
            comboBoxProcessing.Items.Clear();
            foreach (string s in Enum.GetNames(typeof(PickProcessing)))
            {
                comboBoxProcessing.Items.Add(s);
            }
            // This raises SelectedIndexChanged, but SaveSelection does nothing yet because _Rect
            // is still empty.
            comboBoxProcessing.SelectedIndex = 0;

            pictureBoxSelection.Visible = false;
        }

        public Rectangle Rect
        {
            get { return _Rect; }
        }

        public Form Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }

        public PickBoxCallBack CallBack
        {
            get { return _CallBack; }
            set { _CallBack = value; }
        }

        public delegate void PickBoxCallBack();

        public Bitmap Selection
        {
            get { return _Selection; }
        }

        /// <summary>
        /// Its names fill the combo box and are parsed back from its text, so names and items must
        /// stay in step.
        /// </summary>
        private enum  PickProcessing
        {
            None,
            Gray,
            Binary
        }

        private void PickBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void pictureBoxSelection_DoubleClick(object sender, EventArgs e)
        {
            Close();
        }

        private void PickBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _StartPos = e.Location;
                // Events also arrive from pictureBoxSelection, so adding the sender's Location
                // puts the point in the form's space, the same one _Rect uses.
                _StartPos.Offset((sender as Control).Location);
                // A click outside an existing rectangle does nothing; a new one can only be
                // started after Cancel clears the current one.
                if (Rectangle.Empty == _Rect)
                {
                    _Action = PickActions.PICKING;
                    _Rect = new Rectangle(_StartPos, new Size(0, 0));
                }
                else if (_Rect.Contains(_StartPos))
                {
                    _Action = PickActions.MOVING;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (Rectangle.Empty != _Rect)
                {
                    Cancel();
                }
            }
        }

        private void PickBox_MouseMove(object sender, MouseEventArgs e)
        {
            Point movePos = e.Location;
            movePos.Offset((sender as Control).Location);

            switch (_Action)
            {
                case PickActions.PICKING:
                    // Hiding the preview during a drag makes the next mouse up call SaveSelection.
                    pictureBoxSelection.Visible = false;
                    // Normalises the drag so width and height stay positive, e.g. start (100, 50)
                    // and pointer (40, 80) give X=40, Y=50, Width=60, Height=30.
                    _Rect.X = Math.Min(_StartPos.X, movePos.X);
                    _Rect.Y = Math.Min(_StartPos.Y, movePos.Y);
                    _Rect.Width = Math.Abs(_StartPos.X - movePos.X);
                    _Rect.Height = Math.Abs(_StartPos.Y - movePos.Y);
                    break;
                case PickActions.MOVING:
                    pictureBoxSelection.Visible = false;
                    _Rect.Offset(movePos.X - _StartPos.X, movePos.Y - _StartPos.Y);
                    // With the start reset, the next move is measured from here, e.g. (10,10) then
                    // (13,15) shifts the rectangle by (3,5).
                    _StartPos = movePos;
                    break;
                case PickActions.RESIZING:
                    pictureBoxSelection.Visible = false;
                    break;
                default:
                    break;
            }

            // The SizeAll cursor marks where a left press starts MOVING instead of doing nothing.
            if (_Rect.Contains(movePos))
            {
                Cursor = Cursors.SizeAll;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            Refresh();

            UpdatePanel(sender, new MouseEventArgs(e.Button, e.Clicks, movePos.X, movePos.Y, e.Delta));
        }

        private void PickBox_MouseUp(object sender, MouseEventArgs e)
        {
            _Action = PickActions.NONE;
            // The preview is still visible after a plain click without a drag, so that does not
            // trigger a recapture.
            if (!pictureBoxSelection.Visible)
            {
                SaveSelection();
            }
        }

        private void PickBox_Paint(object sender, PaintEventArgs e)
        {
            if (Rectangle.Empty != _Rect)
            {
                e.Graphics.DrawRectangle(Pens.OrangeRed, _Rect);
            }
        }

        private void panelInfo_MouseDown(object sender, MouseEventArgs e)
        {
            _Action = PickActions.MOVEPANEL;
            // The press point is stored in form coordinates so it matches the converted points in
            // panelInfo_MouseMove.
            _StartPos = e.Location + new Size(panelInfo.Left, panelInfo.Top);
        }

        private void panelInfo_MouseMove(object sender, MouseEventArgs e)
        {
            MouseEventArgs nextE = new MouseEventArgs(e.Button, e.Clicks, e.X + panelInfo.Left, e.Y + panelInfo.Top, e.Delta);
            UpdatePanel(sender, nextE);

            if (PickActions.MOVEPANEL == _Action)
            {
                // E.g. panel at (30,30) pressed at local (5,5) gives start (35,35); a move to
                // local (7,6) gives (37,36), shifting the panel by (2,1).
                panelInfo.Left = panelInfo.Left + nextE.X - _StartPos.X;
                panelInfo.Top = panelInfo.Top + nextE.Y - _StartPos.Y;

                _StartPos = nextE.Location;
            }
            Refresh();
        }

        private void panelInfo_MouseUp(object sender, MouseEventArgs e)
        {
            _Action = PickActions.NONE;
        }

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form is hidden and given 100 ms before the new capture, so it is off screen when
            // that capture is taken.
            Hide();
            Thread.Sleep(100);
            Image oldBackground = BackgroundImage;
            BackgroundImage = PixEye.Snapshoot();
            // With no selection, Selection is the full-screen capture, so it takes the new one.
            if (Rectangle.Empty == _Rect) _Selection = (Bitmap)BackgroundImage;
            // The old background is kept while _Selection still refers to it.
            if (oldBackground != _Selection) oldBackground.Dispose();
            Show();
        }

        /// <summary>
        /// KeyPreview is on, so Escape and the arrow keys reach this handler even while a text box
        /// has focus.
        /// </summary>
        private void PickBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Escape == e.KeyCode)
            {
                // Escape clears a selection first; a second press, with none left, closes the
                // form.
                Cancel();
            }

            if (Rectangle.Empty != _Rect)
            {
                switch (e.KeyCode)
                {
                    // Each arrow nudges the rectangle by one pixel and recaptures it at the new
                    // place.
                    case Keys.Up:
                        _Rect.Y -= 1;
                        SaveSelection();
                        break;
                    case Keys.Down:
                        _Rect.Y += 1;
                        SaveSelection();
                        break;
                    case Keys.Left:
                        _Rect.X -= 1;
                        SaveSelection();
                        break;
                    case Keys.Right:
                        _Rect.X += 1;
                        SaveSelection();
                        break;
                    default:
                        break;
                }
                Refresh();
            }
        }

        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cancel();
        }

        private void PickBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a Sender, closing only closes this form.
            if (null != _Sender)
            {
                _Sender.Show();
                _Sender.WindowState = FormWindowState.Normal;
            }
        }

        private void linkSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveSelection();
            // The selection is recaptured first, so the saved image matches the current rectangle
            // and processing.
            PixEye.SaveImage(_Selection);
        }

        private void linkLabelRect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ResizeRect();
        }

        private void textBoxRect_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                ResizeRect();
            }
        }

        private void pictureBoxMagnify_Paint(object sender, PaintEventArgs e)
        {
            PictureBox image = sender as PictureBox;

            // The 4-pixel grid matches the fourfold zoom of the 16×16 capture into 64×64,
            // outlining one cell per captured pixel.
            for (int x = 0; x <= image.Width; x += 4)
            {
                e.Graphics.DrawLine(Pens.Silver, x, 0, x, image.Height);
            }

            for (int y = 0; y <= image.Height; y += 4)
            {
                e.Graphics.DrawLine(Pens.Silver, 0, y, image.Width, y);
            }
        }

        private void pictureBoxSelection_Paint(object sender, PaintEventArgs e)
        {
            PictureBox image = sender as PictureBox;
            // Draws the outline on the preview itself, which covers the form's own outline of
            // _Rect.
            e.Graphics.DrawRectangle(Pens.OrangeRed, new Rectangle(0, 0, image.Width, image.Height));
        }

        private void comboBoxProcessing_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveSelection();
        }

        // __ Private Helper Methods __

        private void ResizeRect()
        {
            int left, top, width, height;
            // A failed parse leaves the value 0; if all four are 0 the result equals
            // Rectangle.Empty and SaveSelection skips it.
            int.TryParse(textBoxLeft.Text, out left);
            int.TryParse(textBoxTop.Text, out top);
            int.TryParse(textBoxWidth.Text, out width);
            int.TryParse(textBoxHeight.Text, out height);

            _Rect = new Rectangle(left, top, width, height);
            // The new rectangle is captured and the preview laid over it.
            SaveSelection();

            Refresh();
            pictureBoxSelection.Refresh();
        }

        private void UpdatePanel(object sender, MouseEventArgs e)
        {
            // Top comes before Left, e.g. X=10, Y=20, Width=30, Height=40 reads "Rectangle (20,
            // 10) - (60, 40) [30, 40]".
            labelRectangle.Text = string.Format("Rectangle ({0}, {1}) - ({2}, {3}) [{4}, {5}]", _Rect.Top, _Rect.Left,
                _Rect.Bottom, _Rect.Right, _Rect.Width, _Rect.Height);
            labelMouse.Text = string.Format("Mouse ({0}, {1})", e.X, e.Y);

            pictureBoxMagnify.Width = 64;
            pictureBoxMagnify.Height = 64;
            // A 64-pixel box divided by 4 gives a 16×16 capture centred on the pointer, at X-8 and
            // Y-8, which Zoom shows four times larger.
            int imageWidth = pictureBoxMagnify.Width / 4;
            int imageHeight = pictureBoxMagnify.Height / 4;
            Bitmap magnify = PixEye.Snapshoot(
                new Rectangle(e.X - imageWidth / 2, e.Y - imageHeight / 2, imageWidth, imageHeight));
            // Each move makes a new bitmap, so the one it replaces is disposed first.
            if (null != pictureBoxMagnify.Image) pictureBoxMagnify.Image.Dispose();
            pictureBoxMagnify.Image = magnify;

            // The centre pixel of that capture, at (8, 8), lies under the pointer.
            Color sampleColor = magnify.GetPixel(imageWidth / 2, imageHeight / 2);
            pictureBoxSample.BackColor = sampleColor;
            labelColor.Text = string.Format("Color ({0}, {1}, {2})", sampleColor.R, sampleColor.G, sampleColor.B);

            // These boxes are overwritten on every mouse move over the form, but not over the
            // panel, where typed values are taken to the link that applies them.
            if (sender == panelInfo) return;
            textBoxTop.Text = _Rect.Top.ToString();
            textBoxLeft.Text = _Rect.Left.ToString();
            textBoxWidth.Text = _Rect.Width.ToString();
            textBoxHeight.Text = _Rect.Height.ToString();
        }

        /// <summary>
        /// The rectangle is cleared before anything else, so the form closes only when called with
        /// no selection.
        /// </summary>
        protected void Cancel()
        {
            if (Rectangle.Empty != _Rect)
            {
                _Rect = Rectangle.Empty;
                pictureBoxSelection.Visible = false;
            }
            else
            {
                Close();
            }
            _Action = PickActions.NONE;
            Refresh();
        }

        protected void SaveSelection()
        {
            if (Rectangle.Empty != _Rect)
            {
                // Panel, preview and outline are hidden, and _Rect is emptied so Paint draws no
                // outline, before the Refresh, leaving none of them in the captured region.
                panelInfo.Visible = false;
                pictureBoxSelection.Visible = false;

                Rectangle saveRect = _Rect;

                _Rect = Rectangle.Empty;
                Refresh();

                // The previous capture and preview are disposed once replaced; the background stays.
                Bitmap oldSelection = _Selection;
                Image oldPreview = pictureBoxSelection.Image;
                _Selection = PixEye.Snapshoot(saveRect);
                _Rect = saveRect;

                // Cannot fail as long as the combo items are the PickProcessing names filled in
                // Load.
                PickProcessing pickProcessing = (PickProcessing) Enum.Parse(
                    typeof (PickProcessing), comboBoxProcessing.Text);

                switch (pickProcessing)
                {
                    case PickProcessing.None:
                        pictureBoxSelection.Image = _Selection;
                        break;
                    case PickProcessing.Gray:
                        pictureBoxSelection.Image = PixEye.Gray(_Selection, GrayBox.GrayMethod.Average);
                        break;
                    case PickProcessing.Binary:
                        pictureBoxSelection.Image = PixEye.QuickThreshold(_Selection);
                        break;
                    default:
                        break;
                }
                // In None mode the preview is the same bitmap as the selection, so it is not
                // disposed twice.
                if (null != oldPreview && oldPreview != oldSelection) oldPreview.Dispose();
                if (oldSelection != BackgroundImage) oldSelection.Dispose();

                // The preview covers the rectangle exactly, and its mouse events go to the form's
                // handlers.
                pictureBoxSelection.Size = _Rect.Size;
                pictureBoxSelection.Location = _Rect.Location;
                pictureBoxSelection.Visible = true;
                panelInfo.Visible = true;
            }
        }
    }
}
