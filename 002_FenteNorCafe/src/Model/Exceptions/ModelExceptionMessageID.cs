/*
 * Error codes by the message names that the serializers use.
 */
namespace FenteNor.Cafe.Model.Exceptions
{
  public static class ModelExceptionMessageID
  {
    public const int serialize_property_invalid_pdt = CafeModelErrorCodes.UnsupportedXmlDataType;
  }
}
