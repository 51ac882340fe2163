using MimeKit.Utils;

namespace App.Records
{
	public static class IdFactory
	{
		/// <summary>
		/// A new unique Message-ID (without angle brackets).
		/// </summary>
		public static string NewId()
		{
			return MimeUtils.GenerateMessageId();
		}
	}
}
