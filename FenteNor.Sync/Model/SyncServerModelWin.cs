/*
 * Builds a sync server model from a folder, using the same sequence as the client model. It wraps
 * the model type in a standalone item property, gives it a serializer with the folder as outer
 * persistence object, then creates and loads it. The constructor and Create are protected, so only
 * derived types can call them. The loaded value is returned once it has its folder path and is
 * recorded as the property type's model.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
    public class SyncServerModelWin : SyncServerModel
    {
        protected SyncServerModelWin(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
            this.PlatformProvider = new PlatformProvider();
        }

        protected static ISyncServerModel Create(string folderFullName, SyncServerModelType syncServerModelType)
        {
            var itemPropertyType = new ModelItemPropertyType(SyncServerModelConstants.IdSyncServerModel, DataType.ModelItem,
                PersistenceMode.OuterOnlyPersistenceObject, typeof(ModelItemProperty), syncServerModelType);

            itemPropertyType.PropertySerializer = new ModelItemPropertySerializer(itemPropertyType, SyncServerModelConstants.NameSyncServerModel,
                null, syncServerModelType.ItemSerializer);

            var syncServerModelItemProperty = new ModelItemProperty(itemPropertyType, null, false);

            var directoryInfo = new CafeDirectoryInfo(folderFullName);

            var serializer = syncServerModelItemProperty.PropertyType.PropertySerializer as IModelItemPropertySerializerInternal;

            // The persistence object carries only the outer directory, matching the
            // OuterOnlyPersistenceObject mode declared for this property type.
            serializer.Create(syncServerModelItemProperty, new PersistenceObject { OuterPersistenceObject = directoryInfo });

            serializer.Load(syncServerModelItemProperty);

            var syncServerModel = syncServerModelItemProperty.Value as SyncServerModel;

            syncServerModel.FolderFullName = folderFullName;

            // The property type keeps a reference to the model it produced, set after
            // FolderFullName so that reference sees the final path.
            itemPropertyType.Model = syncServerModel;

            return syncServerModel;

        }
    }
}
