using System.Drawing;
using System.Windows.Forms;

namespace Studio.Windows.ImageBox
{
    partial class PickBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelInfo = new System.Windows.Forms.Panel();
            this.pictureBoxMagnify = new System.Windows.Forms.PictureBox();
            this.pictureBoxSample = new System.Windows.Forms.PictureBox();
            this.comboBoxProcessing = new System.Windows.Forms.ComboBox();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.textBoxTop = new System.Windows.Forms.TextBox();
            this.textBoxLeft = new System.Windows.Forms.TextBox();
            this.linkLabelCancel = new System.Windows.Forms.LinkLabel();
            this.linkSave = new System.Windows.Forms.LinkLabel();
            this.linkLabelRect = new System.Windows.Forms.LinkLabel();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.labelMouse = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.labelRectangle = new System.Windows.Forms.Label();
            this.pictureBoxSelection = new System.Windows.Forms.PictureBox();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMagnify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.LightGray;
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.pictureBoxMagnify);
            this.panelInfo.Controls.Add(this.pictureBoxSample);
            this.panelInfo.Controls.Add(this.comboBoxProcessing);
            this.panelInfo.Controls.Add(this.textBoxHeight);
            this.panelInfo.Controls.Add(this.textBoxWidth);
            this.panelInfo.Controls.Add(this.textBoxTop);
            this.panelInfo.Controls.Add(this.textBoxLeft);
            this.panelInfo.Controls.Add(this.linkLabelCancel);
            this.panelInfo.Controls.Add(this.linkSave);
            this.panelInfo.Controls.Add(this.linkLabelRect);
            this.panelInfo.Controls.Add(this.linkLabelRefresh);
            this.panelInfo.Controls.Add(this.labelMouse);
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Controls.Add(this.labelColor);
            this.panelInfo.Controls.Add(this.labelRectangle);
            this.panelInfo.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.panelInfo.Location = new System.Drawing.Point(30, 30);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(261, 155);
            this.panelInfo.TabIndex = 0;
            this.panelInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelInfo_MouseDown);
            this.panelInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelInfo_MouseMove);
            this.panelInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelInfo_MouseUp);
            // 
            // pictureBoxMagnify
            // 
            this.pictureBoxMagnify.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMagnify.Location = new System.Drawing.Point(181, 40);
            this.pictureBoxMagnify.Name = "pictureBoxMagnify";
            this.pictureBoxMagnify.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxMagnify.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMagnify.TabIndex = 9;
            this.pictureBoxMagnify.TabStop = false;
            this.pictureBoxMagnify.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMagnify_Paint);
            // 
            // pictureBoxSample
            // 
            this.pictureBoxSample.BackColor = System.Drawing.Color.Black;
            this.pictureBoxSample.Location = new System.Drawing.Point(138, 40);
            this.pictureBoxSample.Name = "pictureBoxSample";
            this.pictureBoxSample.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxSample.TabIndex = 9;
            this.pictureBoxSample.TabStop = false;
            // 
            // comboBoxProcessing
            // 
            this.comboBoxProcessing.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxProcessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProcessing.FormattingEnabled = true;
            this.comboBoxProcessing.Items.AddRange(new object[] {
            "None",
            "Gray",
            "Binary"});
            this.comboBoxProcessing.Location = new System.Drawing.Point(91, 83);
            this.comboBoxProcessing.Name = "comboBoxProcessing";
            this.comboBoxProcessing.Size = new System.Drawing.Size(79, 21);
            this.comboBoxProcessing.TabIndex = 8;
            this.comboBoxProcessing.SelectedIndexChanged += new System.EventHandler(this.comboBoxProcessing_SelectedIndexChanged);
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Location = new System.Drawing.Point(181, 110);
            this.textBoxHeight.MaxLength = 5;
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(45, 20);
            this.textBoxHeight.TabIndex = 3;
            this.textBoxHeight.Text = "20";
            this.textBoxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRect_KeyDown);
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Location = new System.Drawing.Point(130, 110);
            this.textBoxWidth.MaxLength = 5;
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(45, 20);
            this.textBoxWidth.TabIndex = 2;
            this.textBoxWidth.Text = "20";
            this.textBoxWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRect_KeyDown);
            // 
            // textBoxTop
            // 
            this.textBoxTop.Location = new System.Drawing.Point(78, 110);
            this.textBoxTop.MaxLength = 5;
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.Size = new System.Drawing.Size(45, 20);
            this.textBoxTop.TabIndex = 1;
            this.textBoxTop.Text = "0";
            this.textBoxTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRect_KeyDown);
            // 
            // textBoxLeft
            // 
            this.textBoxLeft.Location = new System.Drawing.Point(26, 110);
            this.textBoxLeft.MaxLength = 5;
            this.textBoxLeft.Name = "textBoxLeft";
            this.textBoxLeft.Size = new System.Drawing.Size(45, 20);
            this.textBoxLeft.TabIndex = 0;
            this.textBoxLeft.Text = "0";
            this.textBoxLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRect_KeyDown);
            // 
            // linkLabelCancel
            // 
            this.linkLabelCancel.AutoSize = true;
            this.linkLabelCancel.Location = new System.Drawing.Point(186, 135);
            this.linkLabelCancel.Name = "linkLabelCancel";
            this.linkLabelCancel.Size = new System.Drawing.Size(40, 13);
            this.linkLabelCancel.TabIndex = 7;
            this.linkLabelCancel.TabStop = true;
            this.linkLabelCancel.Text = "Cancel";
            this.linkLabelCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCancel_LinkClicked);
            // 
            // linkSave
            // 
            this.linkSave.AutoSize = true;
            this.linkSave.Location = new System.Drawing.Point(135, 135);
            this.linkSave.Name = "linkSave";
            this.linkSave.Size = new System.Drawing.Size(32, 13);
            this.linkSave.TabIndex = 6;
            this.linkSave.TabStop = true;
            this.linkSave.Text = "Save";
            this.linkSave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSave_LinkClicked);
            // 
            // linkLabelRect
            // 
            this.linkLabelRect.AutoSize = true;
            this.linkLabelRect.Location = new System.Drawing.Point(27, 135);
            this.linkLabelRect.Name = "linkLabelRect";
            this.linkLabelRect.Size = new System.Drawing.Size(30, 13);
            this.linkLabelRect.TabIndex = 4;
            this.linkLabelRect.TabStop = true;
            this.linkLabelRect.Text = "Rect";
            this.linkLabelRect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRect_LinkClicked);
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.AutoSize = true;
            this.linkLabelRefresh.Location = new System.Drawing.Point(76, 135);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(44, 13);
            this.linkLabelRefresh.TabIndex = 5;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Refresh";
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // labelMouse
            // 
            this.labelMouse.AutoSize = true;
            this.labelMouse.ForeColor = System.Drawing.Color.Blue;
            this.labelMouse.Location = new System.Drawing.Point(23, 43);
            this.labelMouse.Name = "labelMouse";
            this.labelMouse.Size = new System.Drawing.Size(69, 13);
            this.labelMouse.TabIndex = 0;
            this.labelMouse.Text = "Mouse (0, 0) ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(23, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Processing:";
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.ForeColor = System.Drawing.Color.Blue;
            this.labelColor.Location = new System.Drawing.Point(23, 64);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(70, 13);
            this.labelColor.TabIndex = 0;
            this.labelColor.Text = "Color (0, 0, 0)";
            // 
            // labelRectangle
            // 
            this.labelRectangle.AutoSize = true;
            this.labelRectangle.ForeColor = System.Drawing.Color.Blue;
            this.labelRectangle.Location = new System.Drawing.Point(23, 21);
            this.labelRectangle.Name = "labelRectangle";
            this.labelRectangle.Size = new System.Drawing.Size(116, 13);
            this.labelRectangle.TabIndex = 0;
            this.labelRectangle.Text = "Rectangle (0, 0) - (0, 0)";
            // 
            // pictureBoxSelection
            // 
            this.pictureBoxSelection.BackColor = System.Drawing.Color.Red;
            this.pictureBoxSelection.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pictureBoxSelection.Location = new System.Drawing.Point(297, 30);
            this.pictureBoxSelection.Name = "pictureBoxSelection";
            this.pictureBoxSelection.Size = new System.Drawing.Size(20, 155);
            this.pictureBoxSelection.TabIndex = 1;
            this.pictureBoxSelection.TabStop = false;
            this.pictureBoxSelection.Visible = false;
            this.pictureBoxSelection.DoubleClick += new System.EventHandler(this.pictureBoxSelection_DoubleClick);
            this.pictureBoxSelection.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSelection_Paint);
            this.pictureBoxSelection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseDown);
            this.pictureBoxSelection.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseMove);
            this.pictureBoxSelection.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseUp);
            // 
            // PickBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 220);
            this.Controls.Add(this.pictureBoxSelection);
            this.Controls.Add(this.panelInfo);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PickBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PickBox";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PickBox_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PickBox_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseMove);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PickBox_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PickBox_MouseDown);
            this.Load += new System.EventHandler(this.PickBox_Load);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMagnify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panelInfo;
        private Label labelRectangle;
        private Label labelColor;
        private LinkLabel linkLabelCancel;
        private LinkLabel linkSave;
        private LinkLabel linkLabelRefresh;
        private Label labelMouse;
        private TextBox textBoxHeight;
        private TextBox textBoxWidth;
        private TextBox textBoxTop;
        private TextBox textBoxLeft;
        private LinkLabel linkLabelRect;
        private ComboBox comboBoxProcessing;
        private PictureBox pictureBoxSample;
        private Label label1;
        private PictureBox pictureBoxSelection;
        private PictureBox pictureBoxMagnify;
    }
}
