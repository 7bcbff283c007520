/*
 * Declares an empty internal class in the FenteNor.Cafe.Model namespace.
 */
namespace FenteNor.Cafe.Model
{
  internal class NamespaceDoc
  {
  }
}
