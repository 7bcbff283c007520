/*
 * Declares an empty internal class in the FenteNor.Cafe.Model.Serialize namespace.
 */
namespace FenteNor.Cafe.Model.Serialize
{
  internal class NamespaceDoc
  {
  }
}
