/*
 * Exposes two server-side sync partner settings as typed properties over the inherited property
 * store, reading and writing each value by its id from SyncServerPartnerDataConstants.
 */
using FenteNor.Cafe.Model;
using System.Xml.Serialization;
using FenteNor.Sync.Model.Constants;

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
				// Unboxing cast: if the stored value is null or not a boxed int, this throws
				// rather than returning a default.
				return (int) GetPropertyValue( SyncServerPartnerDataConstants.IdMaxSyncDays );
			}
			set
			{
				SetPropertyValue( SyncServerPartnerDataConstants.IdMaxSyncDays, value, false );
			}
		}

		public bool SyncVisibleItemsOnly
		{
			get
			{
				return (bool) GetPropertyValue( SyncServerPartnerDataConstants.IdSyncVisibleItemsOnly );
			}
			set
			{
				SetPropertyValue( SyncServerPartnerDataConstants.IdSyncVisibleItemsOnly, value, false );
			}
		}
		#endregion
	}
}
