/*
 * Item type for a sync item group. It extends SyncItemType and adds one list-map property,
 * SyncItems, whose entries are described by a new SyncItemType. A group is therefore itself a sync
 * item that holds plain sync items, and both persistence-mode arguments of the list are
 * PersistenceMode.File.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
    public class SyncItemGroupType : SyncItemType
    {
        // Methods
        /// <summary>
        /// Constructors.
        /// </summary>
        public SyncItemGroupType()
            : base(typeof(SyncItemGroup), typeof(ISyncItemGroup))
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

            AddListMapModelItemPropertyType(SyncItemGroupConstants.IdSyncItems, "SyncItems", new SyncItemType(), PersistenceMode.File, PersistenceMode.File, false, null);
            #endregion
        }
    }
}
