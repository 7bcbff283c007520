/*
 * Declares an empty internal class in the FenteNor.Cafe.DataTypes namespace.
 */
namespace FenteNor.Cafe.DataTypes
{
  internal class NamespaceDoc
  {
  }
}
