using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange.WebService;
using Microsoft.Exchange.WebServices.Data;

namespace App.Records
{
	/// <summary>
	/// MailboxExportForm's target-mailbox picker: lists the target mailbox addresses (FolderNames) for one
	/// source mailbox (MailboxAddress). OK takes the chosen address as SelectedFolder, confirms and closes;
	/// Cancel closes without a change.
	/// </summary>
	public class FolderPickerForm : Form
	{
		private readonly Label sourceLabel = new Label();

		private readonly ListBox addressList = new ListBox();

		private readonly Button okButton = new Button();

		private readonly Button cancelButton = new Button();

		public FolderPickerForm()
		{
			this.Text = "Target mailbox";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(360, 250);
			this.sourceLabel.SetBounds(12, 12, 336, 20);
			this.addressList.SetBounds(12, 36, 336, 168);
			this.okButton.SetBounds(192, 214, 75, 26);
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.cancelButton.SetBounds(273, 214, 75, 26);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.AddRange(new Control[] { this.sourceLabel, this.addressList, this.okButton, this.cancelButton });
		}

		/// <summary>
		/// The source mailbox whose target is chosen.
		/// </summary>
		public string MailboxAddress { get; set; }

		/// <summary>
		/// The target mailbox address: the current one going in, the chosen one after OK.
		/// </summary>
		public string SelectedFolder { get; set; }

		/// <summary>
		/// The target mailbox addresses to choose from.
		/// </summary>
		public List<string> FolderNames { get; set; }

		public ExchangeService ExchangeService { get; set; }

		public IEWSClient EwsClient { get; set; }

		public bool IsConfirmed { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.sourceLabel.Text = "Target mailbox for " + this.MailboxAddress + ":";
			if (this.FolderNames != null)
			{
				this.addressList.Items.AddRange(this.FolderNames.ToArray());
			}
			this.addressList.SelectedItem = this.SelectedFolder;
			if (this.addressList.SelectedIndex < 0 && this.addressList.Items.Count > 0)
			{
				this.addressList.SelectedIndex = 0;
			}
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			if (this.addressList.SelectedItem == null)
			{
				return;
			}
			this.SelectedFolder = (string)this.addressList.SelectedItem;
			this.IsConfirmed = true;
			this.Close();
		}
	}
}
