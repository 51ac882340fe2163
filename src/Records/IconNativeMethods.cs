/*
 * Declares User32 DestroyIcon, which IconLoader calls to free each shell icon handle.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Records
{
	public class IconNativeMethods
	{
		[DllImport("User32.dll", EntryPoint="DestroyIcon")]
		public static extern int DestroyIcon(IntPtr iconHandle);
	}
}
