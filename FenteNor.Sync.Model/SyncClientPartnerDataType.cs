/*
 * Describes the property set of client partner data: server address and port, a sync-day limit,
 * the last sync time in UTC and a visible-items-only switch. All of these are added in the
 * constructor on top of what SyncPartnerDataType defines. Each is registered under its constant id
 * with a name equal to the matching XML name in SyncXmlSerializeConstants.
 */
using System;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Sync.Model.Validation;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Sync.Model.Constants;
namespace FenteNor.Sync.Model
{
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

            AddPropertyType( SyncClientPartnerDataConstants.IdServerIpAddress, "ServerIpAddress", DataType.String );

            #endregion

            #region int

            AddPropertyType( SyncClientPartnerDataConstants.IdServerPortNumber, "ServerPortNumber", DataType.Integer );

            #endregion

            #region long

            // The server partner data type passes false and -1 here with no validator. This type
            // passes true and 7 and attaches SyncClientPartnerDataMaxSyncDaysValidator, which
            // rejects any int below 1.
            AddPropertyType( SyncClientPartnerDataConstants.IdMaxSyncDays, "MaxSyncDays", DataType.Integer, true, 7, null, Accessibility.All, false, true, new SyncClientPartnerDataMaxSyncDaysValidator() );

            #endregion

            #region date time

            AddPropertyType( SyncClientPartnerDataConstants.IdLastSyncTimeUtc, "LastSyncTimeUtc", DataType.DateTimeUtc );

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

            AddPropertyType(SyncClientPartnerDataConstants.IdSyncVisibleItemsOnly, "SyncVisibleItemsOnly", DataType.Boolean);

            #endregion

        }
    }
}
