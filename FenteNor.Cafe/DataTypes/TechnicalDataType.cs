/*
 * Technical forms of a value: as the .NET type itself, or as text in XML.
 */
namespace FenteNor.Cafe.DataTypes
{
  public enum TechnicalDataType
  {
    System,
    DotNetXml
  }
}
