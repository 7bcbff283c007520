/*
 * MSI UI levels: a base level in the low values, modifier flags from 32 up.
 */
using System;

namespace FenteNor.App.Install {
  [Flags]
  public enum MsiUILevel : int {
    NoChange = 0,
    Default = 1,

    None = 2,
    Basic = 3,
    Reduced = 4,
    Full = 5,

    HideCancel = 32,
    ProgressOnly = 64,
    EndDialog = 128
  }
}
