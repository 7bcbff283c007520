using System;

namespace FenteNor.Cafe.Windows {
	/// <summary>
	/// SHGSI_* flags for SHGetStockIconInfo.
	/// </summary>
	[Flags]
	public enum StockIconInfoFlag : uint {
		// The shell has no shield flag; the shield comes from StockIconIdentifier.Shield, so this
		// adds no bit.
		SHGSI_SHIELD=0,
		SHGSI_SMALLICON=0x1,
		SHGSI_ICON=0x100
	}
}
