/*
 * Flags that choose what IModelObject.CompareTo takes into account; the Option values are presets,
 * for example OptionWorkingCopy = 0x01|0x08 = 0x09.
 */
using System;

namespace FenteNor.Cafe.Model
{
  [Flags]
  public enum CompareMode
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
    OptionSynchronize = ExcludeNonSynchronizableProperties
  }
}
