/*
 * Flags for IModelObject.CreateCopy. It has PerformNewDefiningIds instead of ExcludeDefiningIds,
 * and its bits are shifted (IncludeInternalAttributes is 0x02, but 0x01 in CompareMode), so
 * casting between these enums changes meaning.
 */
using System;

namespace FenteNor.Cafe.Model
{
  [Flags]
  public enum CopyMode
  {
    Unspecified = 0x0000,

    PerformNewDefiningIds = 0x0001,

    IncludeInternalAttributes = 0x0002,

    ExcludeTechnicalProperties = 0x0004,
    ExcludeNonSynchronizableProperties = 0x0008,
    ExcludeNonLoadedProperties = 0x0010,

    OptionCopy = PerformNewDefiningIds | ExcludeTechnicalProperties,
    OptionDuplicate = ExcludeTechnicalProperties,
    OptionWorkingCopy = IncludeInternalAttributes | ExcludeNonLoadedProperties,
    OptionSynchronize = ExcludeNonSynchronizableProperties
  }
}
