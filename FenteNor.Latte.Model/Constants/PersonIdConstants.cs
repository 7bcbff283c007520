/*
 * Holds only the ErrorUnknownPerson message key, whose text matches the members of that name in
 * ActivityConstants and LatteModelConstants.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class PersonIdConstants
    {
        public const string ErrorUnknownPerson = "ErrorUnknownPerson";
    }
}
