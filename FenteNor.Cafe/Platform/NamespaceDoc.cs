/*
 * Declares an empty internal class in the FenteNor.Cafe.Platform namespace, with no members.
 */
namespace FenteNor.Cafe.Platform
{
  internal class NamespaceDoc
  {
  }
}
