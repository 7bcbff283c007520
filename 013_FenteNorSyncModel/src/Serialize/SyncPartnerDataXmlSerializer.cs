namespace FenteNor.Sync.Model.Serialize
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    
    using FenteNor.Cafe.DataTypes;

    /// <summary>
    /// Serializes one partner's sync data to its own XML file, named from the partner id, holding
    /// the lists of work types, projects, people, leave types, rates, favourite activity groups and
    /// activity days.
    /// </summary>
    public class SyncPartnerDataXmlSerializer : XmlFileModelItemSerializer
    {
        public SyncPartnerDataXmlSerializer(ModelItemType modelItemType) : base(modelItemType)
        {
                        // The Id is registered with no property serializer type, unlike
                        // tipVersion, which is written as a simple attribute value.
                        this.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.Undefined);
            
            Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
            this.AddXmlModelPropertySerializer("3A313D6D-A3F4-474F-86FC-244B43D5E99F", "tipVersion", propertySerializerType, false, DataType.Undefined);
            // Each list map names the collection element and its per-item element, for example a
            // WorkTypes element holding WorkType children.
            this.AddXmlModelItemListMapPropertySerializer("5D00C995-3288-4A96-A7D3-8FB47E3128EF", "WorkTypes", "WorkType", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer("82A66C8B-01B7-46F3-9847-DC930DE3E51B", "Projects", "Project", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer("FDF255F4-BE74-4B6D-8E4F-E35A81D81D4A", "CollaborationTypes", "CollaborationType", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer("8AB903C0-5AA5-4468-9A0E-BB617414DE9C", "Persons", "Person", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer("F48427C4-ED56-4AD7-8DDC-128BA1F8D8A2", "LeaveTypes", "LeaveType", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer("A87654F9-8D5E-4E9C-9D93-22792EACC7CA", "HourlyRates", "HourlyRate", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
            // Favourite activity groups and activity days are groups of items, so they use their
            // own serializers that add a nested item list.
            this.AddXmlModelItemListMapPropertySerializer("A6E9C6BF-CB25-4E2C-988A-048E5173CEC4", "FavoriteActivityGroups", "FavoriteActivityGroup", typeof(ISyncItemGroup), typeof(FavoriteActivityGroupSyncItemXmlSerializer), false, false);
            this.AddXmlModelItemListMapPropertySerializer("0E1E8292-8F68-4E04-8E2D-C12D03763DB2", "ActivityDays", "ActivityDay", typeof(ISyncItemGroup), typeof(ActivityDaySyncItemXmlSerializer), false, false);
        }
        
                /// <summary>
                /// The Id is not read from the file but copied from the id of the parent property,
                /// so the loaded item always matches the file it came from.
                /// </summary>
                public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
                {
                // The cast with "as" yields null if the property is not internal, and the next
                // line would then throw.
                IModelPropertyInternal idProperty = ((IModelItem)item).GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true) as IModelPropertyInternal;
                idProperty.ValueInternal = ((INamedModelObject)parentProperty).Id;
                // Marking the Id as loaded keeps the preloaded value in place during the rest of
                // loading.
                idProperty.Loaded = true;
                }
        
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
        // The file name is the prefix followed by the id, so id "42" gives
        // "WelraLinPartnerData42.xml"; GetExistingIds relies on this same pattern.
        return Path.Combine(directoryInfo.FullName, "WelraLinPartnerData" + ((INamedModelObject) parentProperty).Id + ".xml");
        }
        /// <summary>
        /// Recovers partner ids from the file names in the folder; a null directory gives an empty
        /// list.
        /// </summary>
        public override IList<string> GetExistingIds(ICafeDirectoryInfo directoryInfo)
        {
        IList<string> existingIds = new List<string>();
        if (directoryInfo != null)
        {
        foreach (string fileFullName in directoryInfo.FileFullNames)
        {
        string fileName = Path.GetFileNameWithoutExtension(fileFullName);
        // The prefix check is case-sensitive and culture-sensitive, and a file named just the
        // prefix yields an empty id.
        if (fileName.StartsWith("WelraLinPartnerData"))
        {
        // Despite the variable name, this is the length of the prefix, and everything after it is
        // taken as the id.
        int suffixLength = "WelraLinPartnerData".Length;
        existingIds.Add(fileName.Substring(suffixLength, fileName.Length - suffixLength));
        }
        }
        }
        return existingIds;
        }
        
                protected override string GetXmlRootNodeName()
                {
                    return "WelraLinPartnerData";
                }
    }
}
