using System;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Sync.Model.Validation;
using FenteNor.Cafe.Model.Serialize;
namespace FenteNor.Sync.Model
{
    /// <summary>
    /// Property types of a client's per-partner sync data. Each property is keyed by a fixed GUID
    /// string, so changing one breaks reading of data already stored under it.
    /// </summary>
    public class SyncClientPartnerDataType : SyncPartnerDataType
    {
        // Methods
        /// <summary>
        /// Constructors.
        /// </summary>
        public SyncClientPartnerDataType()
            : base(typeof(SyncClientPartnerData), typeof(ISyncClientPartnerData))
        {

            #region boolean

            #endregion

            #region integral

            #endregion

            #region floating point

            #endregion

            #region string

            AddPropertyType( "EEBB0A34-E9AC-40EF-A98F-B624D08B34A4", "ServerIpAddress", DataType.String );

            #endregion

            #region int

            AddPropertyType( "3CBBA49F-9E66-41E5-A382-459FD884AC2E", "ServerPortNumber", DataType.Int );

            #endregion

            #region long

            // The day limit defaults to 7 and is checked by a validator that rejects values below
            // 1.
            AddPropertyType( "41278168-D01F-4E92-BCE7-48F0B731E643", "MaxSyncDays", DataType.Int, true, 7, null, Accessibility.All, false, true, new SyncClientPartnerDataMaxSyncDaysValidator() );

            #endregion

            #region date time

            AddPropertyType( "770CC267-339F-47BC-BD58-7522C590F067", "LastSyncTimeUtc", DataType.DateTimeUTC );

            #endregion

            #region TipDate

            #endregion

            #region enum

            #endregion

            #region model object

            #endregion

            #region model item

            #endregion         

            #region list model item

            #endregion

            #region boolean

            // Registered under its own boolean region after the list regions; position in the
            // constructor does not change its GUID key.
            AddPropertyType("421FA317-023D-4341-8297-01D8D9751781", "SyncVisibleItemsOnly", DataType.Boolean);

            #endregion

        }
    }
}
