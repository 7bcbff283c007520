/*
 * Stores the calendar days as a folder rather than as an XML element, and hands the calendar-year
 * property to CalendarYearXmlSerializer. LoadPersistenceObject finds the folder. When
 * FolderFullName is set, the platform provider builds the directory from it. Otherwise it takes
 * the outer object from the base class's result. Create then builds the item only when that outer
 * object is an ICafeDirectoryInfo that exists, and it makes the directory the item's persistence
 * object. PreloadIdentifier copies the parent property's Id into the item, so the Id is not read
 * from storage.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class CalendarDaysXmlSerializer : ModelItemSerializer, IFolderModelItemSerializerInternal
	{
		/// <summary>
		/// Optional override of the folder path; null or empty means the folder comes from the base
		/// class's load instead.
		/// </summary>
		private string folderFullName = null;

		public CalendarDaysXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddModelItemPropertySerializer(CalendarDaysConstants.IdCalendarYear, typeof(CalendarYearXmlSerializer));
		}

		#region IFolderModelItemSerializer Members

		public string FolderFullName
		{
			get
			{
				return this.folderFullName;
			}
			set
			{
				this.folderFullName = value;
			}
		}

		#endregion

		/// <summary>
		/// Returns null when no folder can be resolved, either because the base load gives nothing
		/// or because there is no platform provider.
		/// </summary>
		public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
		{
			PersistenceObject persistenceObject = null;
			Object outerPersistenceObject = null;
			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				PersistenceObject baseObject = base.LoadPersistenceObject(parentProperty);
				outerPersistenceObject = (baseObject != null) ? baseObject.OuterPersistenceObject : null;
			}
			else
			{
				// Precondition: the parent property's type must implement
				// IModelPropertyTypeInternal and its model must implement IModelInternal, since
				// both casts are dereferenced without a check.
				IModelPropertyTypeInternal parentPropertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
				IModelInternal model = parentPropertyType.Model as IModelInternal;
				IPlatformProvider platformProvider = model.PlatformProvider;

				if (platformProvider != null)
				{
					outerPersistenceObject = platformProvider.CreateDirectoryInfo(this.FolderFullName);
				}
			}
			// A new PersistenceObject is built that carries only the outer object, so nothing else
			// from the base result is passed on.
			if (outerPersistenceObject != null)
			{
				persistenceObject = new PersistenceObject();
				persistenceObject.OuterPersistenceObject = outerPersistenceObject;
			}

			return persistenceObject;
		}


		public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
		{
			IModelPropertyInternal yearProperty = item.GetProperty(CafeModelConstants.IdId) as IModelPropertyInternal;
			// The parent property must be an INamedModelObject. Setting Loaded marks the Id as
			// already known, so it is not loaded again.
			yearProperty.ValueInternal = ((INamedModelObject)parentProperty).Id;
			yearProperty.Loaded = true;
		}


		public override IModelItem Create(IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
		{
			IModelItemInternal item = null;

			Object outerPersistenceObject = (persistenceObject != null) ?
				persistenceObject.OuterPersistenceObject : null;

			ICafeDirectoryInfo cafeDirectoryInfo = outerPersistenceObject as ICafeDirectoryInfo;
			// A missing folder, a folder that does not exist, or an outer object that is not a
			// directory all give a null item rather than an empty one.
			if (cafeDirectoryInfo != null && cafeDirectoryInfo.Exists)
			{
				item = base.Create(parentProperty, persistenceObject) as IModelItemInternal;
				// The item keeps the directory itself, not the PersistenceObject wrapper.
				item.PersistenceObject = cafeDirectoryInfo;
			}

			return item;
		}
	}
}
