/*
 * Validates MaxSyncDays for client partner data. An int below 1 fails with the
 * ErrorValueOutOfRange key and throws a ValidationException when throwException is true. Valid
 * ints and non-int values return null. Example: 0 fails, 1 passes.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model;

namespace FenteNor.Sync.Model.Validation
{
    public class SyncClientPartnerDataMaxSyncDaysValidator : IModelPropertyValidator
    {

        // Methods
        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult validationResult = null;

            if (value is int)
            {
                int val = (int) value;
                if (val < 1)
                {
                    validationResult = new ValidationResult("ErrorValueOutOfRange", false);

                    if (throwException) { throw new ValidationException(property, value, validationResult); }
                }
            }

            return validationResult;
        }
    }
}
