/*
 * Model object holding strings per language code, exposed both through GetString and SetString and
 * as a dictionary; GetString's useDefaulting flag is true unless the caller passes false.
 */
using System.Collections.Generic;

namespace FenteNor.Cafe.Model
{
  public interface IModelLocalizableString : IModelObject
  {
    #region Methods

    string GetString( string languageCode, bool useDefaulting = true );
    void SetString( string languageCode, string localizedString );

    string GetEffectiveLanguageCode( string languageCode );

    #endregion Methods

    #region Properties

    int Count { get; }
    IDictionary<string, string> Dictionary { get; }

    #endregion Properties
  }
}
