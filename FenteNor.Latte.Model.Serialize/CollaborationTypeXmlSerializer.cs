/*
 * Maps a collaboration type to XML child nodes: id, localized names, visibility, creation date,
 * the solo-effort and interrupting flags, and the UTC modification date, all with
 * DataType.Unspecified. The visible, solo-effort and interrupting properties are registered with
 * true as the fourth argument; the rest pass false.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class CollaborationTypeXmlSerializer
		:
		XmlModelItemSerializer
	{
		public CollaborationTypeXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
				CafeModelConstants.IdId,
				XmlNames.nodeId,
				null,
				false,
				DataType.Unspecified);

			Type localizedStringPropertySerializerType =
						typeof(XmlLocalizedStringPropertySerializer);

			// Names are the only property using the localized string serializer; every other node
			// passes null as the serializer type.
			this.AddXmlModelPropertySerializer(
				CategoryConstants.IdNames,
				XmlNames.nodeName,
				localizedStringPropertySerializerType,
				false,
				DataType.Unspecified);

			Boolean allowPersist = true;

			this.AddXmlModelPropertySerializer(
				CategoryConstants.IdIsVisible,
				XmlNames.nodeVisible,
				null,
				allowPersist,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CategoryConstants.IdCreationDate,
				XmlNames.nodeCreationDate,
				null,
				false,
				DataType.Unspecified);

			Boolean allowPersist2 = true;

			this.AddXmlModelPropertySerializer(
				CollaborationTypeConstants.IdIsSoloEffort,
				XmlNames.nodeSoloEffort,
				null,
				allowPersist2,
				DataType.Unspecified);

			Boolean allowPersist3 = true;

			this.AddXmlModelPropertySerializer(
				CollaborationTypeConstants.IdIsInterrupting,
				XmlNames.nodeInterrupting,
				null,
				allowPersist3,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CategoryConstants.IdModificationDateUtc,
				XmlNames.nodeModificationDateUTC,
				null,
				false,
				DataType.Unspecified);
		}
	}
}
