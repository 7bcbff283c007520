/*
 * Maps one simple property to an attribute, named by PersistenceName, on the owning item's XML
 * element. Load reads the attribute text and converts it from string to the property's data type.
 * If the property already holds a ModelVersionNumber, Load parses the text into that object
 * instead of replacing it. Commit converts the value back to a string and writes, creates or
 * removes the attribute. Both end by resetting the property's state flags so that the XML and the
 * model are in step.
 */
using System;
using System.Linq;
using System.Xml;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlSimpleAttributeValuePropertySerializer : AbstractModelPropertySerializer
    {
        public XmlSimpleAttributeValuePropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer subModelItemSerializer) :
            base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }

        public override void Load(IModelPropertyInternal property)
        {
            // For this serializer the item's PersistenceObject is the item's own element, and the
            // property is one attribute on it.
            IModelItemInternal item = property.ParentObject as IModelItemInternal;
            XmlElement xmlElement = item.PersistenceObject as XmlElement;
            // With no element nothing is read, but the flags below are still reset, so the
            // property keeps the value it already had.
            if (xmlElement != null)
            {
                // GetAttribute returns an empty string, not null, for a missing attribute, so an
                // absent attribute is converted as empty text.
                String propValue = xmlElement.GetAttribute(PersistenceName);
                ModelVersionNumber modelVersionNumber = property.ValueInternal as ModelVersionNumber;
                // A version number is updated in place, so its own Modified flag has to be cleared
                // here as well as the property's.
                if (modelVersionNumber == null)
                {
                    property.ValueInternal = CafeConvert.ToValue(propValue, DataType.String, property.PropertyType.DataType);
                }
                else
                {
                    modelVersionNumber.Parse(propValue);
                    modelVersionNumber.Modified = false;
                }
            }
            property.Loaded = true;
            property.Modified = false;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            // Only properties that changed, or were never written, touch the XML, so committing an
            // unchanged loaded property leaves the element as it is.
            if (property.Modified || property.NeverCommitted)
            {
                IModelItemInternal item = property.ParentObject as IModelItemInternal;
                Object persistenceObject = item.PersistenceObject;
                XmlElement xmlElement = persistenceObject as XmlElement;
                XmlAttribute xmlAttribute = xmlElement.GetAttributeNode(PersistenceName);
                String attributeValue = null;
                attributeValue = CafeConvert.ToValue(property.Value, PropertyType.DataType, DataType.String) as String;
                // A null or empty converted value removes the attribute instead of writing it
                // empty, and reading it back yields empty text through GetAttribute.
                if (!String.IsNullOrEmpty(attributeValue))
                {
                    if (xmlAttribute == null)
                    {
                        xmlAttribute = xmlElement.OwnerDocument.CreateAttribute(PersistenceName);
                        xmlElement.Attributes.Append(xmlAttribute);
                    }
                    if (xmlAttribute != null)
                    {
                        xmlAttribute.InnerText = attributeValue;
                    }
                }
                else
                {
                    if (xmlAttribute != null)
                    {
                        xmlElement.RemoveAttribute(PersistenceName);
                    }
                }

                // With the flags cleared, a second Commit with no change in between does nothing.
                property.Modified = false;
                property.NeverCommitted = false;
                property.MarkedForDelete = false;
            }
        }
	}
}
