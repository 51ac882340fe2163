/*
 * Shows a borderless, round-cornered progress window that worker threads drive through public
 * methods; each method marshals its change to the UI thread with Invoke. Two ManualResetEvents
 * coordinate the threads: loadedEvent is set in OnLoad so callers can wait until the form exists,
 * and closedEvent is set when closing starts so workers can poll IsCancelled. The control box is
 * hidden on load until BeginProgress or ShowOkButton restores it. Every update method swallows its
 * errors, so most calls on a form that is not ready or already closing have no effect.
 */
using App;
using App.Records;
using MRG.Controls.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Ui
{
    public class ProgressForm : Form, IChannelControl
    {
        /// <summary>
        /// Sent from Form_MouseDown so that a drag anywhere on the form moves it as if its caption
        /// were dragged, since the form has no title bar.
        /// </summary>
        public const int WmNclButtonDown = 161;
        public const int HtCaption = 2;

        private string currentTitle;
        /// <summary>
        /// Set once in OnLoad and never reset. BeginProgress waits on it without limit; the other
        /// setters wait only 10 ms and call Invoke regardless.
        /// </summary>
        private ManualResetEvent loadedEvent;
        private ManualResetEvent closedEvent;
        /// <summary>
        /// True until closing starts; Cancel checks it so Close is not invoked again on a closing
        /// form.
        /// </summary>
        private bool isProcessRunning;

        private IContainer components;
        private Button buttonCancel;
        private ProgressBar progressBar1;
        private Button buttonClose;
        private Label label1;
        private Label label3;
        private Panel panelHeader;
        private LoadingCircle loadingCircle;

        public delegate void SetStatusDelegate(string status);
        public delegate void IncrementDelegate(int value);
        public delegate void SetValueDelegate(int value);
        public delegate void SetRangeDelegate(int minimum, int maximum);

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int left,
            int top,
            int right,
            int bottom,
            int ellipseWidth,
            int ellipseHeight
        );
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr objectHandle);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        public ProgressForm() : base()
        {
            currentTitle = StringTable.GetText2();
            loadedEvent = new ManualResetEvent(false);
            closedEvent = new ManualResetEvent(false);
            isProcessRunning = true;
            InitializeComponent();
            // Clips the window to a rectangle with 3-pixel rounded corners at the designer size;
            // the GDI region handle is deleted once the Region has been made from it.
            IntPtr regionHandle = CreateRoundRectRgn(0, 0, Width, Height, 3, 3);
            Region = System.Drawing.Region.FromHrgn(regionHandle);
            DeleteObject(regionHandle);
        }

        /// <summary>
        /// Blocks the calling thread until the form has loaded, then, on the UI thread, restores
        /// the control box and sets the range with the value at minimum.
        /// </summary>
        public void BeginProgress(int minimum, int maximum)
        {
            try
            {
                loadedEvent.WaitOne();
                Invoke(new SetRangeDelegate(BeginProgressCore), minimum, maximum);
            }
            catch
            {

            }
        }

        public void ShowOkButton()
        {
            try
            {
                loadedEvent.WaitOne(10, true);
                Invoke(new MethodInvoker(EnableControls));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Resets the range like BeginProgress but leaves the control box alone.
        /// </summary>
        public void Update(int minimum, int maximum)
        {
            try
            {
                loadedEvent.WaitOne(10, true);
                Invoke(new SetRangeDelegate(SetRangeCore), minimum, maximum);
            }
            catch
            {
            }
        }

        public void SetMessage(string message)
        {
            try
            {
                loadedEvent.WaitOne(10, true);
                Invoke(new SetStatusDelegate(SetMessageCore), message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the other setters this does not wait for loadedEvent; before the window handle
        /// exists Invoke throws and the increment is lost.
        /// </summary>
        public void Update(int value)
        {
            try
            {
                Invoke(new IncrementDelegate(IncrementCore), value);
            }
            catch
            {
            }
        }

        public void SetProgressValue(int value)
        {
            try
            {
                loadedEvent.WaitOne(10, true);
                Invoke(new SetValueDelegate(SetValueCore), value);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows the form title in the header label as well as the message; Refresh repaints both
        /// at once rather than on the next message-loop pass.
        /// </summary>
        private void SetMessageCore(string message)
        {
            try
            {
                label1.Text = this.Text;
                label1.Refresh();
                label3.Text = message;
                label3.Refresh();
            }
            catch
            {

            }
        }

        /// <summary>
        /// ProgressBar.Increment clamps to the range: for example, adding 30 at 90 of 100 stops at
        /// 100.
        /// </summary>
        private void IncrementCore(int value)
        {
            try
            {
                progressBar1.Increment(value);
                RefreshProgress();
            }
            catch
            {

            }
        }

        /// <summary>
        /// A value outside Minimum..Maximum throws and is swallowed, leaving the bar unchanged.
        /// </summary>
        private void SetValueCore(int value)
        {
            try
            {
                progressBar1.Value = value;
                RefreshProgress();
            }
            catch
            {

            }
        }

        private void BeginProgressCore(int minimum, int maximum)
        {
            try
            {
                EnableControls();
                SetRangeCore(minimum, maximum);
            }
            catch
            {

            }
        }

        private void EnableControls()
        {
            try
            {
                buttonCancel.Enabled = true;
                ControlBox = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Value is reset to minimum after the new bounds are set, so (0, 50) shows an empty bar
        /// whatever was shown before; currentTitle records the form text at that moment.
        /// </summary>
        private void SetRangeCore(int minimum, int maximum)
        {
            try
            {
                progressBar1.Minimum = minimum;
                progressBar1.Maximum = maximum;
                progressBar1.Value = minimum;
                currentTitle = this.Text;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns at once: true from the moment closing started, because the manual-reset event is
        /// never reset.
        /// </summary>
        public bool IsCancelled() => closedEvent.WaitOne(0, false);

        /// <summary>
        /// Does nothing once closing has begun. Otherwise it closes on the UI thread, which runs
        /// OnClosing and so sets closedEvent for workers polling IsCancelled.
        /// </summary>
        public void Cancel()
        {
            if (isProcessRunning)
            {
                Invoke(new MethodInvoker(CloseForm));
            }
        }

        private void CloseForm() => Close();

        private void buttonCancel_Click(object sender, EventArgs e) => Cancel();

        private void RefreshProgress()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control box is hidden before loadedEvent is released, so an EnableControls queued by
        /// a waiting BeginProgress runs afterwards and is not overwritten.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ControlBox = false;
            loadedEvent.Set();
        }

        private void SignalClosed() => closedEvent.Set();

        /// <summary>
        /// closedEvent is signalled before the base Closing event is raised, so it stays set even
        /// if a subscriber cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            isProcessRunning = false;
            SignalClosed();
            base.OnClosing(e);
        }

        private void ProgressForm_Load(object sender, EventArgs e)
        {
        }

        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void buttonClose_Click(object Sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Releasing mouse capture and sending the caption hit lets Windows run its own window-move
        /// loop.
        /// </summary>
        private void Form_MouseDown(object Sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(Handle, WmNclButtonDown, HtCaption, 0);
        }

        private void loadingCircle_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lays out a header panel with a title label and a close button, a status label beside a
        /// loading animation, a 5-pixel progress bar and a Cancel button; control names and texts
        /// come from StringTable.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
            buttonCancel = new Button();
            progressBar1 = new ProgressBar();
            buttonClose = new Button();
            label1 = new Label();
            label3 = new Label();
            panelHeader = new Panel();
            loadingCircle = new LoadingCircle();
            panelHeader.SuspendLayout();
            SuspendLayout();
            // buttonCancel
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.BackColor = Color.MediumVioletRed;
            buttonCancel.FlatAppearance.BorderSize = 0;
            buttonCancel.FlatStyle = FlatStyle.Flat;
            buttonCancel.ForeColor = Color.White;
            buttonCancel.Location = new Point(620, 95);
            buttonCancel.Margin = new Padding(4, 6, 4, 6);
            buttonCancel.Name = StringTable.GetText1727();
            buttonCancel.Size = new Size(78, 29);
            buttonCancel.TabIndex = 22;
            buttonCancel.Text = StringTable.GetText53();
            buttonCancel.UseVisualStyleBackColor = false;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // progressBar1
            progressBar1.BackColor = SystemColors.MenuHighlight;
            progressBar1.ForeColor = SystemColors.ControlText;
            progressBar1.Location = new Point(15, 84);
            progressBar1.Name = StringTable.GetText1728();
            progressBar1.Size = new Size(683, 5);
            progressBar1.TabIndex = 21;
            // buttonClose
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.FlatStyle = FlatStyle.Flat;
            buttonClose.Font = new Font(StringTable.GetText0(), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            buttonClose.ForeColor = Color.Black;
            buttonClose.Location = new Point(663, 0);
            buttonClose.Margin = new Padding(4);
            buttonClose.Name = StringTable.GetText40();
            buttonClose.Size = new Size(48, 35);
            buttonClose.TabIndex = 23;
            buttonClose.Text = StringTable.GetText183();
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // label1
            label1.AutoSize = true;
            label1.Font = new Font(StringTable.GetText8(), 15.25f, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(12, 10);
            label1.Name = StringTable.GetText19();
            label1.Size = new Size(373, 19);
            label1.TabIndex = 25;
            label1.Text = StringTable.GetText1729();
            // label3
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Font = new Font(StringTable.GetText0(), 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            label3.ForeColor = Color.Black;
            label3.Location = new Point(68, 51);
            label3.Name = StringTable.GetText1730();
            label3.Size = new Size(234, 18);
            label3.TabIndex = 24;
            label3.Text = StringTable.GetText1731();
            // panelHeader
            panelHeader.BackColor = SystemColors.Highlight;
            panelHeader.Controls.Add(label1);
            panelHeader.Controls.Add(buttonClose);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = StringTable.GetText118();
            panelHeader.Size = new Size(711, 39);
            panelHeader.TabIndex = 27;
            // loadingCircle
            loadingCircle.Active = true;
            loadingCircle.BackColor = Color.Transparent;
            loadingCircle.Color = Color.Black;
            loadingCircle.ForeColor = SystemColors.HotTrack;
            loadingCircle.InnerCircleRadius = 8;
            loadingCircle.Location = new Point(16, 45);
            loadingCircle.Name = StringTable.GetText245();
            loadingCircle.NumberSpoke = 10;
            loadingCircle.OuterCircleRadius = 10;
            loadingCircle.RotationSpeed = 80;
            loadingCircle.Size = new Size(46, 33);
            loadingCircle.SpokeThickness = 4;
            loadingCircle.TabIndex = 28;
            loadingCircle.Text = StringTable.GetText245();
            loadingCircle.Click += new EventHandler(loadingCircle_Click);
            // ProgressForm
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(223, 241, 254);
            ClientSize = new Size(711, 129);
            Controls.Add(buttonCancel);
            Controls.Add(loadingCircle);
            Controls.Add(panelHeader);
            Controls.Add(progressBar1);
            Controls.Add(label3);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject(StringTable.GetText23());
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.GetText1732();
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.GetText1733();
            FormClosing += new FormClosingEventHandler(ProgressForm_FormClosing);
            Load += new EventHandler(ProgressForm_Load);
            MouseDown += new MouseEventHandler(Form_MouseDown);
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
