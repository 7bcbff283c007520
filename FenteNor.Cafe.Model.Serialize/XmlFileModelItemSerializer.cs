/*
 * Serializer of an item that is stored in an XML file of its own, in the folder of its parent
 * item. The file name comes from GetFileFullName, the root element from GetXmlRootNodeName; a
 * missing file gives an item with default values, and a commit writes the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model.Serialize
{
    public abstract class XmlFileModelItemSerializer : XmlModelItemSerializer, IFileModelItemSerializerInternal
    {
        protected XmlFileModelItemSerializer(IModelItemType modelItemType) :
            base(modelItemType)
        {
        }

        public virtual string FileFullName { get; set; }

        public abstract string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory);

        protected abstract string GetXmlRootNodeName();

        public virtual string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            return directoryInfo != null ? directoryInfo.FullName : null;
        }

        public virtual IList<string> GetExistingIds(ICafeDirectoryInfo directoryInfo)
        {
            return new List<string>();
        }

        /// <summary>
        /// The folder of the parent item: its persistence object.
        /// </summary>
        public ICafeDirectoryInfo GetParentFolder(IModelProperty parentProperty)
        {
            return GetParentPersistenceObject(parentProperty as IModelPropertyInternal) as ICafeDirectoryInfo;
        }

        /// <summary>
        /// The serializer of the nearest folder item above this one.
        /// </summary>
        protected IFolderModelItemSerializerInternal GetParentFolderModelItemSerializerInternal()
        {
            IModelPropertySerializer propertySerializer = ParentPropertySerializer;
            while (propertySerializer != null)
            {
                IFolderModelItemSerializerInternal folderSerializer = propertySerializer.ParentItemSerializer as IFolderModelItemSerializerInternal;
                if (folderSerializer != null)
                {
                    return folderSerializer;
                }
                propertySerializer = propertySerializer.ParentItemSerializer != null ? propertySerializer.ParentItemSerializer.ParentPropertySerializer : null;
            }
            return null;
        }

        public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
        {
            string fileFullName = GetFileFullName(parentProperty, GetParentFolder(parentProperty), false);
            if (fileFullName == null || !File.Exists(fileFullName))
            {
                return null;
            }
            XmlDocument xmlDocument = new XmlDocument();
            // Read through a stream: a file name is not taken as a URI, whose backslashes would be
            // read as folders.
            using (FileStream stream = File.OpenRead(fileFullName))
            {
                xmlDocument.Load(stream);
            }
            return new PersistenceObject { OuterPersistenceObject = fileFullName, InnerPersistenceObject = xmlDocument.DocumentElement,
                RootPersistenceObject = new CafeFileInfo(fileFullName) };
        }

        /// <summary>
        /// With the model's AutoLockItems on, an item read from its file is locked.
        /// </summary>
        public override IModelItem Load(IModelItemInternal item)
        {
            IModel model = (ItemType as IModelItemTypeInternal) != null ? ((IModelItemTypeInternal)ItemType).Model : null;
            if (model != null && model.AutoLockItems && item.PersistenceObject != null)
            {
                item.Locked = true;
            }
            return base.Load(item);
        }

        public override Object GetCreatePersistenceObject(IModelItemInternal item, Boolean createIfNull)
        {
            if (Enabled && item != null && item.PersistenceObject == null && createIfNull)
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null));
                item.PersistenceObject = xmlDocument.AppendChild(xmlDocument.CreateElement(GetXmlRootNodeName()));
            }
            return base.GetCreatePersistenceObject(item, createIfNull);
        }

        /// <summary>
        /// Writes the properties into the item's element and saves its document to the file.
        /// </summary>
        public override void Commit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            XmlNode xmlNode = GetCreatePersistenceObject(item, true) as XmlNode;
            base.Commit(item, parentProperty);
            string fileFullName = GetFileFullName(parentProperty, GetParentFolder(parentProperty), true);
            Directory.CreateDirectory(Path.GetDirectoryName(fileFullName));
            xmlNode.OwnerDocument.Save(fileFullName);
        }

        public override void Delete(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            string fileFullName = GetFileFullName(parentProperty, GetParentFolder(parentProperty), false);
            if (fileFullName != null && File.Exists(fileFullName))
            {
                File.Delete(fileFullName);
            }
            if (item != null)
            {
                item.PersistenceObject = null;
            }
        }
    }
}
