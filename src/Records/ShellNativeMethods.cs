/*
 * Gathers the shell constants, marshalling structs and the SHGetFileInfo import that IconLoader
 * uses. IconLoader adds flag constants together into one uint, so only distinct bit values combine
 * without colliding.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Records
{
	/// <summary>
	/// Several constants share a value (256, 4096, 8192, 16384, 32768). They are aliases, not
	/// separate bits, so adding two of them together gives a different flag. 80 is
	/// UseFileAttributesFlag plus OverlayIndexFlag.
	/// </summary>
	public class ShellNativeMethods
	{
		public const int IconFlag = 256;

		public const uint SmallIconFlag = 1;

		public const uint OpenIconFlag = 2;

		public const uint ShellIconSizeFlag = 4;

		public const uint PidlFlag = 8;

		public const uint UseFileAttributesFlag = 16;

		public const uint AddOverlaysFlag = 32;

		public const uint OverlayIndexFlag = 64;

		public const uint UseFileAttributesOverlayFlags = 80;

		public const uint FileAttributeNormal = 128;

		public const uint IconLocationFlag = 4096;

		public const uint ExeTypeFlag = 8192;

		public const uint SysIconIndexFlag = 16384;

		public const uint LinkOverlayFlag = 32768;

		public const uint IconAliasFlag = 256;

		public const uint DisplayNameFlag = 512;

		public const uint TypeNameFlag = 1024;

		public const uint AttributesFlag = 2048;

		public const uint IconLocationAliasFlag = 4096;

		public const uint ExeTypeAliasFlag = 8192;

		public const uint SysIconIndexAliasFlag = 16384;

		public const uint LinkOverlayAliasFlag = 32768;

		public const uint SelectedFlag = 65536;

		public const uint AttributesSpecifiedFlag = 131072;

		public const uint NoFlags = 0;

		public const uint SmallIconAliasFlag = 1;

		public const uint OpenIconAliasFlag = 2;

		public const uint ShellIconSizeAliasFlag = 4;

		public const uint PidlAliasFlag = 8;

		public const uint UseFileAttributesAliasFlag = 16;

		public const uint AddOverlaysAliasFlag = 32;

		public const uint OverlayIndexAliasFlag = 64;

		/// <summary>
		/// The file attributes go in the fileAttributes argument, a bit space separate from flags,
		/// so Directory equalling UseFileAttributesFlag (16) causes no clash.
		/// </summary>
		public const uint FileAttributeDirectory = 16;

		public const uint FileAttributeNormalAlias = 128;

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
		public struct ResourceEntry
		{
			public ShellNativeMethods.ResourceHeader header;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
		public struct ProcessStartInfo
		{
			public IntPtr ProcessHandle;

			public IntPtr ThreadHandle;

			public IntPtr ProcessId;

			/// <summary>
			/// LPTStr under the Ansi charset marshals CommandLine as a pointer to a single-byte
			/// string.
			/// </summary>
			[MarshalAs(UnmanagedType.LPTStr)]
			public string CommandLine;

			public uint ThreadId;

			public IntPtr Reserved;

			public int StartFlags;

			public IntPtr Environment;
		}

		/// <summary>
		/// SHGetFileInfo fills this struct. IconLoader passes Marshal.SizeOf of it as fileInfoSize
		/// and reads only IconHandle.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
		public struct ShellFileInfo
		{
			public const int TypeNameLength = 80;

			public IntPtr IconHandle;

			public int IconIndex;

			public uint Attributes;

			/// <summary>
			/// ByValTStr with the Ansi charset lays the string out inline as a fixed 256-byte char
			/// array rather than as a pointer.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
			public string DisplayName;

			/// <summary>
			/// TypeNameLength (80) sizes this inline buffer the same way.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=TypeNameLength)]
			public string TypeName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
		public struct ResourceHeader
		{
			public ushort size;

			/// <summary>
			/// LPArray passes data as a pointer to the bytes rather than storing them inline.
			/// </summary>
			[MarshalAs(UnmanagedType.LPArray)]
			public byte[] data;
		}

		/// <summary>
		/// With the default Ansi charset and ExactSpelling false, the runtime binds this to the
		/// ANSI export SHGetFileInfoA.
		/// </summary>
		[DllImport("Shell32.dll", EntryPoint="SHGetFileInfo")]
		public static extern IntPtr SHGetFileInfo(string path, uint fileAttributes, ref ShellNativeMethods.ShellFileInfo fileInfo, uint fileInfoSize, uint flags);
	}
}
