using FenteNor.Cafe.Model;

namespace FenteNor.Sync.Model
{
    /// <summary>
    /// Type descriptor for SyncServerModel: registers four item properties, each with a fixed GUID
    /// identifier and a name. The GUIDs act as stable keys, so they must not be changed.
    /// </summary>
    public class SyncServerModelType : AbstractModelType
    {
        #region Constructors

        public SyncServerModelType()
            : base(typeof(SyncServerModel), typeof(ISyncServerModel))
        {
            Init();
        }

        public SyncServerModelType(IModelProperty parentProperty,
                                   IModelItemType itemType)
            : base(parentProperty, itemType)
        {
            // This base constructor takes no native type, so it is set here before Init runs.
            NativeType = typeof(SyncServerModel);
            Init();
        }

        private void Init()
        {
            // Constructor Inits.
            AddModelItemPropertyType(
                "0301B9D2-4789-441F-9D8A-1F50C8B2E68C",
                "Settings",
                new SyncServerSettingsType(),
                true, true
                );

            AddModelItemPropertyType(
                "D8D46428-8B9B-4FA6-A6B5-B01E695E7976",
                "SetupSettings",
                new SyncServerSetupSettingsType(),
                true, true
                );

            // The two flags differ per part: server partner data is true, false and client partner
            // data is false, true, while both settings parts are true, true.
            AddModelItemPropertyType(
                "70041753-938D-476C-B40A-D2D9AB921476",
                "ServerPartnerData",
                new SyncServerPartnerDataType(),
                true, false
                );

            AddModelItemPropertyType(
                "AD05CADF-22FA-4852-89CE-EDBCCEB55043",
                "ClientPartnerData",
                new SyncPartnerDataType(),
                false, true
                );
        }

        #endregion
    }
}
