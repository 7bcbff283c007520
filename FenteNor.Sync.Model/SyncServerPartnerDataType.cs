/*
 * Item type for server partner data that adds MaxSyncDays and SyncVisibleItemsOnly to the base
 * partner data properties. Both share their names and ids' roles with the client partner data type
 * but are registered with different arguments.
 */
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Sync.Model.Validation;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Sync.Model.Constants;
namespace FenteNor.Sync.Model
{
    public class SyncServerPartnerDataType : SyncPartnerDataType
    {
        // Methods
        /// <summary>
        /// Constructors.
        /// </summary>
        public SyncServerPartnerDataType()
            : base(typeof(SyncServerPartnerData), typeof(ISyncServerPartnerData))
        {

            #region boolean

            #endregion

            #region integral

            #endregion

            #region floating point

            #endregion

            #region string

            #endregion

            #region int

            #endregion

            #region long

            // Passes false and -1 where the client type passes true and 7, and attaches no
            // validator in this call, so the client's rule that the value be at least 1 is not
            // added here.
            AddPropertyType(SyncServerPartnerDataConstants.IdMaxSyncDays, "MaxSyncDays", DataType.Integer, false, -1, null, Accessibility.All, false, true);

            #endregion

            #region date time

            #endregion

            #region enum

            #endregion

            #region model object

            #endregion

            #region model item

            #endregion

            #region list model item

            #endregion

            #region simple property dictionary

            #endregion

            #region boolean

            // Passes an extra false argument that the client type's registration of the same
            // property leaves out.
            AddPropertyType(SyncServerPartnerDataConstants.IdSyncVisibleItemsOnly, "SyncVisibleItemsOnly", DataType.Boolean, false);

            #endregion

        }
    }
}
