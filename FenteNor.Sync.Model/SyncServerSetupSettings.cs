/*
 * Wraps server setup values (port, URL prefix, language code and version text) as typed properties
 * held in the inherited ModelItem property store under ids from SyncServerSetupSettingsConstants.
 */
using FenteNor.Cafe.Model;
using System.Xml.Serialization;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
	public class SyncServerSetupSettings : ModelItem, ISyncServerSetupSettings
	{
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
				// The unboxing cast throws if the stored value is null or not a boxed int.
				return (int) GetPropertyValue( SyncServerSetupSettingsConstants.IdPortNumber );
			}
			set
			{
				SetPropertyValue( SyncServerSetupSettingsConstants.IdPortNumber, value, false );
			}
		}

		public string UrlPrefix
		{
			get
			{
				// The string getters use as, so a missing or non-string value comes back as null
				// instead of throwing.
				return GetPropertyValue( SyncServerSetupSettingsConstants.IdUrlPrefix ) as string;
			}
			set
			{
				SetPropertyValue( SyncServerSetupSettingsConstants.IdUrlPrefix, value, false );
			}
		}

		public string LanguageCode		 
		{
			get
			{
				return GetPropertyValue( SyncServerSetupSettingsConstants.IdLanguageCode ) as string;
			}
			set
			{
				SetPropertyValue( SyncServerSetupSettingsConstants.IdLanguageCode, value, false );
			}
		}		
		
		public string VersionNumberAsString	 
		{
			get
			{
				return GetPropertyValue( SyncServerSetupSettingsConstants.IdVersionNumberAsString ) as string;
			}
			set
			{
				SetPropertyValue( SyncServerSetupSettingsConstants.IdVersionNumberAsString, value, false );
			}
		}
		#endregion
	}
}
