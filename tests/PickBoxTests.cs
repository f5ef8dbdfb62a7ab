/*
 * Drives the two pick dialogs and the save dialog by calling the controls' protected On… handlers
 * through reflection. A WinForms timer acts on a dialog once it is open, because the calls that
 * open them block in the dialog's message loop. Pick runs one script for both pick dialogs and
 * checks Rect after each step, so each expected rectangle builds on the one before. Each test puts
 * a red window under the area it picks, so the captured pixels can be checked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Studio.Windows.ImageBox;
using Xunit;

namespace Studio.Tests
{
    // Drives the pick dialogs the way the user's mouse and keys do, through the controls' events.
    public class PickBoxTests
    {
        static readonly Color Red = Color.FromArgb(200, 30, 40);

        internal static void Raise(Control control, string method, EventArgs e)
        {
            // Finds the handler by name and exact argument type among non-public instance methods,
            // including protected ones inherited from Control. If none is found, on is null and
            // Invoke throws.
            MethodInfo on = control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null);
            on.Invoke(control, new object[] { e });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too. It throws if no control has the name.
            return (T)form.Controls.Find(name, true)[0];
        }

        static MouseEventArgs Mouse(MouseButtons button, int x, int y, int clicks = 1)
        {
            return new MouseEventArgs(button, clicks, x, y, 0);
        }

        static void Link(Form form, string name)
        {
            LinkLabel link = Find<LinkLabel>(form, name);
            Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }

        // Runs the action on the first open form of the type once the message loop runs.
        internal static void WhenShown(Func<Form, bool> match, Action<Form> action)
        {
            // A WinForms timer ticks only while this thread pumps messages, here inside the
            // dialog's modal loop. WhenShown must therefore be called before the call that opens
            // the dialog.
            Timer timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                if (++ticks > 150)
                {
                    // Gives up after 30 seconds: closing the dialogs lets the test fail, not hang.
                    timer.Stop();
                    foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) modal.Close();
                    return;
                }
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                // Keeps polling until a matching form exists and is visible, so the action never
                // runs against a form still being set up.
                if (form == null || !form.Visible) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
        }

        static Rectangle RectOf(Form box)
        {
            // Rect is read by reflection because the two PickBox classes share no type that the
            // test uses.
            return (Rectangle)box.GetType().GetProperty("Rect").GetValue(box);
        }

        // Drag, move, nudge, cancel, the Rect link, Enter in the boxes and the Processing list,
        // as both dialogs have them.
        static void Pick(Form box)
        {
            Raise(box, "OnMouseDown", Mouse(MouseButtons.Left, 150, 130));
            Raise(box, "OnMouseMove", Mouse(MouseButtons.Left, 50, 60));
            Raise(box, "OnMouseUp", Mouse(MouseButtons.Left, 50, 60));
            // Dragging from (150,130) up-left to (50,60) still gives a top-left of (50,60) and a
            // positive size of 100×70.
            Assert.Equal(new Rectangle(50, 60, 100, 70), RectOf(box));

            PictureBox preview = Find<PictureBox>(box, "pictureBoxSelection");
            Assert.True(preview.Visible);
            Raise(preview, "OnMouseDown", Mouse(MouseButtons.Left, 10, 10));
            Raise(preview, "OnMouseMove", Mouse(MouseButtons.Left, 20, 15));
            Raise(preview, "OnMouseUp", Mouse(MouseButtons.Left, 20, 15));
            // Dragging the preview by (10,5) moves the selection by the same amount and keeps its
            // size.
            Assert.Equal(new Rectangle(60, 65, 100, 70), RectOf(box));
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Up));
            // Each arrow key nudges one pixel: Right gives x+1 and Up gives y−1.
            Assert.Equal(new Rectangle(61, 64, 100, 70), RectOf(box));

            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.Equal(Rectangle.Empty, RectOf(box));
            Raise(box, "OnMouseDown", Mouse(MouseButtons.Left, 10, 10));
            Raise(box, "OnMouseMove", Mouse(MouseButtons.Left, 30, 30));
            Raise(box, "OnMouseDown", Mouse(MouseButtons.Right, 30, 30));
            // A right click during a drag cancels it, leaving Rect empty.
            Assert.Equal(Rectangle.Empty, RectOf(box));

            Find<TextBox>(box, "textBoxLeft").Text = "70";
            Find<TextBox>(box, "textBoxTop").Text = "80";
            Find<TextBox>(box, "textBoxWidth").Text = "30";
            Find<TextBox>(box, "textBoxHeight").Text = "20";
            // The mouse crosses the panel on its way to the link; the typed values stay.
            Raise(Find<Panel>(box, "panelInfo"), "OnMouseMove", Mouse(MouseButtons.None, 5, 5));
            Link(box, "linkLabelRect");
            // The link applies all four typed values. Return in one box applies that box alone.
            Assert.Equal(new Rectangle(70, 80, 30, 20), RectOf(box));
            Find<TextBox>(box, "textBoxWidth").Text = "40";
            Raise(Find<TextBox>(box, "textBoxWidth"), "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(new Rectangle(70, 80, 40, 20), RectOf(box));

            ComboBox processing = Find<ComboBox>(box, "comboBoxProcessing");
            Assert.Equal(new[] { "None", "Gray", "Binary" }, processing.Items.Cast<string>().ToArray());
            processing.SelectedIndex = 1;
            Color shown = ((Bitmap)preview.Image).GetPixel(5, 5);
            // Gray shows the average of red's channels, (200+30+40)/3 = 90, in the preview.
            Assert.Equal((Red.R + Red.G + Red.B) / 3, shown.R);
            processing.SelectedIndex = 2;
            Assert.Equal(Color.Black.ToArgb(), ((Bitmap)preview.Image).GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void BeginPickReturnsTheSelection()
        {
            using (Form under = CaptureTests.ShowWindow(Red, new Rectangle(40, 50, 200, 150)))
            using (Form sender = CaptureTests.ShowWindow(Color.Blue, new Rectangle(600, 400, 100, 100)))
            {
                PixEye eye = new PixEye();
                Rectangle picked = Rectangle.Empty;
                // The full-screen-width PickBox is the dialog that BeginPick opens.
                WhenShown(f => f is PickBox && f.Width >= Screen.PrimaryScreen.Bounds.Width, box =>
                {
                    Pick(box);
                    picked = RectOf(box);
                    // Rect is read before the double-click, which accepts the selection and lets
                    // BeginPick return.
                    Raise(box, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 75, 85, 2));
                });
                eye.BeginPick(sender, true);
                Assert.Equal(new Rectangle(70, 80, 40, 20), picked);
                Assert.Equal(new Point(70, 80), eye.Location);
                Assert.Equal(new Size(40, 20), eye.Size);
                // Pixel (39,19) of the 40×20 capture at (70,80) is screen point (109,99), inside
                // the red window at (40,50,200,150).
                Assert.Equal(Red.ToArgb(), eye.Snapshot.GetPixel(39, 19).ToArgb());
                Assert.Equal(FormWindowState.Normal, sender.WindowState);
            }
        }

        [Fact]
        public void FoundationPickBoxPicksWhenShown()
        {
            using (Form under = CaptureTests.ShowWindow(Red, new Rectangle(40, 50, 200, 150)))
            using (Studio.Foundation.ImageBox.PickBox box = new Studio.Foundation.ImageBox.PickBox())
            {
                box.Show();
                for (int i = 0; i < 20; i++) Application.DoEvents();
                // Before any pick, Selection holds the whole screen.
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, box.Selection.Size);
                Pick(box);
                Assert.Equal(new Size(40, 20), box.Selection.Size);
                Assert.Equal(Red.ToArgb(), box.Selection.GetPixel(0, 0).ToArgb());
                // Refresh leaves the dialog open. The double-click then hides it, and the using
                // block disposes it.
                Link(box, "linkLabelRefresh");
                Assert.True(box.Visible);
                Raise(box, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 75, 85, 2));
                Assert.False(box.Visible);
            }
        }
    
        // Types the name into the file dialog and presses its Save button.
        static void SaveAs(Form dialog, string file)
        {
            Control[] all = Descendants(dialog).ToArray();
            // The first editable combo box is taken as the file name field, and the first button
            // reading Save once & is stripped is pressed.
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                // Depth first: each control comes before its own children.
                foreach (Control grandchild in Descendants(child)) yield return grandchild;
            }
        }

        [Fact]
        public void SaveImageWritesTheFormatOfTheExtension()
        {
            // A unique temporary name with the .png extension.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            Bitmap image = new Bitmap(3, 2);
            image.SetPixel(1, 1, Red);
            WhenShown(f => f.GetType().Name == "DialogForm", dialog => SaveAs(dialog, file));
            Assert.True(PixEye.SaveImage(image));
            using (Bitmap saved = new Bitmap(file))
            {
                // RawFormat Png, although the bitmap was made in memory, shows that the extension
                // chose the format.
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, saved.RawFormat);
                Assert.Equal(Red.ToArgb(), saved.GetPixel(1, 1).ToArgb());
            }
        }
    }
}
