/*
 * Declares user32's DestroyIcon, which frees an icon handle such as StockIconInfo.hIcon.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteNor.Cafe.Windows {
	public static class User32 {
		[DllImport("user32.dll", SetLastError=true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool DestroyIcon(IntPtr hIcon);
	}
}
