/*
 * Handles a property whose item persistence object is the property's own element, not the parent
 * item's. Load reuses the base logic, because GetXmlElement returns that node itself. Commit
 * rewrites the node's type tag and inner text in place. It never creates or removes the element
 * and does no default-value check.
 */
using System;
using System.Linq;
using System.Xml;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlSimpleInnerTextValuePropertySerializer : XmlSimpleElementValuePropertySerializer
    {
        public XmlSimpleInnerTextValuePropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer subModelItemSerializer) :
            base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }

        protected override XmlElement GetXmlElement(XmlNode parentXmlNode, IModelPropertyInternal property)
        {
            // A node that is not an XmlElement gives null, so the base Load assigns the property
            // type's default.
            return parentXmlNode as XmlElement;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            if (property.Modified || property.NeverCommitted)
            {
                ModelVariantValueProperty variantProp = property as ModelVariantValueProperty;

                IModelItemInternal item = property.ParentObject as IModelItemInternal;
                Object persistenceObject = item.PersistenceObject;
                XmlElement xmlElement = persistenceObject as XmlElement;  // here the XmlElement is the current property XmlElement, not the parent item's, as in the other XmlElement property serializers

                // Without a SourceDataType the variant property's own type picks the tag, so the
                // property must then be a ModelVariantValueProperty.
                DataType xmlDataType = this.SourceDataType;
                if (xmlDataType == DataType.Unspecified)
                {
                    xmlDataType = variantProp.DataType;
                }

                // Removing the old tag first means an untagged type leaves the element with no tag
                // rather than a stale one.
                xmlElement.RemoveAttribute("dt:dt");
                XmlAttribute xmlAttribute = CreateXmlAttribute(xmlElement, xmlDataType);
                if (xmlAttribute != null)
                {
                    xmlElement.Attributes.Append(xmlAttribute);
                }

                Object sValue = property.Value;
                // The test compares against the property type's declared type, but the conversion
                // starts from the variant's current type.
                if (xmlDataType != PropertyType.DataType)
                {
                    sValue = CafeConvert.ToValue(sValue, variantProp.DataType, xmlDataType);
                }
                sValue = ProcessValueBeforeWrite(sValue);

                // The value is written even when it equals the default, unlike the base class,
                // which may drop the element.
                xmlElement.InnerText = CafeConvert.ToValue(sValue, xmlDataType, DataType.String) as String;

                property.Modified = false;
                property.NeverCommitted = false;
                property.MarkedForDelete = false;
            }
        }
    }
}
