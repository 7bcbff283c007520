/*
 * Fixed GUID-string ids with matching names for core properties: Id, ItemListMap, IsSelected and
 * IsLastItem. The last two share names with IListModelItem's members. Each Id constant pairs with
 * the Name constant that has the same suffix.
 */
namespace FenteNor.Cafe.Model.Constants
{
  public static class CafeModelConstants
  {
    #region Constants

    public const string IdId = "C9E7033A-C611-4213-B6E0-3E1B7329C92B";
    public const string IdItemListMap = "7F28E8C6-611B-4626-A524-D9A091AE348E";
    public const string IdIsSelected = "F79B47DD-9264-4FA8-A2FB-49D66A78477F";
    public const string IdIsLastItem = "76F1AC12-E7C7-407E-9AA0-497FA42C45ED";

    public const string NameId = "Id";
    public const string NameItemListMap = "ItemListMap";
    public const string NameIsSelected = "IsSelected";
    public const string NameIsLastItem = "IsLastItem";

    #endregion Constants
  }
}
