/*
 * Gives each part of the draft item repository a GUID-style Id string and a Name string. The Names
 * equal property names of IDraftItemRepository; for example, NameHourlyRates is "HourlyRates",
 * which matches the HourlyRates collection. The class holds only constants, and C# copies const
 * values into the code that reads them, so callers must be rebuilt after a value changes.
 */
using System;
using System.Security.Permissions;

namespace FenteNor.Latte.Model.Constants
{
	/// <summary>
	/// The <b>DraftItemRepositoryConstants</b> class provides
	/// the <b>Id</b> properties that are required to identify the
	/// <b>CrossPlatformTestResults</b> group in the test repository of the <b>PELNEBEX</b> test suite.
	/// </summary>
	/// <remarks>
	/// This file is part of the implementation of the cross-platform
	/// <b>Latte Object Model</b>.
	/// For further information please refer to
	/// "FenteNor4 Developer's Guide - The Latte Object Model.pptx".
	/// </remarks>
	public class DraftItemRepositoryConstants
	{
		/// <summary>
		/// Each Id pairs with the Name constant of the same suffix below, for example IdActivities
		/// with NameActivities and IdProductCode with NameProductCode. When an entry is added, keep
		/// the Id and Name lists in step.
		/// </summary>
		public const string IdActivities								= "C8DE89D7-2546-4F9D-8FE7-F1331F9E80FE";
		public const string IdFavoriteActivities						= "8CDCDB4E-8FD5-4A5E-9579-86DED3F93A5D";
		public const string IdWorkTypes									= "2B45F8FB-C708-4C9C-9F5F-F114D25FD5CA";
		public const string IdProjects									= "ECFEA5DB-CB29-4822-BFC6-01AF5550CC9A";
		public const string IdPersons									= "995FE45D-672F-4F8C-983E-4CD4FAEB85BB";
		public const string IdHourlyRates								= "ADF89D4F-1584-4B6D-9637-ED56F661ED76";
		public const string IdHourlyRateExceptions						= "6898466E-1B1A-4F8E-B7AC-D5050E6CD481";
		public const string IdVersionNumber								= "21623483-2FB3-42EE-9543-EA1BA343DA8B";
		public const string IdProductCodeNumber							= "20A5C120-1E53-4D28-BA8B-690CF13F15A0";
		public const string IdProductCode								= "0FF84D36-5F82-40FB-9A0A-705AC4CF8F58";
		/// <summary>
		/// Each Name matches an IDraftItemRepository member name exactly; for example,
		/// NameWorkTypes is "WorkTypes" and lines up with the WorkTypes collection.
		/// </summary>
		public const string NameActivities								= "Activities";
		public const string NameFavoriteActivities						= "FavoriteActivities";
		public const string NameWorkTypes								= "WorkTypes";
		public const string NameProjects								= "Projects";
		public const string NamePersons									= "Persons";
		public const string NameHourlyRates								= "HourlyRates";
		public const string NameHourlyRateExceptions					= "HourlyRateExceptions";
		public const string NameVersionNumber							= "VersionNumber";
		public const string NameProductCodeNumber						= "ProductCodeNumber";
		public const string NameProductCode								= "ProductCode";
	}
}
