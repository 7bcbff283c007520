/*
 * Serializes an enum property as a child element named PersistenceName whose text is the enum
 * value's name (flags as a comma-separated list of names).
 */
using System;
using System.Xml;

namespace FenteNor.Cafe.Model.Serialize
{
    /// <summary>
    /// A missing element, or one with empty text, loads as the property type's DefaultValue. A null
    /// value is written as empty text, so it reads back as that default.
    /// </summary>
    public class XmlModelEnumValuePropertySerializer : AbstractModelPropertySerializer
    {
        public XmlModelEnumValuePropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer subModelItemSerializer) :
            base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }

        private Type EnumType
        {
            get
            {
                ModelPropertyType modelPropertyType = PropertyType as ModelPropertyType;
                // Without an EnumType on the property type, the runtime type of DefaultValue is
                // used, so that default must be a value of the enum.
                return modelPropertyType != null && modelPropertyType.EnumType != null ? modelPropertyType.EnumType : PropertyType.DefaultValue.GetType();
            }
        }

        public override void Load(IModelPropertyInternal property)
        {
            XmlNode xmlNode = (property.ParentObject as IModelItemInternal).PersistenceObject as XmlNode;
            // The indexer returns the first child element with that name, or null.
            XmlElement xmlElement = xmlNode != null ? xmlNode[PersistenceName] : null;
            // Enum.Parse is case-sensitive and also accepts numeric text. A name it does not know
            // throws ArgumentException.
            property.ValueInternal = xmlElement != null && xmlElement.InnerText.Length > 0
                ? Enum.Parse(EnumType, xmlElement.InnerText)
                : PropertyType.DefaultValue;
            property.Modified = false;
            property.Loaded = true;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            // The element is written only for a changed, never-committed or marked property, yet
            // both flags are cleared in every case.
            if (property.Modified || property.NeverCommitted || property.MarkedForCommit)
            {
                XmlNode xmlNode = (property.ParentObject as IModelItemInternal).PersistenceObject as XmlNode;
                XmlElement xmlElement = xmlNode[PersistenceName];
                if (xmlElement == null)
                {
                    // The element is created on first write, as the last child of the item's
                    // element.
                    xmlElement = (XmlElement)xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement(PersistenceName));
                }
                xmlElement.InnerText = property.ValueInternal != null ? property.ValueInternal.ToString() : string.Empty;
            }
            property.Modified = false;
            property.NeverCommitted = false;
        }
    }
}
