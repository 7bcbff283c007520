using System;
using System.Runtime.InteropServices;

namespace FenteNor.Cafe.Windows {
	/// <summary>
	/// SHSTOCKICONINFO; cbSize must be set to the marshalled size before use.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct StockIconInfo {
		public uint cbSize;
		public IntPtr hIcon;
		public int iSysImageIndex;
		public int iIcon;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		public string szPath;
	}
}
