/*
 * Holds the element and attribute names of the Latte data files as string constants, grouped by
 * use: three attributes, the fields every category has, pairs of collection and entry elements,
 * and the fields of dated entries. Renaming a value changes the file format, so elements written
 * under the old name no longer match.
 */
namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Element and attribute names of the Latte XML files.
	/// </summary>
	public static class XmlNames
	{
		public const string attributeDayOfYear = "dayOfYear";
		public const string attributeProductCode = "productCode";
		public const string attributeTipVersion = "tipVersion";

		/// <summary>
		/// These match the literals passed by CustomizableCategoryXmlSerializer, so the two must
		/// change together.
		/// </summary>
		public const string nodeId = "Id";
		public const string nodeName = "Name";
		public const string nodeVisible = "Visible";
		public const string nodeComment = "Comment";
		public const string nodeCreationDate = "CreationDate";
		public const string nodeModificationDateUTC = "ModificationDateUTC";
		public const string nodeSoloEffort = "SoloEffort";
		public const string nodeInterrupting = "Interrupting";

		/// <summary>
		/// In each pair, the plural name is the container element and the singular name is the
		/// element of each entry inside it.
		/// </summary>
		public const string nodeWorkTypes = "WorkTypes";
		public const string nodeWorkType = "WorkType";
		public const string nodeProjects = "Projects";
		public const string nodeProject = "Project";
		public const string nodeCollaborationTypes = "CollaborationTypes";
		public const string nodeCollaborationType = "CollaborationType";
		public const string nodePersons = "Persons";
		public const string nodePerson = "Person";
		public const string nodeLeaveTypes = "LeaveTypes";
		public const string nodeLeaveType = "LeaveType";
		public const string nodeHourlyRates = "HourlyRates";
		public const string nodeHourlyRate = "HourlyRate";
		public const string nodeDayOfWeekDescriptors = "DayOfWeekDescriptors";
		public const string nodeDayOfWeekDescriptor = "DayOfWeekDescriptor";

		/// <summary>
		/// Date and Type plus the leave and public holiday fields; each time field has a matching
		/// unit field.
		/// </summary>
		public const string nodeDate = "Date";
		public const string nodeType = "Type";
		public const string nodeFlag = "Flag";
		public const string nodeLeaveTypeId = "LeaveTypeId";
		public const string nodeLeaveComment = "LeaveComment";
		public const string nodeAnnualLeaveYear = "AnnualLeaveYear";
		public const string nodeLeaveTime = "LeaveTime";
		public const string nodeLeaveTimeUnit = "LeaveTimeUnit";
		public const string nodePublicHolidayName = "PublicHolidayName";
		public const string nodePublicHolidayDescription = "PublicHolidayDescription";
		public const string nodePublicHolidayTime = "PublicHolidayTime";
		public const string nodePublicHolidayTimeUnit = "PublicHolidayTimeUnit";
	}
}
