namespace FenteNor.Cafe.Model.Exceptions
{
  internal class NamespaceDoc
  {
  }
}
