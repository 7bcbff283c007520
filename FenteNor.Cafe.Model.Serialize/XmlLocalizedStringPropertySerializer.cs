/*
 * Stores a multi-language string as an element named PersistenceName. The element holds one "Item"
 * child per language, each with a "language" attribute, a "string" type tag and the text. Load
 * fills the ModelLocalizableString the property already holds from those children. Commit merges
 * the string's dictionary into the XML: matching Items are updated, new languages are appended and
 * Items for languages no longer present are deleted. When the string has no languages, Commit
 * removes the whole element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlLocalizedStringPropertySerializer : AbstractModelPropertySerializer
    {
        public XmlLocalizedStringPropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer) :
            base(propertyType, persistenceName, parent, subModelItemSerializer)
        {
        }

        public override void Load(IModelPropertyInternal property)
        {
            IModelItemInternal item = property.ParentObject as IModelItemInternal;
            XmlNode xmlNode = item.PersistenceObject as XmlNode;
            XmlElement xmlNodeLocalizableString = xmlNode.SelectSingleNode(PersistenceName) as XmlElement;
            if (xmlNodeLocalizableString != null)
            {
                // An element with no children leaves the property's value and Modified flag
                // unchanged; only Loaded is set below.
                if (0 < xmlNodeLocalizableString.ChildNodes.Count)
                {
                    // Load fills the current value in place, so the property must already hold a
                    // ModelLocalizableString instance.
                    ModelLocalizableString valueType = property.ValueInternal as ModelLocalizableString;
                    // Every child is cast to XmlElement and read whatever its name, while Commit
                    // only matches children named "Item".
                    foreach (XmlElement xmlElementItemLanguage in xmlNodeLocalizableString.ChildNodes)
                    {
                        String langKey = xmlElementItemLanguage.GetAttribute("language");
                        String langString = xmlElementItemLanguage.InnerText;
                        if (langKey != null)
                        {
                            valueType.SetString(langKey, langString);
                        }
                    }
                    // Both flags are cleared because the string's content now mirrors the XML.
                    valueType.Modified = false;
                    property.ValueInternal = valueType;
                    property.Modified = false;
                }
            }
            property.Loaded = true;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            if (property.Modified || property.NeverCommitted)
            {
                ModelLocalizableString modelLocStr = property.Value as ModelLocalizableString;
                // If the value is not a ModelLocalizableString, Commit writes nothing and leaves
                // the flags set.
                if (modelLocStr != null)
                {
                    IModelItemInternal item = property.ParentObject as IModelItemInternal;
                    Object persistenceObject = item.PersistenceObject;
                    XmlNode xmlNode = persistenceObject as XmlNode;
                    XmlElement xmlNodeLocalizableString = xmlNode.SelectSingleNode(PersistenceName) as XmlElement;

                    // A string with no languages takes the else branch, which drops the element
                    // completely.
                    if (0 < modelLocStr.Count)
                    {
                        if (xmlNodeLocalizableString == null)
                        {
                            xmlNodeLocalizableString = xmlNode.OwnerDocument.CreateElement(PersistenceName);
                            xmlNode.AppendChild(xmlNodeLocalizableString);
                        }

                        // Existing Items are indexed by their language attribute. If two share a
                        // language, the later one is kept in the index.
                        IDictionary<string, XmlElement> xmlElementItemLangs = new Dictionary<string, XmlElement>();
                        foreach (XmlElement childNode in xmlNodeLocalizableString.ChildNodes)
                        {
                            if (childNode.Name == "Item")
                            {
                                string langKey = childNode.GetAttribute("language");
                                xmlElementItemLangs[langKey] = childNode;
                            }
                        }


                        if (modelLocStr.Dictionary != null)
                        {
                            foreach (KeyValuePair<String, String> kvp in modelLocStr.Dictionary)
                            {
                                String langKey = kvp.Key;
                                String langValue = kvp.Value;
                                if (langKey != null)
                                {
                                    XmlElement xmlNodeItem = null;
                                    // Example: the XML holds en and de and the dictionary holds en
                                    // and fr. The en Item is updated, a fr Item is appended, and
                                    // de stays in the index to be removed below.
                                    if (!xmlElementItemLangs.TryGetValue(langKey, out xmlNodeItem))
                                    {
                                        xmlNodeItem = xmlNode.OwnerDocument.CreateElement("Item");
                                        xmlNodeItem.SetAttribute("language", langKey);
                                        XmlAttribute xmlNodeDataType = xmlNode.OwnerDocument.CreateAttribute("dt", "dt",
                                            "urn:schemas-microsoft-com:datatypes");
                                        xmlNodeDataType.Value = "string";
                                        xmlNodeItem.Attributes.Append(xmlNodeDataType);
                                        xmlNodeLocalizableString.AppendChild(xmlNodeItem);
                                    }
                                    xmlNodeItem.InnerText = langValue;
                                    // Handled languages leave the index, so after the loop it
                                    // holds only Items for languages the string no longer has.
                                    xmlElementItemLangs.Remove(langKey);
                                }
                            }
                        }

                        foreach (KeyValuePair<string, XmlElement> item2Remove in xmlElementItemLangs)
                        {
                            xmlNodeLocalizableString.RemoveChild(item2Remove.Value);
                        }

                        // The string's own flag is cleared here, while the property flags below
                        // are cleared in both branches.
                        modelLocStr.Modified = false;
                    }
                    else
                    {
                        if (xmlNodeLocalizableString != null)
                        {
                            xmlNode.RemoveChild(xmlNodeLocalizableString);
                        }
                    }

                    property.Modified = false;
                    property.NeverCommitted = false;
                    property.MarkedForDelete = false;
                }
            }
        }
	}
}
