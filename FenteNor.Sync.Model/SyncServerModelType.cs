/*
 * Defines the model type for SyncServerModel by registering four child item properties on
 * AbstractModelType: settings, setup settings, server partner data and client partner data. Both
 * constructors finish by calling Init, so either path builds the same property list.
 */
using FenteNor.Cafe.Model;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
    public class SyncServerModelType : AbstractModelType
    {
        #region Constructors

        public SyncServerModelType()
            : base(typeof(SyncServerModel), typeof(ISyncServerModel))
        {
            Init();
        }

        /// <summary>
        /// Used when this type sits under a parent property; the base receives no native type here,
        /// so NativeType is set before Init.
        /// </summary>
        public SyncServerModelType(IModelProperty parentProperty,
                                   IModelItemType itemType)
            : base(parentProperty, itemType)
        {
            NativeType = typeof(SyncServerModel);
            Init();
        }

        /// <summary>
        /// The two trailing flags differ per property: both true for the two settings entries, only
        /// the first for server partner data, only the second for client partner data.
        /// </summary>
        private void Init()
        {
            // Constructor Inits.
            AddModelItemPropertyType(
                SyncServerModelConstants.IdSettings,
                "Settings",
                new SyncServerSettingsType(),
                true, true
                );

            AddModelItemPropertyType(
                SyncServerModelConstants.IdSetupSettings,
                "SetupSettings",
                new SyncServerSetupSettingsType(),
                true, true
                );

            AddModelItemPropertyType(
                SyncServerModelConstants.IdServerPartnerData,
                "ServerPartnerData",
                new SyncServerPartnerDataType(),
                true, false
                );

            // Client partner data uses the plain SyncPartnerDataType rather than the server
            // variant.
            AddModelItemPropertyType(
                SyncServerModelConstants.IdClientPartnerData,
                "ClientPartnerData",
                new SyncPartnerDataType(),
                false, true
                );
        }

        #endregion
    }
}
