using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Utility;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Utility;
using FenteNor.Latte.Model;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Adds nothing to LeaveTypeXmlSerializer; it only gives shared leave types a type of their
	/// own.
	/// </summary>
	public class SharedLeaveTypeXmlSerializer : LeaveTypeXmlSerializer
	{
		public SharedLeaveTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
		}
	}
}
