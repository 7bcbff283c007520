/*
 * Base for per-type XML item serializers. It registers property serializers and creates XML
 * elements for items. AddXmlModelPropertySerializer registers a simple property serializer,
 * element-based by default, and sets SaveDefaultValue and SourceDataType on it.
 * AddXmlModelItemListMapPropertySerializer wires a child list by linking a list-map item
 * serializer and a ModelItemPropertySerializer to each other. GetCreatePersistenceObject creates
 * an item's element on demand, named after the persistence name of the property serializer it
 * hangs under.
 */
using System;
using System.Xml;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlModelItemSerializer : ModelItemSerializer
    {
        public XmlModelItemSerializer(IModelItemType modelItemType) :
            base(modelItemType)
        {
        }

        protected IModelPropertySerializer AddXmlModelPropertySerializer(String propertyTypeId, String sourcePropertyName, 
            Type propertySerializerType = null, Boolean saveDefaultValue = false, 
            DataType xmlDataType = DataType.Unspecified)
        {
            if (propertySerializerType == null)
            {
                // With no type given, the property becomes a typed child element through
                // XmlSimpleElementValuePropertySerializer.
                propertySerializerType = defaultXmlValuePropertySerializerType;
            }
            IModelPropertySerializer modelPropertySerializer = base.AddModelPropertySerializer(propertyTypeId, sourcePropertyName,
                propertySerializerType, false);

            // The options are applied to the returned serializer instance, so they reach whichever
            // type was created from propertySerializerType.
            modelPropertySerializer.SaveDefaultValue = saveDefaultValue;
            // Example: passing String for an int property stores the text tagged "string",
            // converted from int on Commit.
            modelPropertySerializer.SourceDataType = xmlDataType;

            return modelPropertySerializer;
        }

        protected IModelPropertySerializer AddXmlModelPropertySerializer(Guid propertyTypeId, String sourcePropertyName,
            Type propertySerializerType = null, Boolean saveDefaultValue = false,
            DataType xmlDataType = DataType.Unspecified)
        {
            return AddXmlModelPropertySerializer(GuidToId(propertyTypeId), sourcePropertyName, propertySerializerType, saveDefaultValue, xmlDataType);
        }

        protected void AddXmlModelItemListMapPropertySerializer(Guid propertyTypeId, String sourcePropertyName, String sourceItemPropertyName,
            Type nativeTypeInListMapModelItem, Type nativeItemSerializerType,
            Boolean isFlatCollection = false, Boolean deleteWithParent = false)
        {
            AddXmlModelItemListMapPropertySerializer(GuidToId(propertyTypeId), sourcePropertyName, sourceItemPropertyName,
                nativeTypeInListMapModelItem, nativeItemSerializerType, isFlatCollection, deleteWithParent);
        }

        protected void AddXmlModelItemListMapPropertySerializer(String propertyTypeId, String sourcePropertyName, String sourceItemPropertyName, 
            Type nativeTypeInListMapModelItem, Type nativeItemSerializerType,
            Boolean isFlatCollection = false, Boolean deleteWithParent = false)
        {
            // The property type must be a ModelItemPropertyType, and its ItemType is the type of
            // the list's entries.
            ModelItemPropertyType propertyType = ItemType.GetPropertyType(propertyTypeId) as ModelItemPropertyType;
            XmlListMapModelItemSerializer xmlListMapModelItemSerializer;
            ModelItemPropertySerializer propertySerializer;

            xmlListMapModelItemSerializer = new XmlListMapModelItemSerializer(
                propertyType.ItemType, sourceItemPropertyName,
                isFlatCollection,
                nativeTypeInListMapModelItem,
                nativeItemSerializerType,
                deleteWithParent);

            propertySerializer = new ModelItemPropertySerializer(propertyType, sourcePropertyName, this, xmlListMapModelItemSerializer);
            propertySerializer.DeleteWithParent = deleteWithParent;
            // The back link lets the child serializer reach the property serializer it hangs
            // under, as GetCreatePersistenceObject does with
            // ParentPropertySerializer.PersistenceName.
            xmlListMapModelItemSerializer.ParentPropertySerializer = propertySerializer;
            PropertySerializers.Add(propertySerializer);
        }

        public override Object GetCreatePersistenceObject(IModelItemInternal item, Boolean createIfNull)
        {
            Object xmlNodeCreated = null;
            // A disabled serializer or a null item yields null; an existing PersistenceObject is
            // returned unchanged.
            if (Enabled && (item != null))
            {
                xmlNodeCreated = item.PersistenceObject;
                if (xmlNodeCreated == null)
                {
                    if (createIfNull)
                    {
                        // The element name comes from the property serializer this item serializer
                        // is attached to, so ParentPropertySerializer must be set.
                        String persistenceName = ParentPropertySerializer.PersistenceName;
                        // The item's ParentObject is the property that holds it, and that
                        // property's ParentObject is the owning item, whose node supplies the
                        // document.
                        IModelItemInternal parentItem = item.ParentObject.ParentObject as IModelItemInternal;
                        XmlNode parentItemXmlNode = parentItem.PersistenceObject as XmlNode;
                        // The new element is created in the parent's document and stored on the
                        // item, but it is not appended to any node here.
                        XmlElement itemXmlNode = parentItemXmlNode.OwnerDocument.CreateElement(persistenceName);
                        item.PersistenceObject = itemXmlNode;
                        xmlNodeCreated = itemXmlNode;
                    }
                }
            }
            return xmlNodeCreated;
        }

        private static readonly Type defaultXmlValuePropertySerializerType = typeof(XmlSimpleElementValuePropertySerializer);
    }
}
