using System.Net;
using System.Security.Authentication;

namespace App.Records {
	/// <summary>
	/// Constants for <see cref="SecurityProtocolType"/>.
	/// </summary>
	public static class SecurityProtocols {
		/// <summary>
		/// The TLS 1.2 protocol.
		/// </summary>
		public const SecurityProtocolType Tls12Protocol = SecurityProtocolType.Tls12;
		/// <summary>
		/// The TLS 1.1 protocol.
		/// </summary>
		public const SecurityProtocolType Tls11Protocol = SecurityProtocolType.Tls11;
		/// <summary>
		/// The system default Secure Sockets Layer (SSL) or Transport Layer Security (TLS) protocol.
		/// </summary>
		public const SecurityProtocolType SystemDefaultProtocol = SecurityProtocolType.SystemDefault;
	}

	/// <summary>
	/// Constants for <see cref="SslProtocols"/>.
	/// </summary>
	public static class SslProtocolVersions {
		/// <summary>
		/// The TLS 1.2 protocol.
		/// </summary>
		public const SslProtocols Tls12Version = SslProtocols.Tls12;
		/// <summary>
		/// The TLS 1.1 protocol.
		/// </summary>
		public const SslProtocols Tls11Version = SslProtocols.Tls11;
	}
}
