/*
 * Serializer of a list-map item in XML. Each entry of the list is an element named after the
 * item property (sourceItemPropertyName), read and written by a serializer of the entries' type.
 * A flat collection keeps its entries directly in the parent's element; otherwise they hang in an
 * element of their own, named after the property serializer the list hangs under.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
    /// <summary>
    /// Builds one element serializer per list and reuses it for every entry. On load it turns each
    /// matching child element into an entry. On commit it drops the elements of entries that have
    /// left the list, commits each entry, and puts the elements back in list order.
    /// </summary>
    public class XmlListMapModelItemSerializer : XmlModelItemSerializer
    {
        private readonly String sourceItemPropertyName;
        private readonly Boolean isFlatCollection;
        private readonly IModelItemSerializerInternal elementSerializer;
        private readonly ModelItemPropertySerializer elementPropertySerializer;

        public XmlListMapModelItemSerializer(IModelItemType modelItemType, String sourceItemPropertyName,
            Boolean isFlatCollection, Type nativeTypeInListMapModelItem, Type nativeItemSerializerType,
            Boolean deleteWithParent) :
            base(modelItemType)
        {
            this.sourceItemPropertyName = sourceItemPropertyName;
            this.isFlatCollection = isFlatCollection;
            // The cast throws InvalidCastException unless the item type is a ListMapModelItemType,
            // which supplies the element item and property types.
            ListMapModelItemType listType = (ListMapModelItemType)modelItemType;
            // Activator.CreateInstance needs a public constructor on nativeItemSerializerType that
            // takes the element item type; without one it throws MissingMethodException.
            elementSerializer = (IModelItemSerializerInternal)Activator.CreateInstance(nativeItemSerializerType, listType.ElementItemType);
            // The element item type is given this new serializer, replacing any it had, so every
            // entry of this type is read and written through it.
            listType.ElementItemType.ItemSerializer = elementSerializer;
            elementPropertySerializer = new ModelItemPropertySerializer(listType.ElementPropertyType, sourceItemPropertyName, this, elementSerializer);
            elementPropertySerializer.DeleteWithParent = deleteWithParent;
            // The element serializer is linked back up through elementPropertySerializer to this
            // list serializer. Walks up the serializer chain can then pass through the list.
            elementSerializer.ParentPropertySerializer = elementPropertySerializer;
            PropertySerializers.Add(elementPropertySerializer);
        }

        public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
        {
            // Only a flat collection skips the base lookup. The parent's element serves as both
            // outer and inner object, so the list has no element of its own.
            if (!isFlatCollection)
            {
                return base.LoadPersistenceObject(parentProperty);
            }
            XmlNode parentNode = GetParentPersistenceObject(parentProperty) as XmlNode;
            // A parent without an XML element gives no persistence object.
            return parentNode != null ? new PersistenceObject { OuterPersistenceObject = parentNode, InnerPersistenceObject = parentNode } : null;
        }

        public override Object GetCreatePersistenceObject(IModelItemInternal item, Boolean createIfNull)
        {
            if (isFlatCollection && Enabled && item != null && item.PersistenceObject == null && createIfNull)
            {
                // The entries of a flat collection hang in the owning item's element.
                IModelItemInternal parentItem = item.ParentObject.ParentObject as IModelItemInternal;
                item.PersistenceObject = parentItem.PersistenceObject;
            }
            return base.GetCreatePersistenceObject(item, createIfNull);
        }

        public override IModelItem Load(IModelItemInternal item)
        {
            IListMapModelItemInternal list = (IListMapModelItemInternal)item;
            XmlNode listNode = item.PersistenceObject as XmlNode;
            // Entries are read only into an empty list, so a second load does not add them twice.
            if (listNode != null && list.Count == 0)
            {
                // The matching elements are copied with ToList first. Only direct child elements
                // whose name equals sourceItemPropertyName count, in document order, and other
                // children are ignored.
                foreach (XmlNode entryNode in listNode.ChildNodes.OfType<XmlElement>().Where(node => node.Name == sourceItemPropertyName).ToList())
                {
                    ListMapModelItemType listType = (ListMapModelItemType)ItemType;
                    ModelItemProperty entryProperty = new ModelItemProperty(listType.ElementPropertyType, list, false);
                    // The entry's own element becomes its inner persistence object, and the list's
                    // element becomes the outer one.
                    IModelItemInternal entry = (IModelItemInternal)elementSerializer.Create(entryProperty,
                        new PersistenceObject { OuterPersistenceObject = listNode, InnerPersistenceObject = entryNode });
                    // The property holds the entry and is marked loaded before the entry's own
                    // load runs.
                    entryProperty.ValueInternal = entry;
                    entryProperty.Loaded = true;
                    elementSerializer.Load(entry);
                    list.AddInternal(entry);
                }
            }
            return base.Load(item);
        }

        public override void Commit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            IListMapModelItemInternal list = (IListMapModelItemInternal)item;
            XmlNode listNode = GetCreatePersistenceObject(item, true) as XmlNode;
            XmlNode parentNode = GetParentPersistenceObject(parentProperty) as XmlNode;
            // A list element created on first commit has no parent yet, so it is hung under the
            // parent's element once. For a flat collection listNode is the parent's element, so
            // nothing is appended.
            if (listNode != null && listNode.ParentNode == null && parentNode != null && listNode != parentNode)
            {
                parentNode.AppendChild(listNode);
            }
            List<IModelItemInternal> entries = list.Cast<IModelItemInternal>().ToList();
            if (listNode != null)
            {
                // Entries removed from the list lose their elements.
                HashSet<Object> kept = new HashSet<Object>(entries.Select(entry => entry.PersistenceObject).Where(node => node != null));
                // Entries are matched to elements by reference. For entries whose elements are a
                // and b, with a stale element c also present, only c is removed.
                foreach (XmlNode entryNode in listNode.ChildNodes.OfType<XmlElement>().Where(node => node.Name == sourceItemPropertyName && !kept.Contains(node)).ToList())
                {
                    listNode.RemoveChild(entryNode);
                }
            }
            foreach (IModelItemInternal entry in entries)
            {
                IModelPropertyInternal entryProperty = entry.ParentObject as IModelPropertyInternal;
                // When PreprocessCommit returns false the entry is not written, but its existing
                // element is still moved into order below.
                if (elementSerializer.PreprocessCommit(entry, entryProperty))
                {
                    elementSerializer.Commit(entry, entryProperty);
                    elementSerializer.PostprocessCommit(entry, entryProperty);
                }
                XmlNode entryNode = entry.PersistenceObject as XmlNode;
                // AppendChild on a child that is already present moves it to the end. With
                // elements b, a and list [a, b], appending a gives b, a, and then appending b
                // gives a, b.
                if (listNode != null && entryNode != null)
                {
                    // Appending again keeps the elements in the list's order.
                    listNode.AppendChild(entryNode);
                }
            }
            // The list is marked clean only after every entry has been handled.
            item.Modified = false;
            item.NeverCommitted = false;
        }
    }
}
