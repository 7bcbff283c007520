/*
 * Builds a WPF BitmapSource of the Windows shield icon, from the shell's stock icon on OS major
 * version 6 or later, or from the System.Drawing shield otherwise.
 */
using System;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows;
using FenteNor.Cafe.Windows;
using System.Runtime.InteropServices;

namespace FenteNor.Cafe.Util {
	public class StockIcon {
		public static BitmapSource GetShieldImageSource(bool small=true) {
			BitmapSource imageSource=null;
			if(6 <=Environment.OSVersion.Version.Major) {
				StockIconInfo info=new StockIconInfo();
				// cbSize must be set before the call so the shell accepts the structure.
				info.cbSize=(uint) Marshal.SizeOf(typeof(StockIconInfo));
				// A failing HRESULT throws here rather than returning null.
				Marshal.ThrowExceptionForHR(Shell32.SHGetStockIconInfo(StockIconIdentifier.Shield,
					StockIconInfoFlag.SHGSI_ICON | StockIconInfoFlag.SHGSI_SHIELD | (small ? StockIconInfoFlag.SHGSI_SMALLICON : 0), ref info));
				imageSource=Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
				// The caller owns the returned icon handle, so it is released after conversion.
				User32.DestroyIcon(info.hIcon);
			}else {
				imageSource=Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Shield.Handle,
					Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
			}
			return imageSource;
		}
	}
}
