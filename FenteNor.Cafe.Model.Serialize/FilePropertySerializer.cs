/*
 * Reads a property from the file that its item is stored in: the file's last write time (UTC).
 * The file's time is set by writing the file, so a commit writes nothing.
 */
using System;
using System.IO;

namespace FenteNor.Cafe.Model.Serialize
{
    public class FilePropertySerializer : AbstractModelPropertySerializer
    {
        public FilePropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer subModelItemSerializer) :
            base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }

        public override void Load(IModelPropertyInternal property)
        {
            IModelItemInternal item = property.ParentObject as IModelItemInternal;
            IFileModelItemSerializerInternal fileSerializer = ParentItemSerializer as IFileModelItemSerializerInternal;
            string fileFullName = fileSerializer != null && item != null && item.ParentObject != null
                ? fileSerializer.GetFileFullName(item.ParentObject, fileSerializer.GetParentFolder(item.ParentObject), false)
                : null;
            property.ValueInternal = fileFullName != null && File.Exists(fileFullName) ? File.GetLastWriteTimeUtc(fileFullName) : DateTime.MinValue;
            property.Loaded = true;
            property.Modified = false;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            property.Modified = false;
            property.NeverCommitted = false;
        }
    }
}
