/*
 * Reads and writes a sync partner's data as its own XML file in a directory, with one file per
 * partner id. The constructor registers the id, the version number and eight item lists: six hold
 * flat ISyncItem entries and two hold ISyncItemGroup entries with their own group serializers.
 * GetFileFullName and GetExistingIds form a matched pair, where one builds the file name from a
 * fixed prefix plus the id and the other recovers ids by stripping that prefix from file names.
 * PreloadIdentifier sets the item's id from its parent property.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Cafe.Model.Constants;
    using FenteNor.Sync.Model.Constants;

    public class SyncPartnerDataXmlSerializer : XmlFileModelItemSerializer
    {
        public SyncPartnerDataXmlSerializer(ModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, SyncXmlSerializeConstants.XmlNameId, null, false, DataType.Unspecified);
            
            Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
            this.AddXmlModelPropertySerializer(SyncPartnerDataConstants.IdVersionNumber, SyncXmlSerializeConstants.XmlNameVersionInfo, propertySerializerType, false, DataType.Unspecified);
            // This list and the five after it share one shape: ISyncItem entries written with
            // SyncItemXmlSerializer, each list under its own container and entry element names.
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdWorkTypeSyncItems, SyncXmlSerializeConstants.XmlNameWorkTypes, SyncXmlSerializeConstants.XmlNameWorkType, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdProjectSyncItems, SyncXmlSerializeConstants.XmlNameProjects, SyncXmlSerializeConstants.XmlNameProject, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdCollaborationTypeSyncItems, SyncXmlSerializeConstants.XmlNameCollaborationTypes, SyncXmlSerializeConstants.XmlNameCollaborationType, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdPersonSyncItems, SyncXmlSerializeConstants.XmlNamePersons, SyncXmlSerializeConstants.XmlNamePerson, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdLeaveTypeSyncItems, SyncXmlSerializeConstants.XmlNameLeaveTypes, SyncXmlSerializeConstants.XmlNameLeaveType, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdHourlyRateSyncItems, SyncXmlSerializeConstants.XmlNameHourlyRates, SyncXmlSerializeConstants.XmlNameHourlyRate, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            // The favorite-group and activity-day lists hold ISyncItemGroup entries, so each uses
            // a derived serializer that adds the nested IdSyncItems list on top of the sync-item
            // fields.
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdFavoriteActivityGroupSyncItems, SyncXmlSerializeConstants.XmlNameFavoriteActivityGroups, SyncXmlSerializeConstants.XmlNameFavoriteActivityGroup, typeof(ISyncItemGroup), typeof(FavoriteActivityGroupSyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer(SyncPartnerDataConstants.IdActivityDaySyncItems, SyncXmlSerializeConstants.XmlNameActivityDays, SyncXmlSerializeConstants.XmlNameActivityDay, typeof(ISyncItemGroup), typeof(ActivityDaySyncItemXmlSerializer), false, false);
        }
        
                /// <summary>
                /// Copies the parent property's Id into the item's id property and marks that
                /// property loaded, so the id comes from the owning property rather than from the
                /// file contents. This is the same Id that GetFileFullName puts into the file name.
                /// persistenceObject is not used.
                /// </summary>
                public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
                {
                IModelPropertyInternal idProperty = ((IModelItem)item).GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
                idProperty.ValueInternal = ((INamedModelObject)parentProperty).Id;
                idProperty.Loaded = true;
                }
        
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
        // The file name is the prefix followed by the id, so id "42" gives
        // "WelraLinPartnerData42.xml"; GetExistingIds relies on this same pattern.
        return Path.Combine(directoryInfo.FullName, WellKnownSyncXmlFileNames.PartnerDataPrefix + ((INamedModelObject) parentProperty).Id + ".xml");
        }
        /// <summary>
        /// Returns the ids of all partner-data files in the directory, or an empty list when
        /// directoryInfo is null. A file whose name without extension is exactly the prefix yields
        /// an empty id. Extensions are not checked, so any file whose name starts with the prefix
        /// counts.
        /// </summary>
        public override IList<string> GetExistingIds(ICafeDirectoryInfo directoryInfo)
        {
        IList<string> existingIds = new List<string>();
        if (directoryInfo != null)
        {
        foreach (string fileFullName in directoryInfo.FileFullNames)
        {
        string fileName = Path.GetFileNameWithoutExtension(fileFullName);
        if (fileName.StartsWith(WellKnownSyncXmlFileNames.PartnerDataPrefix))
        {
        // Everything after the prefix is taken as the id.
        int prefixLength = WellKnownSyncXmlFileNames.PartnerDataPrefix.Length;
        existingIds.Add(fileName.Substring(prefixLength, fileName.Length - prefixLength));
        }
        }
        }
        return existingIds;
        }
        
                /// <summary>
                /// Root element name used for every partner-data file, shared by the client and
                /// server subclasses.
                /// </summary>
                protected override string GetXmlRootNodeName()
                {
                    return SyncXmlSerializeConstants.XmlNameWelraLinPartnerData;
                }
    }
}
