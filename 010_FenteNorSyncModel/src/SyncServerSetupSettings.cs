using FenteNor.Cafe.Model;
using System.Xml.Serialization;

namespace FenteNor.Sync.Model
{
	/// <summary>
	/// Each setting is keyed by a fixed identifier; changing one orphans values already stored
	/// under the old key.
	/// </summary>
	public class SyncServerSetupSettings : ModelItem, ISyncServerSetupSettings
	{
		#region Constants
		// The property type ids under which the serializers find the settings
		public const string PropertyNamePortNumber = "43AC0034-98A2-4006-AAE0-55BE85FE89DC";
		public const string PropertyNameUrlPrefix = "6EEC939B-8657-4F88-90E4-2DB1E1C8329D";
		public const string PropertyNameLanguageCode = "C619EAFA-C837-4F7C-9B9D-D9B469184C55";
		public const string PropertyNameVersionNumberAsString = "94882769-6CAF-40D8-A04F-01C629336D2E";
		#endregion

		#region Constructors
		public SyncServerSetupSettings( IModelProperty parentProperty, IModelItemType itemType ) 
			: base(parentProperty, itemType)
		{
		}
		#endregion

		#region ISyncServerSetupSettings implementation
		public int PortNumber           
		{
			get
			{
				// The int cast throws if no port value is stored, unlike the string properties
				// below, which return null.
				return (int) GetPropertyValue( "43AC0034-98A2-4006-AAE0-55BE85FE89DC" );
			}
			set
			{
				SetPropertyValue( "43AC0034-98A2-4006-AAE0-55BE85FE89DC", value, false );
			}
		}

		public string UrlPrefix
		{
			get
			{
				// The as cast yields null when the value is absent or is not a string, instead of
				// throwing.
				return GetPropertyValue( "6EEC939B-8657-4F88-90E4-2DB1E1C8329D" ) as string;
			}
			set
			{
				SetPropertyValue( "6EEC939B-8657-4F88-90E4-2DB1E1C8329D", value, false );
			}
		}

		public string LanguageCode		 
		{
			get
			{
				return GetPropertyValue( "C619EAFA-C837-4F7C-9B9D-D9B469184C55" ) as string;
			}
			set
			{
				SetPropertyValue( "C619EAFA-C837-4F7C-9B9D-D9B469184C55", value, false );
			}
		}		
		
		public string VersionNumberAsString	 
		{
			get
			{
				return GetPropertyValue( "94882769-6CAF-40D8-A04F-01C629336D2E" ) as string;
			}
			set
			{
				SetPropertyValue( "94882769-6CAF-40D8-A04F-01C629336D2E", value, false );
			}
		}
		#endregion
	}
}
