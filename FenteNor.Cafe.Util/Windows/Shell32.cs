using System.Runtime.InteropServices;

namespace FenteNor.Cafe.Windows {
	public static class Shell32 {
		// Returns an HRESULT; Vista and later only.
		[DllImport("shell32.dll", CharSet=CharSet.Unicode, ExactSpelling=true)]
		public static extern int SHGetStockIconInfo(StockIconIdentifier siid, StockIconInfoFlag uFlags, ref StockIconInfo psii);
	}
}
