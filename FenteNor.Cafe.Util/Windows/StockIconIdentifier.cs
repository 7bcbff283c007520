namespace FenteNor.Cafe.Windows {
	/// <summary>
	/// SHSTOCKICONID values.
	/// </summary>
	public enum StockIconIdentifier : uint {
		Shield=77
	}
}
