/*
 * User preferences: sections of typed entries, addressed by section id and entry id. The typed
 * properties (language, formats, working day, time adjustment) are entries of the section
 * "General".
 */
using System;
using System.Globalization;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  public class UserPreferences : ModelItem, IUserPreferences
  {
    /// <summary>
    /// The typed properties of this class read and write only this section; other sections are
    /// reached by id through the generic Get/Set methods.
    /// </summary>
    private const string GeneralSectionId = "General";

    public UserPreferences( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public IListMapModelItem<IUserPreferencesSection> Sections
    {
      get { return GetPropertyValue( UserPreferencesConstants.IdSections ) as IListMapModelItem<IUserPreferencesSection>; }
    }

    public IUserPreferencesSection CreateSection( string id )
    {
      // The section is created with its id but is not added to Sections; GetEntry adds it when it
      // creates one.
      IUserPreferencesSection section = CreateItem( UserPreferencesConstants.IdSections ) as IUserPreferencesSection;
      section.Id = id;
      return section;
    }

    /// <summary>
    /// With createIfNull false, a missing section or entry gives null. With true, the missing
    /// section and entry are created and added in that order, so a setter always has an entry to
    /// write to. The dataType applies only to a newly created entry; an existing entry keeps its
    /// own.
    /// </summary>
    private IUserPreferencesEntry GetEntry( string sectionId, string entryId, bool createIfNull, DataType dataType )
    {
      IUserPreferencesSection section = Sections[sectionId];
      if( section == null && createIfNull )
      {
        section = CreateSection( sectionId );
        Sections.Add( section );
      }
      IUserPreferencesEntry entry = section != null ? section.Entries[entryId] : null;
      if( entry == null && createIfNull )
      {
        entry = section.CreateEntry( entryId, dataType );
        section.Entries.Add( entry );
      }
      return entry;
    }

    public string GetStringValue( string sectionId, string entryId, string defaultValue = null )
    {
      IUserPreferencesEntry entry = GetEntry( sectionId, entryId, false, DataType.String );
      // Any stored value is turned into text with the invariant culture, so an integer entry
      // holding 450 reads as "450"; a null value gives defaultValue.
      return entry != null && entry.Value != null ? Convert.ToString( entry.Value, CultureInfo.InvariantCulture ) : defaultValue;
    }

    public void SetStringValue( string sectionId, string entryId, string value )
    {
      GetEntry( sectionId, entryId, true, DataType.String ).Value = value;
    }

    public int GetIntegerValue( string sectionId, string entryId, int defaultValue = 0 )
    {
      string value = GetStringValue( sectionId, entryId );
      int result;
      // The value is read as text and parsed again: "450" gives 450, while "abc" or a missing
      // entry gives defaultValue.
      return value != null && int.TryParse( value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result ) ? result : defaultValue;
    }

    public void SetIntegerValue( string sectionId, string entryId, int value )
    {
      // A new entry gets DataType.Integer here, whereas SetStringValue creates it as String.
      GetEntry( sectionId, entryId, true, DataType.Integer ).Value = value;
    }

    /// <summary>
    /// A missing section or entry leaves everything unchanged; the section stays in place even when
    /// its last entry is removed.
    /// </summary>
    public void RemoveEntry( string sectionId, string entryId )
    {
      IUserPreferencesSection section = Sections[sectionId];
      IUserPreferencesEntry entry = section != null ? section.Entries[entryId] : null;
      if( entry != null )
      {
        section.Entries.Remove( entry );
      }
    }

    private T GetEnumValue<T>( string entryId, T defaultValue )
    {
      string value = GetStringValue( GeneralSectionId, entryId );
      // The setters below store the member name from ToString(), which Enum.Parse reads back; a
      // stored text that names no member makes Enum.Parse throw instead of returning the default.
      return value != null ? (T)Enum.Parse( typeof( T ), value ) : defaultValue;
    }

    public string LanguageCode
    {
      // No default applies here, so an unset language reads as null.
      get { return GetStringValue( GeneralSectionId, "LanguageCode" ); }
      set { SetStringValue( GeneralSectionId, "LanguageCode", value ); }
    }

    public string ThemeBackground
    {
      get { return GetStringValue( GeneralSectionId, "ThemeBackground" ); }
      set { SetStringValue( GeneralSectionId, "ThemeBackground", value ); }
    }

    public DateFormat DateFormat
    {
      get { return GetEnumValue( "DateFormat", DateFormat.SystemShort ); }
      set { SetStringValue( GeneralSectionId, "DateFormat", value.ToString() ); }
    }

    public TimeFormat TimeFormat
    {
      get { return GetEnumValue( "TimeFormat", TimeFormat.SystemShort ); }
      set { SetStringValue( GeneralSectionId, "TimeFormat", value.ToString() ); }
    }

    public DurationFormat DurationFormat
    {
      // default(...) is the member with value 0 of each of these two enums.
      get { return GetEnumValue( "DurationFormat", default( DurationFormat ) ); }
      set { SetStringValue( GeneralSectionId, "DurationFormat", value.ToString() ); }
    }

    public CurrencyFormat CurrencyFormat
    {
      get { return GetEnumValue( "CurrencyFormat", default( CurrencyFormat ) ); }
      set { SetStringValue( GeneralSectionId, "CurrencyFormat", value.ToString() ); }
    }

    public int PersonDayInMinutes
    {
      get { return GetIntegerValue( GeneralSectionId, "PersonDayInMinutes", 480 ); }
      set { SetIntegerValue( GeneralSectionId, "PersonDayInMinutes", value ); }
    }

    public TimeAdjustmentMode TimeAdjustmentMode
    {
      get { return GetEnumValue( "TimeAdjustmentMode", TimeAdjustmentMode.AdjustPreviousActivity ); }
      set { SetStringValue( GeneralSectionId, "TimeAdjustmentMode", value.ToString() ); }
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( UserPreferencesConstants.IdVersionNumber ) as IModelVersionNumber; }
      set { SetPropertyValue( UserPreferencesConstants.IdVersionNumber, value, false ); }
    }

    public TipProductCode ProductCode
    {
      // The product code is stored as an integer and cast back; preferences that never set it read
      // the default declared in UserPreferencesType.
      get { return (TipProductCode)(int)GetPropertyValue( UserPreferencesConstants.IdProductCodeNumber ); }
      set { SetPropertyValue( UserPreferencesConstants.IdProductCodeNumber, (int)value, false ); }
    }
  }

  public class UserPreferencesType : ModelItemType
  {
    public UserPreferencesType()
      : base( typeof( UserPreferences ), typeof( IUserPreferences ) )
    {
      AddListMapModelItemPropertyType( UserPreferencesConstants.IdSections, UserPreferencesConstants.NameSections, new UserPreferencesSectionType(),
        PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddVersionNumberPropertyType( UserPreferencesConstants.IdVersionNumber, UserPreferencesConstants.NameVersionNumber, false );
      // This default is what ProductCode returns when nothing has set it.
      AddPropertyType( UserPreferencesConstants.IdProductCodeNumber, UserPreferencesConstants.NameProductCodeNumber, DataType.Integer, false, (int)TipProductCode.FenteNorSyncForWindows );
    }
  }

  public class UserPreferencesSection : ModelItem, IUserPreferencesSection
  {
    public UserPreferencesSection( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public IListMapModelItem<IUserPreferencesEntry> Entries
    {
      get { return GetPropertyValue( UserPreferencesSectionConstants.IdEntries ) as IListMapModelItem<IUserPreferencesEntry>; }
    }

    public IUserPreferencesEntry CreateEntry( string id, DataType dataType = DataType.String )
    {
      // As with sections, the entry is created but not added to Entries.
      IUserPreferencesEntry entry = CreateItem( UserPreferencesSectionConstants.IdEntries ) as IUserPreferencesEntry;
      entry.Id = id;
      entry.DataType = dataType;
      return entry;
    }
  }

  public class UserPreferencesSectionType : ModelItemType
  {
    public UserPreferencesSectionType()
      : base( typeof( UserPreferencesSection ), typeof( IUserPreferencesSection ) )
    {
      AddListMapModelItemPropertyType( UserPreferencesSectionConstants.IdEntries, UserPreferencesSectionConstants.NameEntries, new UserPreferencesEntryType(),
        PersistenceMode.Persistent, PersistenceMode.Persistent, false );
    }
  }

  public class UserPreferencesEntry : ModelItem, IUserPreferencesEntry
  {
    /// <summary>
    /// The property ids that the entry's serializer stores: the entry's name (its id) and its value.
    /// </summary>
    public const string NamePropertyId = CafeModelConstants.IdId;
    /// <summary>
    /// The value's kind is not fixed: DataType below switches it per entry.
    /// </summary>
    public const string ValuePropertyId = UserPreferencesEntryConstants.IdValue;

    public UserPreferencesEntry( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public object Value
    {
      get { return GetPropertyValue( ValuePropertyId ); }
      set { SetPropertyValue( ValuePropertyId, value, false ); }
    }

    /// <summary>
    /// The kind of the value, which the value's property keeps and its serializer writes.
    /// </summary>
    public DataType DataType
    {
      // The cast holds because UserPreferencesEntryType sets the value property's class to
      // ModelVariantValueProperty.
      get { return ( (ModelVariantValueProperty)GetProperty( ValuePropertyId ) ).DataType; }
      set { ( (ModelVariantValueProperty)GetProperty( ValuePropertyId ) ).DataType = value; }
    }
  }

  public class UserPreferencesEntryType : ModelItemType
  {
    public UserPreferencesEntryType()
      : base( typeof( UserPreferencesEntry ), typeof( IUserPreferencesEntry ) )
    {
      // String is only the registered starting kind; each entry's DataType can change it
      // afterwards.
      AddPropertyType( UserPreferencesEntryConstants.IdValue, UserPreferencesEntryConstants.NameValue, DataType.String ).PropertyClass = typeof( ModelVariantValueProperty );
    }
  }
}
