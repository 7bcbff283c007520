namespace FenteNor.Cafe.Model.Validation
{
  internal class NamespaceDoc
  {
  }
}
