/*
 * String with one text per language code; GetString falls back to the first text when the
 * language has none and defaulting is asked for.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenteNor.Cafe.Model
{
  public class ModelLocalizableString : ModelObject, IModelLocalizableString
  {
    /// <summary>
    /// Keys are language codes. GetString and GetEffectiveLanguageCode take the dictionary's first
    /// entry as the fallback text, and for an empty dictionary that fallback is null.
    /// </summary>
    private readonly IDictionary<string, string> dictionary = new Dictionary<string, string>();

    public string GetString( string languageCode, bool useDefaulting = true )
    {
      string text;
      // A null code skips the lookup, because TryGetValue throws on a null key, and goes straight
      // to the fallback.
      if( languageCode != null && dictionary.TryGetValue( languageCode, out text ) )
      {
        return text;
      }
      return useDefaulting ? dictionary.Values.FirstOrDefault() : null;
    }

    public void SetString( string languageCode, string localizedString )
    {
      // The indexer replaces the text for a code that is already present instead of throwing.
      // Modified is set even when the new text equals the old one.
      dictionary[languageCode] = localizedString;
      Modified = true;
    }

    public string GetEffectiveLanguageCode( string languageCode )
    {
      // Gives the code whose text GetString would return: with only "de" stored, asking for "fr"
      // gives "de".
      return languageCode != null && dictionary.ContainsKey( languageCode ) ? languageCode : dictionary.Keys.FirstOrDefault();
    }

    public int Count
    {
      get { return dictionary.Count; }
    }

    public IDictionary<string, string> Dictionary
    {
      get { return dictionary; }
    }

    public override IModelObject CreateCopy( CopyMode copyMode )
    {
      ModelLocalizableString copy = new ModelLocalizableString();
      copy.CopyValuesFrom( this );
      return copy;
    }

    protected override void CopyValuesFrom( IModelObject modelObject )
    {
      // ToList takes a snapshot, so copying into the same instance never changes the dictionary
      // while it is being enumerated. Entries in the target that the source lacks are kept, and
      // each copied entry sets Modified.
      foreach( KeyValuePair<string, string> entry in ( (IModelLocalizableString)modelObject ).Dictionary.ToList() )
      {
        SetString( entry.Key, entry.Value );
      }
    }

    protected override bool ValuesEqual( IModelObject modelObject )
    {
      IDictionary<string, string> other = ( (IModelLocalizableString)modelObject ).Dictionary;
      // The count check together with a key-by-key match makes equality independent of entry
      // order. Texts are compared with string ==, which is ordinal and case-sensitive.
      return other.Count == dictionary.Count && dictionary.All( e => other.ContainsKey( e.Key ) && other[e.Key] == e.Value );
    }
  }
}
