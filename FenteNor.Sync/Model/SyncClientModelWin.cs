/*
 * Builds a sync client model from a folder. It wraps the given model type in a standalone item
 * property, attaches a serializer whose outer persistence object is that folder, then creates and
 * loads the property. The loaded value becomes the returned model. Its folder path is set and it
 * is recorded on the property type. The constructor sets a platform provider on each instance.
 */
using System.IO;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
    public class SyncClientModelWin : SyncClientModel
    {
        public SyncClientModelWin(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
            this.PlatformProvider = new PlatformProvider();
        }

        public static ISyncClientModel Create(string folderFullName, SyncClientModelType syncClientModelType)
        {
            var itemPropertyType = new ModelItemPropertyType(SyncClientModelConstants.IdSyncClientModel, DataType.ModelItem,
                PersistenceMode.OuterOnlyPersistenceObject, typeof(ModelItemProperty), syncClientModelType);

            itemPropertyType.PropertySerializer = new ModelItemPropertySerializer(itemPropertyType, SyncClientModelConstants.NameSyncClientModel,
                null, syncClientModelType.ItemSerializer);

            var syncClientModelItemProperty = new ModelItemProperty(itemPropertyType, null, false);

            var directoryInfo = new CafeDirectoryInfo(folderFullName);

            var serializer = syncClientModelItemProperty.PropertyType.PropertySerializer as IModelItemPropertySerializerInternal;

            // Create binds the new property to a persistence object wrapping the folder, so it
            // must run before Load, which fills the property's value.
            serializer.Create(syncClientModelItemProperty, new PersistenceObject { OuterPersistenceObject = directoryInfo });

            serializer.Load(syncClientModelItemProperty);

            var syncClientModel = syncClientModelItemProperty.Value as SyncClientModel;

            syncClientModel.FolderFullName = folderFullName;

            // Linking the property type back to the model happens only after the folder path is
            // set, so the linked model is complete.
            itemPropertyType.Model = syncClientModel;

            return syncClientModel;
        }
    }
}
