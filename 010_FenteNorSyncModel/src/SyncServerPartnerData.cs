using FenteNor.Cafe.Model;
using System.Xml.Serialization;

namespace FenteNor.Sync.Model
{
	/// <summary>
	/// SyncServerPartnerData implements ISyncServerPartnerData.
	/// </summary>
	public class SyncServerPartnerData : SyncPartnerData, ISyncServerPartnerData
	{

		#region Constructors
		public SyncServerPartnerData( IModelProperty parentProperty, 
                                      IModelItemType itemType )
			: base( parentProperty, itemType )
		{
		}
		#endregion

		#region Properties
		public int MaxSyncDays
		{
			get
			{
				// The value lives in the generic property store under this fixed identifier, so
				// renaming the property does not move the data. The cast throws if the stored
				// value is missing or not an int.
				return (int) GetPropertyValue( "0F03C83D-FDDF-49E7-BEC8-89133F7E3D78" );
			}
			set
			{
				SetPropertyValue( "0F03C83D-FDDF-49E7-BEC8-89133F7E3D78", value, false );
			}
		}

		/// <summary>
		/// Same storage pattern as MaxSyncDays, with its own identifier; the getter throws if no
		/// bool is stored.
		/// </summary>
		public bool SyncVisibleItemsOnly
		{
			get
			{
				return (bool) GetPropertyValue( "2D6E7E34-5676-48A3-8370-8B3F99974F0A" );
			}
			set
			{
				SetPropertyValue( "2D6E7E34-5676-48A3-8370-8B3F99974F0A", value, false );
			}
		}
		#endregion
	}
}
