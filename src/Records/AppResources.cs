using System.Drawing;
using System.Windows.Forms;

namespace App.Records
{
	/// <summary>
	/// The splash form that SplashScreen creates on its own thread: a borderless window with one
	/// status line, which each Write replaces.
	/// </summary>
	public class AppResources : Form, ILogSink
	{
		private readonly Label statusLabel;

		public AppResources()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Size = new Size(420, 160);
			this.BackColor = Color.White;
			this.statusLabel = new Label();
			this.statusLabel.Dock = DockStyle.Bottom;
			this.statusLabel.Height = 30;
			this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.Controls.Add(this.statusLabel);
		}

		public void Write(string p0)
		{
			this.statusLabel.Text = p0;
		}
	}
}
