/*
 * Item type for server settings that adapts the Id property inherited from ModelItemType and adds
 * a server IP address string.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
    public class SyncServerSettingsType : ModelItemType
    {
        // Methods
        /// <summary>
        /// Constructors.
        /// </summary>
        public SyncServerSettingsType()
            : base(typeof(SyncServerSettings), typeof(ISyncServerSettings))
        {
            // The inherited Id property is changed in place: it is stored as an attribute,
            // defaults to IdSettings and is limited to Get accessibility. Every settings item
            // therefore starts with that one fixed id instead of one chosen by callers.
            IModelPropertyType fileNameProperty = GetPropertyType(CafeModelConstants.IdId);
            fileNameProperty.PersistenceMode = PersistenceMode.Attribute;
            fileNameProperty.DefaultValue = SyncServerModelConstants.IdSettings;
            fileNameProperty.Accessibility = Accessibility.Get;

            #region boolean

            #endregion

            #region integral

            #endregion

            #region floating point

            #endregion

            #region string

            AddPropertyType(SyncServerSettingsConstants.IdServerIpAddress, "ServerIpAddress", DataType.String);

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

            #endregion

        }
    }
}
