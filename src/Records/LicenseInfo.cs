namespace App.Records
{
	/// <summary>
	/// The fields of a licence answer.
	/// </summary>
	public class LicenseInfo
	{
		public string CustomerName { get; set; }
		public string StatusMessage { get; set; }
		public string ExpiryDate { get; set; }
		public string Email { get; set; }
		public string LicenseKey { get; set; }
		public string ProductName { get; set; }
		public string ComputerList { get; set; }
		public string Checksum { get; set; }
		public string Status { get; set; }
		public string EncryptedLicense { get; set; }
	}

	/// <summary>
	/// What the forms are handed for their message boxes: the product title, called under three names.
	/// </summary>
	public class ActivationState
	{
		public string ProductTitle { get; set; }

		public string GetProductTitle()
		{
			return ProductTitle;
		}

		public string GetCaption()
		{
			return GetProductTitle();
		}

		public string apn()
		{
			return GetProductTitle();
		}
	}
}
