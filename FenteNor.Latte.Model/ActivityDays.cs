/*
 * Activity days: one item per date, each held by a property of the activity days item whose id
 * is the day's relative path ("yyyy\MM\dd"), so that the day's serializer finds its file. An
 * activity day holds the day's activities.
 */
using System;
using System.Globalization;
using System.Linq;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Days are not kept in a list: each day is a separate property of the IdDay kind. It is created
  /// on demand under the day's id, with dashes turned into backslashes.
  /// </summary>
  public class ActivityDays : ModelItem, IActivityDays
  {
    public ActivityDays( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public IActivityDay CreateOrGetActivityDay( DateTime date, bool createIfNull = false )
    {
      // Turns the date into the dash form of the id; the time of day is dropped.
      return CreateOrGetActivityDay( ConvertDateToActivityDayId( date ), createIfNull );
    }

    public IActivityDay CreateOrGetActivityDay( string id, bool createIfNull = false )
    {
      // Dashes become backslashes so that the property id is the day's relative path; an id
      // already in backslash form passes unchanged.
      IModelPropertyInternal dayProperty = LatteItemHelper.CreateOrGetItemProperty( this, ActivityDaysConstants.IdDay, id.Replace( "-", "\\" ) );
      // A day that is marked for delete but not yet committed counts as missing, so it is replaced
      // by a new item when creation is asked for.
      IActivityDay activityDay = dayProperty.MarkedForDelete ? null : dayProperty.Value as IActivityDay;
      if( activityDay == null && createIfNull )
      {
        activityDay = LatteItemHelper.CreateItemOfProperty( dayProperty ) as IActivityDay;
        // The id is stored as it was passed, with dashes or backslashes; Date and
        // ConvertActivityDayIdToDate accept both forms.
        activityDay.Id = id;
      }
      return activityDay;
    }

    public void RemoveActivityDay( IActivityDay activityDay )
    {
      // Removal and unloading are left to LatteItemHelper; UnloadActivityDay returns the helper's
      // result unchanged.
      LatteItemHelper.RemoveItemOfProperty( activityDay );
    }

    public bool UnloadActivityDay( IActivityDay activityDay )
    {
      return LatteItemHelper.UnloadItemOfProperty( this, activityDay );
    }

    public string ConvertDateToActivityDayId( DateTime date )
    {
      // The invariant culture keeps the id independent of the current culture's calendar and
      // digits.
      return date.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture );
    }

    public DateTime ConvertActivityDayIdToDate( string activityDayId )
    {
      // Inverse of ConvertDateToActivityDayId: backslashes are turned back into dashes first, and
      // any other shape throws FormatException.
      return DateTime.ParseExact( activityDayId.Replace( "\\", "-" ), "yyyy-MM-dd", CultureInfo.InvariantCulture );
    }

    public DateTime DateOfFirstActivityDay
    {
      get
      {
        // Only the serializer knows which days are stored. If the item type's serializer does not
        // implement IActivityDaysSerializer, DateTime.MinValue is returned.
        IActivityDaysSerializer serializer = ItemType.ItemSerializer as IActivityDaysSerializer;
        return serializer != null ? serializer.GetDateOfFirstActivityDay( this ) : DateTime.MinValue;
      }
    }

    public DateTime DateOfLastActivityDay
    {
      get
      {
        IActivityDaysSerializer serializer = ItemType.ItemSerializer as IActivityDaysSerializer;
        return serializer != null ? serializer.GetDateOfLastActivityDay( this ) : DateTime.MinValue;
      }
    }
  }

  /// <summary>
  /// What a serializer of activity days tells about the days it stores.
  /// </summary>
  public interface IActivityDaysSerializer
  {
    DateTime GetDateOfFirstActivityDay( IActivityDays activityDays );
    DateTime GetDateOfLastActivityDay( IActivityDays activityDays );
  }

  public class ActivityDaysType : ModelItemType
  {
    public ActivityDaysType()
      : base( typeof( ActivityDays ), typeof( IActivityDays ) )
    {
      // Registers the single property type that the day properties use, with ActivityDayType as
      // their item type.
      AddModelItemPropertyType( ActivityDaysConstants.IdDay, ActivityDaysConstants.NameDay, new ActivityDayType(), true, false );
    }
  }

  public class ActivityDay : ModelItem, IActivityDay
  {
    public ActivityDay( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public DateTime Date
    {
      // Parsed from Id on each call, so Id must hold a date in the dash or the backslash form, or
      // FormatException is thrown.
      get { return DateTime.ParseExact( Id.Replace( "\\", "-" ), "yyyy-MM-dd", CultureInfo.InvariantCulture ); }
    }

    public IListMapModelItem<IActivity> Activities
    {
      get { return GetPropertyValue( ActivityDayConstants.IdActivities ) as IListMapModelItem<IActivity>; }
    }

    public IActivity CreateActivity()
    {
      // Adds a new activity to the day's list with a fresh upper-case GUID id. Start and end are
      // both midnight of the day, so its duration starts at zero.
      IActivity activity = CreateItem( ActivityDayConstants.IdActivities ) as IActivity;
      activity.Id = Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
      activity.StartTime = Date;
      activity.EndTime = Date;
      return activity;
    }

    /// <summary>
    /// The summed duration of the activities whose work type is chargeable.
    /// </summary>
    public TimeSpan ChargeableDuration
    {
      get
      {
        // Activities whose WorkType is null count as not chargeable. For example, activities of
        // 1:30 chargeable and 0:45 non-chargeable give 1:30. An activity that ends before its
        // start subtracts from the sum.
        return new TimeSpan( Activities.Where( a => a.WorkType != null && a.WorkType.IsChargeable ).Sum( a => a.Duration.Ticks ) );
      }
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( ActivityDayConstants.IdVersionNumber ) as IModelVersionNumber; }
      set { SetPropertyValue( ActivityDayConstants.IdVersionNumber, value, false ); }
    }

    /// <summary>
    /// The last time the day's file was written, else the latest change of one of its activities.
    /// </summary>
    public DateTime ModificationDateUtc
    {
      get
      {
        // The stored value is unboxed directly, so the property must hold a DateTime.
        DateTime fileDate = (DateTime)GetPropertyValue( ActivityDayConstants.IdModificationDateUtc );
        DateTime activityDate = Activities.Count > 0 ? Activities.Max( a => a.ModificationDateUtc ) : DateTime.MinValue;
        // Returns the later of the two dates: a file written at 10:00 with an activity changed at
        // 11:00 gives 11:00. With no activities, the file date is returned.
        return fileDate > activityDate ? fileDate : activityDate;
      }
    }
  }

  public class ActivityDayType : ModelItemType
  {
    public ActivityDayType()
      : base( typeof( ActivityDay ), typeof( IActivityDay ) )
    {
      // Activities are a persistent list map of ActivityType items. The version number and the
      // modification date are plain properties, and the date is kept as UTC.
      AddListMapModelItemPropertyType( ActivityDayConstants.IdActivities, ActivityDayConstants.NameActivities, new ActivityType(),
        PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddVersionNumberPropertyType( ActivityDayConstants.IdVersionNumber, ActivityDayConstants.NameVersionNumber, false );
      AddPropertyType( ActivityDayConstants.IdModificationDateUtc, ActivityDayConstants.NameModificationDateUtc, DataType.DateTimeUtc, false );
    }
  }

  public class Activity : ModelItem, IActivity
  {
    public Activity( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// Plain auto-properties, not model properties: they are not part of the item's property
    /// values.
    /// </summary>
    public bool IsSelected { get; set; }
    public bool IsLastItem { get; set; }

    public DateTime StartTime
    {
      get { return (DateTime)GetPropertyValue( ActivityConstants.IdStartTime ); }
      set { SetPropertyValue( ActivityConstants.IdStartTime, value ); }
    }

    public string StartTimeDisplayText
    {
      // Short time pattern of the current culture, such as 14:05 or 2:05 PM.
      get { return StartTime.ToString( "t", CultureInfo.CurrentCulture ); }
    }

    public DateTime EndTime
    {
      get { return (DateTime)GetPropertyValue( ActivityConstants.IdEndTime ); }
      set { SetPropertyValue( ActivityConstants.IdEndTime, value ); }
    }

    public string EndTimeDisplayText
    {
      get { return EndTime.ToString( "t", CultureInfo.CurrentCulture ); }
    }

    public TimeSpan Duration
    {
      // Negative when the end lies before the start; an activity that runs over midnight keeps its
      // full length.
      get { return EndTime - StartTime; }
    }

    public string DurationDisplayText
    {
      // The hh field shows only the hours part, 0 to 23, so whole days drop out: 25:30 is shown as
      // 01:30.
      get { return Duration.ToString( @"hh\:mm", CultureInfo.InvariantCulture ); }
    }

    public bool HasNewDay
    {
      // Compares calendar dates only, so an activity from 23:00 to 01:00 of the next day gives
      // true.
      get { return EndTime.Date > StartTime.Date; }
    }

    public string ProjectId
    {
      // Only the project id is stored. Project resolves it on each read, and setting Project to
      // null clears the id.
      get { return GetPropertyValue( ActivityConstants.IdProjectId ) as string; }
      set { SetPropertyValue( ActivityConstants.IdProjectId, value ); }
    }

    public IProject Project
    {
      get { return LatteItemHelper.GetCategory<IProject>( this, LatteItemKind.Project, ProjectId ); }
      set { ProjectId = value != null ? value.Id : null; }
    }

    public string ProjectDisplayText
    {
      get { return LatteItemHelper.GetName( Project ); }
    }

    public string WorkTypeId
    {
      get { return GetPropertyValue( ActivityConstants.IdWorkTypeId ) as string; }
      set { SetPropertyValue( ActivityConstants.IdWorkTypeId, value ); }
    }

    public IWorkType WorkType
    {
      get { return LatteItemHelper.GetCategory<IWorkType>( this, LatteItemKind.WorkType, WorkTypeId ); }
      set { WorkTypeId = value != null ? value.Id : null; }
    }

    public string WorkTypeDisplayText
    {
      get { return LatteItemHelper.GetName( WorkType ); }
    }

    public string CollaborationTypeId
    {
      get { return GetPropertyValue( ActivityConstants.IdCollaborationTypeId ) as string; }
      set { SetPropertyValue( ActivityConstants.IdCollaborationTypeId, value ); }
    }

    public ICollaborationType CollaborationType
    {
      get { return LatteItemHelper.GetCategory<ICollaborationType>( this, LatteItemKind.CollaborationType, CollaborationTypeId ); }
      set { CollaborationTypeId = value != null ? value.Id : null; }
    }

    public string CollaborationTypeDisplayText
    {
      get { return LatteItemHelper.GetName( CollaborationType ); }
    }

    public IListMapModelItem<IPersonId> PersonIds
    {
      get { return GetPropertyValue( ActivityConstants.IdPersonIds ) as IListMapModelItem<IPersonId>; }
    }

    public string PersonsDisplayText
    {
      // Person names are joined with a comma and a space, in list order.
      get { return string.Join( ", ", PersonIds.Select( p => LatteItemHelper.GetName( p.Person ) ) ); }
    }

    public IPersonId CreatePersonId( string id )
    {
      // The entry's id is the person's id; PersonId.Person resolves it.
      IPersonId personId = CreateItem( ActivityConstants.IdPersonIds ) as IPersonId;
      personId.Id = id;
      return personId;
    }

    public LatteFlagState Flag1
    {
      // Flag1 and Flag2 share the one integer Flags property and differ only in the 0 or 4 passed
      // to LatteItemHelper.
      get { return LatteItemHelper.GetFlag( this, ActivityConstants.IdFlags, 0 ); }
      set { LatteItemHelper.SetFlag( this, ActivityConstants.IdFlags, 0, value ); }
    }

    public LatteFlagState Flag2
    {
      get { return LatteItemHelper.GetFlag( this, ActivityConstants.IdFlags, 4 ); }
      set { LatteItemHelper.SetFlag( this, ActivityConstants.IdFlags, 4, value ); }
    }

    public string Title
    {
      get { return GetPropertyValue( ActivityConstants.IdTitle ) as string; }
      set { SetPropertyValue( ActivityConstants.IdTitle, value ); }
    }

    public string Comment
    {
      get { return GetPropertyValue( ActivityConstants.IdComment ) as string; }
      set { SetPropertyValue( ActivityConstants.IdComment, value ); }
    }

    public DateTime ModificationDateUtc
    {
      get { return (DateTime)GetPropertyValue( ActivityConstants.IdModificationDateUtc ); }
      set { SetPropertyValue( ActivityConstants.IdModificationDateUtc, value ); }
    }
  }

  public class ActivityType : ModelItemType
  {
    public ActivityType()
      : this( typeof( Activity ), typeof( IActivity ) )
    {
    }

    /// <summary>
    /// Derived item types pass their own native types and inherit all the activity properties
    /// registered here.
    /// </summary>
    protected ActivityType( Type nativeType, Type nativeTypeInListMapModelItem )
      : base( nativeType, nativeTypeInListMapModelItem )
    {
      AddPropertyType( ActivityConstants.IdStartTime, ActivityConstants.NameStartTime, DataType.DateTime );
      AddPropertyType( ActivityConstants.IdEndTime, ActivityConstants.NameEndTime, DataType.DateTime );
      AddPropertyType( ActivityConstants.IdProjectId, ActivityConstants.NameProjectId, DataType.String );
      AddPropertyType( ActivityConstants.IdWorkTypeId, ActivityConstants.NameWorkTypeId, DataType.String );
      AddPropertyType( ActivityConstants.IdCollaborationTypeId, ActivityConstants.NameCollaborationTypeId, DataType.String );
      AddListMapModelItemPropertyType( ActivityConstants.IdPersonIds, ActivityConstants.NamePersonIds, new PersonIdType(),
        PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddPropertyType( ActivityConstants.IdFlags, ActivityConstants.NameFlags, DataType.Integer );
      AddPropertyType( ActivityConstants.IdTitle, ActivityConstants.NameTitle, DataType.String );
      AddPropertyType( ActivityConstants.IdComment, ActivityConstants.NameComment, DataType.String );
      AddPropertyType( ActivityConstants.IdModificationDateUtc, ActivityConstants.NameModificationDateUtc, DataType.DateTime );
    }
  }

  /// <summary>
  /// Holds only an id; the person is looked up among the categories by that id on each read.
  /// </summary>
  public class PersonId : ModelItem, IPersonId
  {
    public PersonId( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public IPerson Person
    {
      get { return LatteItemHelper.GetCategory<IPerson>( this, LatteItemKind.Person, Id ); }
    }
  }

  public class PersonIdType : ModelItemType
  {
    /// <summary>
    /// Adds no property types of its own.
    /// </summary>
    public PersonIdType()
      : base( typeof( PersonId ), typeof( IPersonId ) )
    {
    }
  }
}
