/*
 * Picks one library example by the first argument, runs it and returns 0, or prints the usage line
 * and returns 1 when that argument is missing or unknown. Each case reads its further arguments by
 * position, so too few of them end in an IndexOutOfRangeException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Studio.Windows.ImageBox;
using Studio.Foundation.Text;
using Studio.Network.Mail;
using Studio.Windows.WordBox;

namespace Studio.Examples
{
    // One short example a library part: Studio.Examples.exe <part> <arguments>
    class Program
    {
        /// <summary>
        /// Windows Forms, which the pick example runs, needs a single-threaded apartment for its
        /// dialogs.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "text":    // text <source> <prefix> <ending>
                    Console.WriteLine(StringUtilities.Cut(args[1], args[2], args[3]));
                    return 0;
                case "mail":    // mail <from> <body> <to>...
                    Email email = new Email();
                    email.From = new EmailAddress(args[1]);
                    email.Body = args[2];
                    // Every argument from the fourth on is a recipient; with none, To stays empty.
                    for (int i = 3; i < args.Length; i++) email.To.Add(new EmailAddress(args[i]));
                    Console.WriteLine("From: address {0}, display name {1}", email.From.Address, email.From.DisplayName);
                    Console.WriteLine(email);
                    return 0;
                case "words":   // words <letters>: the listed words spelled from those letters
                    WordGenius genius = new WordGenius();
                    // A word spelled from the letters can be no longer than they are, so the upper
                    // length limit is their count; for tea it is 3.
                    genius.Import(2, args[1].Length, true);
                    Console.WriteLine(string.Join(" ", genius.RecognizePermutation(args[1])));
                    return 0;
                case "report":  // report: the report page of the framework, hosted in-process
                    // PageHost.Create first copies the program's libraries into the web folder's
                    // bin, then Report.aspx runs with an empty query.
                    string site = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");
                    Console.WriteLine(PageHost.Create(site).Process("Report.aspx", ""));
                    return 0;
                case "pick":    // pick: a window whose buttons open the pick dialogs of Studio.Windows.ImageBox and Studio.Foundation.ImageBox
                    Application.Run(PickWindow());
                    return 0;
            }
            Console.WriteLine("usage: Studio.Examples.exe text|mail|words|report|pick ...");
            return 1;
        }
    
        /// <summary>
        /// Each button's handler shows its picker's image in the picture box and its rectangle in
        /// the label.
        /// </summary>
        static Form PickWindow()
        {
            Form window = new Form { Text = "Pick", ClientSize = new Size(320, 240) };
            Label label = new Label { Dock = DockStyle.Top, Text = "Pick a part of the screen." };
            PictureBox picked = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Button pixEye = new Button { Dock = DockStyle.Bottom, Text = "PixEye.BeginPick" };
            Button pickBox = new Button { Dock = DockStyle.Bottom, Text = "Studio.Foundation.ImageBox.PickBox" };
            pixEye.Click += (s, e) =>
            {
                PixEye eye = new PixEye();
                eye.BeginPick(window, true);
                picked.Image = eye.Snapshot;
                label.Text = string.Format("PixEye: {0}", new Rectangle(eye.Location, eye.Size));
            };
            pickBox.Click += (s, e) =>
            {
                Studio.Foundation.ImageBox.PickBox box = new Studio.Foundation.ImageBox.PickBox();
                box.ShowDialog();
                picked.Image = box.Selection;
                label.Text = string.Format("PickBox: {0}", box.Rect);
            };
            // picked goes first because docking lays controls out from the end of the collection:
            // pickBox takes the bottom edge, pixEye sits above it, the label takes the top, and
            // the Fill picture box gets what is left.
            window.Controls.AddRange(new Control[] { picked, label, pixEye, pickBox });
            return window;
        }
    }
}
