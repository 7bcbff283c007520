/*
 * Describes a sync session and the server's version, product and flag values as a data contract,
 * so each marked public field is serialized.
 */
using System.Runtime.Serialization;


namespace FenteNor.Sync.Service
{
    [DataContractAttribute]
    public class SyncSessionInfo
    {
        /// <summary>
        /// No Name is given on the attribute, so each field's own name becomes its serialized
        /// member name.
        /// </summary>
        [DataMemberAttribute]
        public string syncSessionId;
        [DataMemberAttribute]
        public int serverMajorVersionNumber;
        [DataMemberAttribute]
        public int serverMinorVersionNumber;
        [DataMemberAttribute]
        public int serverBuildNumber;
        [DataMemberAttribute]
        public int serverProductCode;
        [DataMemberAttribute]
        public bool serverSupportsClientVersion;
        [DataMemberAttribute]
        public int serverFlags;
        [DataMemberAttribute]
        public int serverSupportedFlags;
    }
}
