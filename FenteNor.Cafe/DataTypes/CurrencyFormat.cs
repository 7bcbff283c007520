/*
 * Flags for currency display. For example, OptionCurrencySymbolAfterOfValue is 0x01|0x04 = 0x05:
 * the symbol is shown with a space, and the front bit is not set.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
  [Flags]
  public enum CurrencyFormat
  {
    Unspecified = 0,

    ShowCurrencySymbol = 0x01,
    ShowCurrencySymbolInFrontOfValue = 0x02,
    InsertSpace = 0x04,

    OptionCurrencySymbolInFrontOfValue = ShowCurrencySymbol | ShowCurrencySymbolInFrontOfValue,
    OptionCurrencySymbolAfterOfValue = ShowCurrencySymbol | InsertSpace
  }
}
