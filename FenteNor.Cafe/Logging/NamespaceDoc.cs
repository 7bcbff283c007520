/*
 * Declares an empty internal class in the FenteNor.Cafe.Logging namespace.
 */
namespace FenteNor.Cafe.Logging
{
  internal class NamespaceDoc
  {
  }
}
