using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Fields saved for a collaboration type. Visible, solo effort and interrupting are registered
	/// with persistence allowed, while the other fields are not.
	/// </summary>
	public class CollaborationTypeXmlSerializer
		:
		XmlModelItemSerializer
	{
		public CollaborationTypeXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
				SDLatteStub.CategoryIdPropertyId,
				XmlNames.nodeId,
				null,
				false,
				DataType.None);

			Type localizedStringPropertySerializerType =
						typeof(XmlLocalizedStringPropertySerializer);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.AccessibleCategoryNamePropertyId,
				XmlNames.nodeName,
				localizedStringPropertySerializerType,
				false,
				DataType.None);

			Boolean allowPersist = true;

			this.AddXmlModelPropertySerializer(
				SDLatteStub.AccessibleCategoryVisiblePropertyId,
				XmlNames.nodeVisible,
				null,
				allowPersist,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.DateStampedCreationDatePropertyId,
				XmlNames.nodeCreationDate,
				null,
				false,
				DataType.None);

			Boolean allowPersist2 = true;

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CollaborationTypeSoloEffortPropertyId,
				XmlNames.nodeSoloEffort,
				null,
				allowPersist2,
				DataType.None);

			Boolean allowPersist3 = true;

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CategoryInterruptingPropertyId,
				XmlNames.nodeInterrupting,
				null,
				allowPersist3,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.DateStampedModificationDateUTCPropertyId,
				XmlNames.nodeModificationDateUTC,
				null,
				false,
				DataType.None);
		}
	}
}
