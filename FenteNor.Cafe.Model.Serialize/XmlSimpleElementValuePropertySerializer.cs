/*
 * Stores a simple property as a child element of the item's node, named by PersistenceName. The
 * value goes in the element's inner text, and a "dt:dt" attribute tags its data type. Load reads
 * that tag to pick the source type and then converts the text to the property's model type. Commit
 * picks the XML type (SourceDataType, else the model type), creates the element with its tag when
 * needed and writes the converted text. It removes the element instead when IsXmlIgnorableValue
 * says the value need not be stored. GetXmlElement, IsXmlIgnorableValue and the two Process hooks
 * are virtual, so subclasses can change where the element is found and how values are transformed
 * on the way in and out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;

namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlSimpleElementValuePropertySerializer : AbstractModelPropertySerializer
    {
        public XmlSimpleElementValuePropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer itemSerializer) :
            base(propertyType, persistenceName, parentItemSerializer, itemSerializer)
        {
            // The static map is filled by the first constructor call and shared by all instances.
            // It gives the tag written for each XML data type.
            if (xmlDataTypeNameMap == null)
            {
                xmlDataTypeNameMap = new Dictionary<DataType, string>();
                xmlDataTypeNameMap.Add(DataType.Boolean, "Boolean");
                xmlDataTypeNameMap.Add(DataType.Decimal, "r4");
                xmlDataTypeNameMap.Add(DataType.Integer, "int");
                xmlDataTypeNameMap.Add(DataType.Date, "date");
                // Both date-time model types are written as "dateTime", but Load maps that tag
                // back only to DateTimeUtc.
                xmlDataTypeNameMap.Add(DataType.DateTimeUtc, "dateTime");
                xmlDataTypeNameMap.Add(DataType.DateTime, "dateTime");
                // Durations are tagged "int", so they read back with Integer as the source type.
                xmlDataTypeNameMap.Add(DataType.Duration, "int");
                xmlDataTypeNameMap.Add(DataType.String, "string");
                xmlDataTypeNameMap.Add(DataType.Time, "time");
            }
        }

        public override void Load(IModelPropertyInternal property)
        {
            IModelPropertyType propertyType = property.PropertyType;

            // A variant property carries its own data type. Load sets it from the tag so that a
            // later Commit writes the same tag again.
            ModelVariantValueProperty variantProp = property as ModelVariantValueProperty;

            IModelItemInternal item = property.ParentObject as IModelItemInternal;
            XmlNode xmlNode = item.PersistenceObject as XmlNode;
            // GetXmlElement is the hook a subclass overrides; here it is the child element named
            // PersistenceName.
            XmlElement xmlElement = GetXmlElement(xmlNode, property);
            if (xmlElement != null)
            {
                // The attribute is looked up by its qualified name "dt:dt", which is the name
                // CreateXmlAttribute gives it.
                String dt = xmlElement.GetAttribute("dt:dt");
                string rawValue = xmlElement.InnerText;

                Object sValue = null;
                DataType dataType = DataType.Unspecified;
                DataType modelValueDataType = propertyType.DataType;

                // The tag only chooses the source type for conversion. The target is always the
                // property's model type, passed as modelValueDataType below.
                if (dt == "string")
                {
                    dataType = DataType.String;
                }
                else if (dt == "Boolean")
                {
                    dataType = DataType.Boolean;
                }
                else if (dt == "date")
                {
                    dataType = DataType.Date;
                }
                else if (dt == "dateTime")
                {
                    dataType = DataType.DateTimeUtc;
                }
                else if (dt == "r4")
                {
                    dataType = DataType.Decimal;
                }
                else if (dt == "int")
                {
                    dataType = DataType.Integer;
                }
                else if (dt == "time")
                {
                    dataType = DataType.Time;
                }
                else
                {
                    // Any other tag throws, including a missing attribute, which GetAttribute
                    // returns as an empty string.
                    throw new ModelException(CafeModelErrorCodes.UnsupportedXmlDataType, dt);
                }
                sValue = CafeConvert.ToTechnicalDataType(rawValue, TechnicalDataType.DotNetXml, TechnicalDataType.System, dataType, modelValueDataType);

                // LANGUAGE-BASED STRING: Save default as empty string
                if ((modelValueDataType == DataType.String) && (sValue != null) 
                    && SaveDefaultValue 
                    && (propertyType.DefaultValue == null) 
                    && sValue.Equals("")
                   )
                {
                    sValue = propertyType.DefaultValue;
                }

                if (variantProp != null)
                {
                    variantProp.DataType = dataType;
                }
                property.ValueInternal = ProcessValueAfterRead(sValue);
            }
            else
            {
                // No element means the value was not stored, for example because Commit skipped it
                // as equal to the default, so the type's default is restored.
                property.ValueInternal = property.PropertyType.DefaultValue;
            }

            property.Modified = false;
            property.Loaded = true;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            if (property.Modified || property.NeverCommitted)
            {
                ModelVariantValueProperty variantProp = property as ModelVariantValueProperty;

                IModelItemInternal item = property.ParentObject as IModelItemInternal;
                Object persistenceObject = item.PersistenceObject;
                XmlNode xmlNode = persistenceObject as XmlNode;

                // The existing element is found first, because Commit either rewrites it or
                // removes it.
                XmlElement xmlElement = GetXmlElement(xmlNode, property);

                if (!IsXmlIgnorableValue(property)) 
                {
                    DataType modelValueDataType = PropertyType.DataType;
                    if (variantProp != null)
                    {
                        modelValueDataType = variantProp.DataType;
                    }

                    // SourceDataType comes from the xmlDataType argument of
                    // XmlModelItemSerializer.AddXmlModelPropertySerializer; Unspecified means the
                    // value is stored in its model type.
                    DataType xmlDataType = this.SourceDataType;
                    if (xmlDataType == DataType.Unspecified)
                    {
                        xmlDataType = modelValueDataType;
                    }

                    if (xmlElement == null)
                    {
                        // CreateXmlAttribute returns null for a type without a tag in the map. In
                        // that case no element is created and nothing is written.
                        XmlAttribute xmlAttribute = CreateXmlAttribute(xmlNode, xmlDataType);
                        if (xmlAttribute != null)
                        {
                            xmlElement = xmlNode.OwnerDocument.CreateElement(PersistenceName);
                            xmlElement.Attributes.Append(xmlAttribute);
                            xmlNode.AppendChild(xmlElement);
                        }
                    }
                    if (xmlElement != null)
                    {
                        // A variant property's data type may have changed since the element was
                        // written, so its tag is written anew.
                        if (variantProp != null)
                        {
                            xmlElement.RemoveAttribute("dt:dt");
                            XmlAttribute xmlAttribute = CreateXmlAttribute(xmlNode, xmlDataType);
                            if (xmlAttribute != null)
                            {
                                xmlElement.Attributes.Append(xmlAttribute);
                            }
                        }
                        Object sValue = property.Value;
                        // Example: an int property with SourceDataType String is first
                        // converted from int to string here, then from string to string for the
                        // inner text.
                        if (xmlDataType != modelValueDataType)
                        {
                            sValue = CafeConvert.ToValue(sValue, modelValueDataType, xmlDataType);
                        }
                        sValue = ProcessValueBeforeWrite(sValue);

                        xmlElement.InnerText = CafeConvert.ToValue(sValue, xmlDataType, DataType.String) as String;
                    }
                }
                else
                {
                    if (xmlElement != null)
                    {
                        // Removing a stored element makes the next Load fall back to the property
                        // type's default.
                        xmlNode.RemoveChild(xmlElement);
                    }
                }

                property.Modified = false;
                property.NeverCommitted = false;
                property.MarkedForDelete = false;
            }
        }

        protected virtual XmlElement GetXmlElement(XmlNode parentXmlNode, IModelPropertyInternal property)
        {
            return parentXmlNode.SelectSingleNode(PersistenceName) as XmlElement;
        }

        /// <summary>
        /// With SaveDefaultValue set nothing is ignorable. Otherwise a null value, or one equal to
        /// the default, is skipped. Strings skip only null, so an empty string is still written.
        /// Each case unboxes the value and the default to the same CLR type, so the default must be
        /// a non-null value of exactly that type. Example: an int property with default 0 and value
        /// 0 is ignorable, so Commit removes its element.
        /// </summary>
        protected virtual bool IsXmlIgnorableValue(IModelPropertyInternal property)
        {
            bool ignorableValue = false; 
            if (SaveDefaultValue)
            {
                ignorableValue = false;
            }
            else
            {
                IModelPropertyType propertyType = property.PropertyType;
                switch (propertyType.DataType)
                {
                    case DataType.Boolean:           
                        ignorableValue = (property.Value == null) || ((Boolean)property.Value == (Boolean)propertyType.DefaultValue);
                        break;
                    case DataType.Date:
                        ignorableValue = (property.Value == null) || ((DateTime)(property.Value) == (DateTime)propertyType.DefaultValue);
                        break;
                    case DataType.DateTimeUtc:
                        ignorableValue = (property.Value == null) || ((DateTime)(property.Value) == (DateTime)propertyType.DefaultValue);
                        break;
                    case DataType.DateTime:
                        ignorableValue = (property.Value == null) || ((DateTime)(property.Value) == (DateTime)propertyType.DefaultValue);
                        break;
                    case DataType.Decimal:
                        ignorableValue = (property.Value == null) || ((Decimal)(property.Value) == (Decimal)propertyType.DefaultValue);
                        break;
                    case DataType.Duration:
                        ignorableValue = (property.Value == null) || ((Int32)(property.Value) == (Int32)propertyType.DefaultValue);
                        break;
                    case DataType.Integer:
                        ignorableValue = (property.Value == null) || ((Int32)(property.Value) == (Int32)propertyType.DefaultValue);
                        break;
                    case DataType.String:
                        ignorableValue = (property.Value == null);
                        break;
                    case DataType.Time:
                        ignorableValue = (property.Value == null) || ((TimeSpan)(property.Value) == (TimeSpan)propertyType.DefaultValue);
                        break;
                    default:
                        ignorableValue = (property.Value == null);
                        break;
                }
            }

            return ignorableValue;
        }

        /// <summary>
        /// Identity here; subclasses can transform the value that Load converted before it is
        /// assigned.
        /// </summary>
        protected virtual Object ProcessValueAfterRead(Object value)
        {
            return value;
        }

        /// <summary>
        /// Identity here; subclasses can transform the value after type conversion and before it is
        /// turned into inner text.
        /// </summary>
        protected virtual Object ProcessValueBeforeWrite(Object value)
        {
            return value;
        }

        /// <summary>
        /// Returns null for a data type with no tag, and callers treat that as "write no tag".
        /// </summary>
        protected XmlAttribute CreateXmlAttribute(XmlNode parentXmlNode, DataType xmlDataType)
        {
            XmlAttribute xmlAttrDt = null;
            String xmlDtName = null;
            if (xmlDataTypeNameMap.TryGetValue(xmlDataType, out xmlDtName))
            {
                // The prefix "dt", local name "dt" and the datatypes namespace URN give the
                // qualified name "dt:dt" that Load reads back.
                xmlAttrDt = parentXmlNode.OwnerDocument.CreateAttribute("dt", "dt", "urn:schemas-microsoft-com:datatypes");
                xmlAttrDt.Value = xmlDtName;
            }

            return xmlAttrDt;
        }

        private static IDictionary<DataType, String> xmlDataTypeNameMap;
	}
}
