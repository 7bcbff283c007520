/*
 * Declares an empty internal class in the FenteNor.Cafe.Model.Constants namespace.
 */
namespace FenteNor.Cafe.Model.Constants
{
  internal class NamespaceDoc
  {
  }
}
