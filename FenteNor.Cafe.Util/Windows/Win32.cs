using System;
using System.Drawing;

namespace FenteNor.Cafe.Windows {
	public static class Win32 {
		/// <summary>
		/// Horizontal DPI of the primary screen.
		/// </summary>
		public static int Dpi {
			get {
				using(Graphics graphics=Graphics.FromHwnd(IntPtr.Zero)) {
					return (int) graphics.DpiX;
				}
			}
		}
	}
}
