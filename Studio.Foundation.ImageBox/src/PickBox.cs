/*
 * Runs a borderless, maximized, topmost form over a full-screen grab from PixEye.Snapshoot and
 * lets the user drag out, move, nudge or type a rectangle on it. Mouse and key handlers share the
 * _Rect and _Action state, and each finished gesture goes through SaveSelection, which grabs the
 * rectangle into _Selection and lays a processed copy over it in pictureBoxSelection. A draggable
 * info panel shows the rectangle, the pointer position, a 4x magnified neighbourhood and the
 * colour under the pointer. Cancel clears a rectangle first and closes the form only when none is
 * set; on closing, the form in Sender is shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Studio.Windows.ImageBox;

namespace Studio.Foundation.ImageBox
{
    /// <summary>
    /// A Form to pick a part of screen.
    /// </summary>
    public partial class PickBox : Form
    {
        #region Nested Types

        private enum PickActions { NONE, PICKING, MOVING, RESIZING, MOVEPANEL }
        /// <summary>
        /// Names must match the combo box items exactly, because SaveSelection parses
        /// comboBoxProcessing.Text back into this enum; PickBox_Load refills the box from these
        /// names for that reason.
        /// </summary>
        private enum PickProcessing { None, Gray, Binary }
        public delegate void PickBoxCallBack();

        #endregion

        #region Constants and Fields

        protected PickBoxCallBack _CallBack = null;
        /// <summary>
        /// Rectangle.Empty means no selection; handlers test it to choose between starting a pick,
        /// moving, or cancelling.
        /// </summary>
        private Rectangle _Rect = Rectangle.Empty;              // picker box
        private Point _StartPos;                                // start position of mouse action
        protected Form _Sender;                                 // invoker
        private PickActions _Action = PickActions.NONE;         // step to pick
        /// <summary>
        /// Starts as the same full-screen bitmap as BackgroundImage; after a pick it holds only the
        /// rectangle's grab. The disposal checks in SaveSelection and the Refresh link tell these
        /// two cases apart.
        /// </summary>
        private Bitmap _Selection;

        #endregion

        #region Constructors

        public PickBox()
        {
            InitializeComponent();
            _Rect = Rectangle.Empty;
            _Action = PickActions.NONE;
            _CallBack = null;
        }

        #endregion

        #region Properties
        /// <summary>
        /// The Rect selected
        /// </summary>
        public Rectangle Rect { get { return _Rect; } }
        /// <summary>
        /// Form reference for cancel exit
        /// </summary>
        public Form Sender { get { return _Sender; } set { _Sender = value; } }
        /// <summary>
        /// Callback delegate
        /// </summary>
        public PickBoxCallBack CallBack { get { return _CallBack; } set { _CallBack = value; } }
        /// <summary>
        /// A Snapshoot of picked Rectangle
        /// </summary>
        public Bitmap Selection { get { return _Selection; } }
        #endregion

        #region Form Load

        /// <summary>
        /// Form Load, and PictureBox layoutement init.
        /// </summary>
        private void PickBox_Load(object sender, EventArgs e)
        {
            _Selection = PixEye.Snapshoot();
            this.BackgroundImage = _Selection;
            // Set up the processing comboBox
            comboBoxProcessing.Items.Clear();
            foreach (var item in Enum.GetNames(typeof(PickProcessing)))
                comboBoxProcessing.Items.Add(item);
            // Setting the index fires comboBoxProcessing_SelectedIndexChanged, which calls
            // SaveSelection; with _Rect still empty that call does nothing.
            comboBoxProcessing.SelectedIndex = 0;
            pictureBoxSelection.Visible = false;
        }

        #endregion

        #region Form MouseEvents

        /// <summary>
        ///  Pick  
        /// </summary>
        private void PickBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void pictureBoxSelection_DoubleClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Move / Pick
        /// </summary>
        private void PickBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Offsetting by the sender's Location matters because this handler is also wired
                // to pictureBoxSelection, whose event coordinates are local to that picture box.
                _StartPos = e.Location;
                // start picking the content of a rect
                _StartPos.Offset((sender as Control).Location);
                // With no selection a press starts a new pick anchored at the press point; with
                // one, only a press inside it starts a move, and a press outside does nothing.
                if (Rectangle.Empty == _Rect)
                {
                    // start picking
                    _Action = PickActions.PICKING;
                    _Rect = new Rectangle(_StartPos, new Size(0, 0));
                }
                else if (_Rect.Contains(_StartPos))
                {
                    // start moving
                    _Action = PickActions.MOVING;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Right click clears an existing selection but never closes the form, because
                // Cancel is called only when a rectangle exists.
                if (Rectangle.Empty != _Rect)
                    Cancel();
            }
        }

        /// <summary>
        /// Move / Pick
        /// </summary>
        private void PickBox_MouseMove(object sender, MouseEventArgs e)
        {
            Point Pos = e.Location;
            Pos.Offset((sender as Control).Location);
            switch (_Action)
            {
                case PickActions.PICKING:
                    // Hiding the preview marks the selection as changed, so PickBox_MouseUp grabs
                    // it again. Min and Abs let the drag go any way: start (100, 80) and pointer
                    // (40, 120) give X 40, Y 80, width 60, height 40.
                    pictureBoxSelection.Visible = false;
                    // update trace Rect
                    _Rect.X = Math.Min(_StartPos.X, Pos.X);
                    _Rect.Y = Math.Min(_StartPos.Y, Pos.Y);
                    _Rect.Width = Math.Abs(_StartPos.X - Pos.X);
                    _Rect.Height = Math.Abs(_StartPos.Y - Pos.Y);
                    break;
                case PickActions.MOVING:
                    pictureBoxSelection.Visible = false;
                    // moving the selected part
                    _Rect.Offset(Pos.X - _StartPos.X, Pos.Y - _StartPos.Y);
                    // Moving the anchor to the current point makes each event apply only the step
                    // since the last one; without it the rectangle would jump by the whole
                    // distance again each time.
                    _StartPos = Pos;
                    break;
                case PickActions.RESIZING:
                    pictureBoxSelection.Visible = false;
                    break;
            }
            // Update Info and repaint
            if (_Rect.Contains(Pos)) this.Cursor = Cursors.SizeAll;
            else this.Cursor = Cursors.Default;
            // The redraw places the orange frame at its new position; UpdatePanel gets the
            // converted position so labels and magnifier use the same coordinates as _Rect.
            this.Refresh();
            UpdatePanel(sender, new MouseEventArgs(e.Button, e.Clicks, Pos.X, Pos.Y, e.Delta));
        }

        /// <summary>
        /// End of picking
        /// </summary>
        private void PickBox_MouseUp(object sender, MouseEventArgs e)
        {
            _Action = PickActions.NONE;
            // An invisible preview means the rectangle was picked or moved and needs a fresh grab;
            // a plain click on a shown preview skips it.
            if (!pictureBoxSelection.Visible)
                SaveSelection();
        }

        #endregion

        #region Form Paint

        /// <summary>
        /// Draws only the frame over the background; once a selection is saved, pictureBoxSelection
        /// covers that area and draws its own frame.
        /// </summary>
        private void PickBox_Paint(object sender, PaintEventArgs e)
        {
            // draw the rectangle
            if (Rectangle.Empty != _Rect)
                e.Graphics.DrawRectangle(Pens.OrangeRed, _Rect);
        }

        #endregion

        #region Panel MouseEvents

        private void panelInfo_MouseDown(object sender, MouseEventArgs e)
        {
            _Action = PickActions.MOVEPANEL;
            // The anchor is kept in form coordinates, because panel-local ones would shift as the
            // panel itself moves.
            _StartPos = e.Location + new Size(panelInfo.Left, panelInfo.Top);
        }

        private void panelInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // Adding the panel's position makes the coordinates form-relative. Passing panelInfo
            // as sender stops UpdatePanel from overwriting text boxes the user may be typing in.
            MouseEventArgs formArgs = new MouseEventArgs(e.Button, e.Clicks, e.X + panelInfo.Left, e.Y + panelInfo.Top, e.Delta);
            UpdatePanel(sender, formArgs);
            // Each move shifts the panel by the delta since the previous event and then resets the
            // anchor, as MOVING does for the rectangle.
            if (PickActions.MOVEPANEL == _Action)
            {
                // moving the panel
                panelInfo.Left += formArgs.X - _StartPos.X;
                panelInfo.Top += formArgs.Y - _StartPos.Y;
                _StartPos = formArgs.Location;
            }
            this.Refresh();
        }

        private void panelInfo_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a panel drag without any grab, unlike PickBox_MouseUp.
            _Action = PickActions.NONE;
        }

        #endregion

        #region Panel Control Event

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // reset the PickBox background 
            this.Hide();
            // The form is hidden and the thread paused 100 ms before PixEye.Snapshoot is called,
            // so the new background is taken while the form is off screen.
            System.Threading.Thread.Sleep(100);
            Image oldBackground = this.BackgroundImage;
            this.BackgroundImage = PixEye.Snapshoot();
            // With no rectangle, Selection is the full-screen grab, so it takes the new one.
            if (Rectangle.Empty == _Rect) _Selection = (Bitmap)this.BackgroundImage;
            // The old background is disposed unless Selection still references it.
            if (oldBackground != _Selection) oldBackground.Dispose();
            Show();
        }

        #endregion

        #region User Key Event
        /// <summary>
        /// Key Down Pick
        /// </summary>
        private void PickBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape with a selection only clears it, leaving _Rect Empty so the arrow handling
            // below is skipped; Escape with no selection closes the form.
            if (e.KeyCode == Keys.Escape)
                Cancel();
            // Each arrow key shifts the selection one pixel and regrabs it at once, so the preview
            // and Selection follow every nudge.
            if (Rectangle.Empty != _Rect)
            {
                switch (e.KeyCode)
                {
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
                }
                this.Refresh();
            }
        }
        #endregion

        #region MenuStrip Event

        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cancel();
        }

        private void PickBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sender is optional; when set, the invoking form is shown again in the normal window
            // state.
            if (null != _Sender)
            {
                _Sender.Show();
                _Sender.WindowState = FormWindowState.Normal;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// End picking and save selection
        /// </summary>
        protected void SaveSelection()
        {
            // With no selection nothing happens, so ResizeRect with all-zero input or a combo box
            // change before any pick leaves everything as it is.
            if (Rectangle.Empty != _Rect)
            {
                // Panel, preview and frame are removed and the form redrawn before
                // PixEye.Snapshoot(savedRect) is called, so none of them is on the form during the
                // grab; _Rect is restored right after.
                panelInfo.Visible = false;
                pictureBoxSelection.Visible = false;
                Rectangle savedRect = _Rect;
                _Rect = Rectangle.Empty;
                this.Refresh();
                // The previous grab and preview are let go once replaced; the background stays.
                Bitmap oldSelection = _Selection;
                Image oldPreview = pictureBoxSelection.Image;
                _Selection = PixEye.Snapshoot(savedRect);
                _Rect = savedRect;
                // None shows Selection itself, while Gray and Binary show new bitmaps from PixEye,
                // leaving Selection unprocessed.
                switch ((PickProcessing)Enum.Parse(typeof(PickProcessing), comboBoxProcessing.Text))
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
                }
                // The old preview is disposed only when it was a separate processed bitmap, since
                // with None it is the old Selection; the old Selection is kept while it is still
                // the background. Both go only after the picture box holds its new image.
                if (null != oldPreview && oldPreview != oldSelection) oldPreview.Dispose();
                if (oldSelection != this.BackgroundImage) oldSelection.Dispose();
                // Placing the preview exactly on _Rect lets it cover the background there and
                // receive the clicks that start later moves.
                pictureBoxSelection.Size = _Rect.Size;
                pictureBoxSelection.Location = _Rect.Location;
                pictureBoxSelection.Visible = true;
                panelInfo.Visible = true;
            }
        }
        /// <summary>
        /// The first call drops the selection and preview; a call with no selection closes the
        /// form, which runs PickBox_FormClosing.
        /// </summary>
        protected void Cancel()
        {
            if (Rectangle.Empty != _Rect)
            {
                _Rect = Rectangle.Empty;
                pictureBoxSelection.Visible = false;
            }
            else Close();
            _Action = PickActions.NONE;
            this.Refresh();
        }

        #endregion

        #region ResizeRect

        private void linkLabelRect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ResizeRect();
        }

        private void textBoxRect_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in any of the four coordinate boxes applies all of them.
            if (Keys.Return == e.KeyCode)
                ResizeRect();
        }

        #endregion

        #region PaintEvents
        private void pictureBoxMagnify_Paint(object sender, PaintEventArgs e)
        {
            PictureBox Cntrl = sender as PictureBox;
            // Lines every 4 pixels match the 4x zoom from UpdatePanel, where a 16 by 16 grab fills
            // the 64 by 64 box, so each cell outlines one grabbed pixel.
            for (int X = 0; X <= Cntrl.Width; X += 4)
                e.Graphics.DrawLine(Pens.Silver, X, 0, X, Cntrl.Height);
            for (int Y = 0; Y <= Cntrl.Height; Y += 4)
                e.Graphics.DrawLine(Pens.Silver, 0, Y, Cntrl.Width, Y);
        }

        private void pictureBoxSelection_Paint(object sender, PaintEventArgs e)
        {
            // Make it similar as the normal picker
            PictureBox Cntrl = sender as PictureBox;
            e.Graphics.DrawRectangle(Pens.OrangeRed, new Rectangle(0, 0, Cntrl.Width, Cntrl.Height));
        }
        #endregion

        private void comboBoxProcessing_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Regrabs the current rectangle so the preview uses the new processing; with no
            // selection it does nothing.
            SaveSelection();
        }

        #region private void ResizeRect()
        /// <summary>
        /// Resize Rect from textBoxRect keydown.enter
        /// </summary>
        private void ResizeRect()
        {
            int Left, Top, Width, Height;
            // A field that fails to parse leaves its value at 0. Left 10, Top 20, Width 100,
            // Height 50 span (10, 20) to (110, 70); all four at 0 give Rectangle.Empty, so
            // SaveSelection does nothing.
            int.TryParse(textBoxLeft.Text, out Left);
            int.TryParse(textBoxTop.Text, out Top);
            int.TryParse(textBoxWidth.Text, out Width);
            int.TryParse(textBoxHeight.Text, out Height);
            _Rect = new Rectangle(Left, Top, Width, Height);
            // Grab the new rectangle and lay the preview over it.
            SaveSelection();
            this.Refresh();
            pictureBoxSelection.Refresh();
        }
        #endregion

        #region private void UpdatePanel(object sender, MouseEventArgs e)
        /// <summary>
        /// A Frame contains the information of Pick Rect and mouse location
        /// </summary>
        private void UpdatePanel(object sender, MouseEventArgs e)
        {
            // The first pair is Top then Left and the second Bottom then Right: X 10, Y 20, width
            // 100, height 50 reads (20, 10) - (70, 110) [100, 50].
            labelRectangle.Text = String.Format("Rectangle ({0}, {1}) - ({2}, {3}) [{4}, {5}]",
                _Rect.Top, _Rect.Left,
                _Rect.Bottom, _Rect.Right,
                _Rect.Width, _Rect.Height);
            labelMouse.Text = String.Format("Mouse ({0}, {1})", e.X, e.Y);

            pictureBoxMagnify.Width = 64;
            pictureBoxMagnify.Height = 64;
            // A quarter of the box gives a 16 by 16 grab from (x-8, y-8), centred on the pointer;
            // the box's Zoom mode scales it four times to 64 by 64.
            int MX = pictureBoxMagnify.Width / 4;
            int MY = pictureBoxMagnify.Height / 4;
            Bitmap BackMagnify = PixEye.Snapshoot(new Rectangle(e.X - MX / 2, e.Y - MY / 2, MX, MY));
            // A new bitmap is made on every mouse move, so the previous one is disposed before it
            // is replaced.
            if (null != pictureBoxMagnify.Image) pictureBoxMagnify.Image.Dispose();
            pictureBoxMagnify.Image = BackMagnify;
            // Color in rectangle center
            Color sampleColor = BackMagnify.GetPixel(MX / 2, MY / 2);
            // Pixel (8, 8) of the grab lies at the pointer position, so the swatch and label show
            // the colour under the cursor.
            pictureBoxSample.BackColor = sampleColor;
            labelColor.Text = String.Format("Color ({0}, {1}, {2})", sampleColor.R, sampleColor.G, sampleColor.B);
            // Update Rect Info, but not from the panel itself, where values being typed are
            // taken to the link
            if (sender == panelInfo) return;
            // Filled from _Rect on form and preview moves so the boxes match the selection that
            // ResizeRect would reapply.
            textBoxTop.Text = _Rect.Top.ToString();
            textBoxLeft.Text = _Rect.Left.ToString();
            textBoxWidth.Text = _Rect.Width.ToString();
            textBoxHeight.Text = _Rect.Height.ToString();
        }
        #endregion

        #region protected void Save()

        private void linkSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveSelection();
            // The rectangle is regrabbed first so the saved image is current; with no selection,
            // whatever Selection last held is passed on.
            PixEye.SaveImage(_Selection);
        }
        #endregion


    }

}
