/*
 * Date display choices; because Unspecified is -1, an uninitialized value (0) means SystemShort
 * rather than unset.
 */
namespace FenteNor.Cafe.DataTypes
{
  public enum DateFormat
  {
    Unspecified = -1,

    // use windows system format
    SystemShort = 0,
    SystemLong = 1,

    // use customized format
    ShortDayMonth = 2,
    ShortMonthDay = 3,
    ShortYearMonthDay = 4,
    Sortable = 5,

    // year, month and day in full, as logs write them
    Full = 6,

    // the date as the system writes it
    Date = SystemShort
  }
}
