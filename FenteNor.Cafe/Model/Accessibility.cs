/*
 * Flags for when a property may be read or written relative to connecting and committing;
 * AllowFullAccess sets all four bits (0x0F).
 */
using System;

namespace FenteNor.Cafe.Model
{
  [Flags]
  public enum Accessibility
  {
    Unspecified = 0x0000,

    AllowRead = 0x0001,
    AllowWriteBeforeConnect = 0x0002,
    AllowWriteAfterConnect = 0x0004,
    AllowWriteAfterCommit = 0x0008,

    AllowFullAccess = AllowRead | AllowWriteBeforeConnect | AllowWriteAfterConnect | AllowWriteAfterCommit,

    // Names that the item types use
    None = Unspecified,
    All = AllowFullAccess,
    ReadOnly = AllowRead,
    Get = AllowRead
  }
}
