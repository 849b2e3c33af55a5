/*
 * Numeric result and progress codes for the SDK. Zero means success, and every other value sits in
 * a band from 25000: general errors, network errors from 25020, cache and file errors from 25050,
 * island and integrity errors just under 25100, user abort at 25201, progress statuses from 25320
 * and web-service codes from 25399.
 */
namespace CyreLin
{
    /// <summary>
    /// Backed by uint, so a raw unsigned 32-bit code casts straight in. A value that is not listed
    /// still casts but matches no member.
    /// </summary>
    public enum PLSDKError : uint
    {
        PL_ERR_OK = 0,

        /// <summary>
        /// General SDK failures, where 25006 and 25018 to 25019 have no member.
        /// </summary>
        PL_ERR_COPYRIGHT_INFO = 25000,
        PL_ERR_NOT_INITIALIZED = 25001,
        PL_ERR_NOMEM = 25002,
        PL_ERR_INVALID_HANDLE = 25003,
        PL_ERR_INVALID_ARGUMENT = 25004,
        PL_ERR_SYSTEM_INIT = 25005,
        PL_ERR_INVALID_CALL_SEQ = 25007,
        PL_ERR_NOT_IMPLEMENTED = 25008,
        PL_ERR_INTERNAL = 25009,
        PL_ERR_BAD_ENTITY = 25010,
        PL_ERR_NO_DATA = 25011,
        PL_ERR_NO_CACHE = 25012,
        PL_ERR_NO_LICENSE = 25013,
        PL_ERR_PALETTE_EXPIRED = 25014,
        PL_ERR_NO_PALETTE = 25015,
        PL_ERR_OFFLINE_EXPIRED = 25016,
        PL_ERR_BAD_USERNAME_OR_PWD = 25017,

        /// <summary>
        /// Network failures, from setup through to protocol errors.
        /// </summary>
        PL_ERR_NETWORK_INIT = 25020,
        PL_ERR_DNS = 25021,
        PL_ERR_CONNECT = 25022,
        PL_ERR_PROXY = 25023,
        PL_ERR_SSL_HANDSHAKE = 25024,
        PL_ERR_NET_SEND_RECEIVE = 25025,
        PL_ERR_PROTOCOL = 25028,
        PL_ERR_NETWORK_GENERIC = 25029,

        PL_ERR_CACHE_INIT = 25050,
        PL_ERR_CACHE_LOCK_TIMEOUT = 25053,
        PL_ERR_CACHE_DELETE = 25054,
        PL_ERR_CACHE_WRITE = 25055,
        PL_ERR_CACHE_READ = 25057,
        PL_ERR_FILESYSTEM_GENERIC = 25059,

        /// <summary>
        /// Island-request and integrity errors, packed just below 25100.
        /// </summary>
        PL_ERR_ISLAND_RQ_EXPIRED = 25096,
        PL_ERR_BAD_ISLAND_RQ_PWD = 25097,
        PL_ERR_CACHE_CORRUPTION= 25098,
        PL_ERR_TIME_INCONSISTENCY= 25099,

        PL_ERR_USER_ABORT = 25201,

        /// <summary>
        /// Progress statuses, not failures. Each network status sits 300 above the matching error,
        /// e.g. PL_ERR_DNS 25021 and PL_STATUS_DNS_REQUEST 25321.
        /// </summary>
        PL_STATUS_NET_INIT = 25320,
        PL_STATUS_DNS_REQUEST = 25321,
        PL_STATUS_NET_CONNECT = 25322,
        PL_STATUS_NET_PROXY = 25323,
        PL_STATUS_HANDSHAKE = 25324,
        PL_STATUS_NET_SEND = 25325,
        PL_STATUS_NET_HEADERS = 25326,
        PL_STATUS_NET_RECEIVE = 25327,

        PL_STATUS_PROCESSING = 25328,

        PL_STATUS_NET_CLOSE = 25329,

        PL_STATUS_NETIO_SEND = 25335,
        PL_STATUS_NETIO_RECEIVE_WAIT = 25336,
        PL_STATUS_NETIO_RECEIVE = 25337,

        PL_STATUS_DOWNLOADING_METAFILES = 25341,
        PL_STATUS_REQUESTING_PALETTE = 25342,
        PL_STATUS_DOWNLOADING_PALETTE = 25343,

        PL_STATUS_RETURNING = 25349,

        PL_STATUS_CACHE_LOCK = 25351,
        PL_STATUS_CACHE_LOCK_RETRY = 25352,
        
        /// <summary>
        /// Same +300 offset from the cache errors: PL_ERR_CACHE_WRITE 25055 gives
        /// PL_STATUS_DISK_WRITE 25355, and PL_ERR_CACHE_READ 25057 gives PL_STATUS_DISK_READ 25357.
        /// </summary>
        PL_STATUS_DISK_WRITE = 25355,
        PL_STATUS_DISK_READ = 25357,
        PL_STATUS_DISK_IO = 25358,
        
        PL_STATUS_CACHE_UNLOCK =25359,

          /// <summary>
          /// Web-service codes sit at 25400 plus the service's own number, e.g. PL_ERR_WS_07 is
          /// 25407; CyreLinWebServiceError uses the bare number 7.
          /// </summary>
          PL_ERR_WS_UNKNOWN = 25399,
          /// <summary>
          /// Base of the web-service band, standing for service code 0.
          /// </summary>
          PL_ERR_WS_OK = 25400,
          PL_ERR_WS_01_GENERIC = 25401,
          PL_ERR_WS_02_ERR_ENCODING_PWD = 25402,
          PL_ERR_WS_03_DB_CONNECTION_ERR = 25403,
          PL_ERR_WS_04_PWD_CHANGE_REQUIRED = 25404,
          PL_ERR_WS_05_REGISTRATION_PENDING = 25405,
          PL_ERR_WS_06_USER_LOCKED_OUT = 25406,
          PL_ERR_WS_07_BAD_USERNAME_OR_PWD = 25407,
          PL_ERR_WS_08_NOT_AUTHORIZED = 25408,

          PL_ERR_WS_10_BAD_ENTITY = 25410,
          PL_ERR_WS_11_NO_DATA = 25411,

          PL_ERR_WS_13_NO_LICENSE = 25413,

          PL_ERR_WS_15_ACT_CODE_INVALID = 25415,
          PL_ERR_WS_16_ACT_ALREADY_USED = 25416,
          PL_ERR_WS_17_ACT_INVALID_APPID  = 25417,
          PL_ERR_WS_18_ACT_CODE_MISMATCH = 25418,
          PL_ERR_WS_19_ACT_MISSING_ID = 25419,

          /// <summary>
          /// Codes from 20 upward have no CyreLinWebServiceError member, since that enum stops at
          /// 19.
          /// </summary>
          PL_ERR_WS_20_EULA_GRACE_WARNING = 25420,
          PL_ERR_WS_21_EULA_GRACE_EXPIRED = 25421,

          PL_ERR_WS_22_LIC_PER_SEAT_EXCEEDED=25422,
          PL_ERR_WS_23_ACT_PER_SEAT_NONSENSE=25423,

          PL_ERR_WS_24_INVALID_SEC_TOKEN = 25424,
    }
}
