/*
 * Fetches file and folder icons from the Windows shell through SHGetFileInfo. Each call copies the
 * native icon into a managed Icon and then destroys the native handle, so callers own only the
 * copy.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace App.Records
{
	public class IconLoader
	{
		/// <summary>
		/// 272 is IconFlag plus UseFileAttributesFlag, so the shell picks the icon from the
		/// extension and attribute rather than opening the file.
		/// </summary>
		public static Icon GetFileIcon(string path, IconLoader.IconSize size, bool linkOverlay)
		{
			ShellNativeMethods.ShellFileInfo fileInfo = new ShellNativeMethods.ShellFileInfo();
			uint flags = 272;
			if (linkOverlay)
			{
				flags += ShellNativeMethods.LinkOverlayFlag;
			}
			if (size == IconLoader.IconSize.Small)
			{
				// Adds SmallIconFlag (1). For example, a small icon with a link overlay gives 272
				// + 32768 + 1 = 33041.
				flags++;
			}
			ShellNativeMethods.SHGetFileInfo(path, ShellNativeMethods.FileAttributeNormal, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), flags);
			// The clone is taken before DestroyIcon because Icon.FromHandle does not own the
			// handle, and the handle is invalid once destroyed.
			Icon icon = (Icon)Icon.FromHandle(fileInfo.IconHandle).Clone();
			IconNativeMethods.DestroyIcon(fileInfo.IconHandle);
			return icon;
		}

		public static Icon GetFolderIcon(IconLoader.IconSize size, IconLoader.IconKind kind)
		{
			uint flags = 272;
			if (kind == IconLoader.IconKind.Plain)
			{
				flags += ShellNativeMethods.OpenIconFlag;
			}
			if (size == IconLoader.IconSize.Small)
			{
				flags++;
			}
			ShellNativeMethods.ShellFileInfo fileInfo = new ShellNativeMethods.ShellFileInfo();
			// A null path with the directory attribute asks the shell for the generic folder icon
			// rather than the icon of a real folder.
			ShellNativeMethods.SHGetFileInfo(null, ShellNativeMethods.FileAttributeDirectory, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), flags);
			Icon icon = (Icon)Icon.FromHandle(fileInfo.IconHandle).Clone();
			IconNativeMethods.DestroyIcon(fileInfo.IconHandle);
			return icon;
		}

		public enum IconSize
		{
			Small,
			Large
		}

		public enum IconKind
		{
			Plain,
			Linked
		}
	}
}
