using System;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Defines the different serialization modes under Windows
    /// </summary>
    [Flags]
    public enum SerializeModeWin
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// The object will be serialized using classic XmlWriter.
        /// </summary>
        Xml = 1,
        /// <summary>
        /// The object will be serialized using classic XmlWriter in shared mode.
        /// </summary>
        SharedXml = 2,
        /// <summary>
        /// The object will be serialized using LinqToXml.
        /// </summary>
        XmlLinq = 3,
        /// <summary>
        /// The object will be serialized using LinqToXml in shared mode.
        /// </summary>
        SharedXmlLinq = 4,
    }
}
