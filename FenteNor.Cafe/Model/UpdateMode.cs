/*
 * Flags for IModelObject.UpdateFrom, with the same bits as CompareMode. Here OptionSynchronize
 * also sets ExcludeDefiningIds (0x10|0x04 = 0x14), unlike CompareMode's 0x04.
 */
using System;

namespace FenteNor.Cafe.Model
{
  [Flags]
  public enum UpdateMode
  {
    Unspecified = 0x0000,

    IncludeInternalAttributes = 0x0001,

    ExcludeTechnicalProperties = 0x0002,
    ExcludeNonSynchronizableProperties = 0x0004,
    ExcludeNonLoadedProperties = 0x0008,
    ExcludeDefiningIds = 0x0010,

    OptionCopy = ExcludeDefiningIds | ExcludeTechnicalProperties,
    OptionDuplicate = ExcludeTechnicalProperties,
    OptionWorkingCopy = IncludeInternalAttributes | ExcludeNonLoadedProperties,
    OptionSynchronize = ExcludeDefiningIds | ExcludeNonSynchronizableProperties,

    // Names that the sync model and the serializers use for the same options
    SkipReadOnly = ExcludeTechnicalProperties,
    IgnoreReadOnly = ExcludeTechnicalProperties,
    Strict = ExcludeNonSynchronizableProperties,
    UseROProperties = IncludeInternalAttributes,
    UseROCollections = IncludeInternalAttributes,

    // How the Latte serializers copy a category into the user's dictionary
    DeepCopy = 0x0020,
    ShallowCopy = 0x0040,
    UpdateVisible = 0x0080,
    UpdateUseCount = 0x0100,
    ResetModifiedDate = 0x0200
  }
}
