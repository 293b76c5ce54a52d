namespace Launcher.DirGatewayApiClient.Client
{
    /// <summary>
    /// Represents configuration aspects required to interact with the API endpoints.
    /// </summary>
    public interface IReadableConfiguration
    {
        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <value>Access token.</value>
        string AccessToken { get; }

        /// <summary>
        /// Gets the API key.
        /// </summary>
        /// <value>API key.</value>
        System.Collections.Generic.IDictionary<string, string> ApiKey { get; }

        /// <summary>
        /// Gets the API key prefix.
        /// </summary>
        /// <value>API key prefix.</value>
        System.Collections.Generic.IDictionary<string, string> ApiKeyPrefix { get; }

        /// <summary>
        /// Gets the base path.
        /// </summary>
        /// <value>Base path.</value>
        string BasePath { get; }

        /// <summary>
        /// Gets the date time format.
        /// </summary>
        /// <value>Date time foramt.</value>
        string DateTimeFormat { get; }

        /// <summary>
        /// Gets the default header.
        /// </summary>
        /// <value>Default header.</value>
        [System.Obsolete("Use DefaultHeaders instead.")]
        System.Collections.Generic.IDictionary<string, string> DefaultHeader { get; }

        /// <summary>
        /// Gets the default headers.
        /// </summary>
        /// <value>Default headers.</value>
        System.Collections.Generic.IDictionary<string, string> DefaultHeaders { get; }

        /// <summary>
        /// Gets the temp folder path.
        /// </summary>
        /// <value>Temp folder path.</value>
        string TempFolderPath { get; }

        /// <summary>
        /// Gets the HTTP connection timeout (in milliseconds)
        /// </summary>
        /// <value>HTTP connection timeout.</value>
        int Timeout { get; }

        /// <summary>
        /// Gets the proxy.
        /// </summary>
        /// <value>Proxy.</value>
        System.Net.WebProxy Proxy { get; }

        /// <summary>
        /// Gets the user agent.
        /// </summary>
        /// <value>User agent.</value>
        string UserAgent { get; }

        /// <summary>
        /// Gets the username.
        /// </summary>
        /// <value>Username.</value>
        string Username { get; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>Password.</value>
        string Password { get; }

        /// <summary>
        /// Gets the servers defined in the current configuration.
        /// </summary>
        /// <value>>List of servers.</value>
        System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<System.Collections.Generic.IReadOnlyDictionary<string, object>>> OperationServers { get; }

        /// <summary>
        /// Returns the API key with prefix.
        /// </summary>
        /// <param name="apiKeyIdentifier">API key identifier (authentication schemes key</param>
        /// <returns>API key with prefix.</returns>
        string GetApiKeyWithPrefix(string apiKeyIdentifier);

        /// <summary>
        /// Returns URL based on server settings.
        /// </summary>
        /// <param name="operation">Operation associated with the request path.</param>
        /// <param name="index">Index of the server settings.</param>
        /// <returns>URL based on server settings.</returns>
        string GetOperationServerUrl(string operation, int index);

        /// <summary>
        /// X509 Certificate collection.
        /// </summary>
        System.Security.Cryptography.X509Certificates.X509CertificateCollection ClientCertificates { get; }
    }
}
namespace Launcher.DirGatewayApiClient.Client
{
    /// <summary>
    /// API Response
    /// </summary>
    public interface IApiResponse
    {
        /// <summary>
        /// Gets the type of the response.
        /// </summary>
        /// <value>The type of the response.</value>
        System.Type ResponseType { get; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        object Content { get; }

        /// <summary>
        /// The status code.
        /// </summary>
        System.Net.HttpStatusCode StatusCode { get; }

        /// <summary>
        /// The headers for Apis.
        /// </summary>
        Multimap<string, string> Headers { get; }

        /// <summary>
        /// Error text.
        /// </summary>
        string ErrorText { get; set; }

        /// <summary>
        /// Some information about the response as a whole.
        /// </summary>
        System.Collections.Generic.List<System.Net.Cookie> Cookies { get; set; }

        /// <summary>
        /// Gets the raw content.
        /// </summary>
        /// <value>The raw content.</value>
        string RawContent { get; }
    }
}
namespace Launcher.DirGatewayApiClient.Model
{
    /// <summary>
    /// 評価損適用有無
    /// </summary>
    /// <value>評価損適用有無</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum AssessmentDepositSecuritiesDivision
    {
        /// <summary>
        /// Enum NOT_IMPLEMENTED for value: 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"0")]
        NOT_IMPLEMENTED = 1,

        /// <summary>
        /// Enum IMPLEMENTED for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        IMPLEMENTED = 2,
    }

    /// <summary>
    /// 顧客情報送信フラグ
    /// </summary>
    /// <value>顧客情報送信フラグ</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum CustomerInformationFlag
    {
        /// <summary>
        /// Enum CUSTOMERINFORMATIONFLAGOFF for value: 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"0")]
        CUSTOMER_INFORMATION_FLAG_OFF = 1,

        /// <summary>
        /// Enum CUSTOMERINFORMATIONFLAGON for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        CUSTOMER_INFORMATION_FLAG_ON = 2,
    }

    /// <summary>
    /// 受渡し済みフラグ
    /// </summary>
    /// <value>受渡し済みフラグ</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum DeliveryFlag
    {
        /// <summary>
        /// Enum UNDELIVERED for value: 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"0")]
        UNDELIVERED = 1,

        /// <summary>
        /// Enum ALREADYDELIVERED for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        ALREADY_DELIVERED = 2,

        /// <summary>
        /// Enum NONEEDTODELIVERED for value: 2
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"2")]
        NO_NEED_TO_DELIVERED = 3,
    }

    /// <summary>
    /// 先物オプション売買可否
    /// </summary>
    /// <value>先物オプション売買可否</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum FutureOptionTrade
    {
        /// <summary>
        /// Enum NOREGISTRATION for value: 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"0")]
        NO_REGISTRATION = 1,

        /// <summary>
        /// Enum REGISTEREDOPBUYTRADE for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        REGISTERED_OP_BUY_TRADE = 2,

        /// <summary>
        /// Enum REGISTEREDFUTURESTRADE for value: 2
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"2")]
        REGISTERED_FUTURES_TRADE = 3,

        /// <summary>
        /// Enum REGISTEREDFUTURESOPTRADE for value: 3
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"3")]
        REGISTERED_FUTURES_OP_TRADE = 4,
    }

    /// <summary>
    /// 注文経路区分
    /// </summary>
    /// <value>注文経路区分</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum OrderRouteDivision
    {
        /// <summary>
        /// Enum CALLCENTER for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        CALL_CENTER = 1,

        /// <summary>
        /// Enum PC for value: 2
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"2")]
        PC = 2,

        /// <summary>
        /// Enum SLINGSHOT for value: 3
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"3")]
        SLINGSHOT = 3,

        /// <summary>
        /// Enum IMODE for value: 4
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"4")]
        I_MODE = 4,

        /// <summary>
        /// Enum VODAFONE for value: 5
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"5")]
        VODAFONE = 5,

        /// <summary>
        /// Enum AU for value: 6
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"6")]
        AU = 6,

        /// <summary>
        /// Enum SLINGSHOTFREE for value: 7
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"7")]
        SLINGSHOT_FREE = 7,

        /// <summary>
        /// Enum HOST for value: 9
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"9")]
        HOST = 8,

        /// <summary>
        /// Enum MANAGER for value: A
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"A")]
        MANAGER = 9,

        /// <summary>
        /// Enum SECURITYDEPOSITAUTOMATICTRANSFERBATCH for value: B
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"B")]
        SECURITY_DEPOSIT_AUTOMATIC_TRANSFER_BATCH = 10,

        /// <summary>
        /// Enum RITCHCLIENT for value: C
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"C")]
        RITCH_CLIENT = 11,

        /// <summary>
        /// Enum IVR for value: F
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"F")]
        IVR = 12,

        /// <summary>
        /// Enum FORCEDSETTLEMENT for value: G
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"G")]
        FORCED_SETTLEMENT = 13,

        /// <summary>
        /// Enum KABUITA for value: H
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"H")]
        KABUITA = 14,

        /// <summary>
        /// Enum ANDROID for value: N
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"N")]
        ANDROID = 15,

        /// <summary>
        /// Enum IPOHONE for value: O
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"O")]
        IPOHONE = 16,

        /// <summary>
        /// Enum RSS for value: Q
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"Q")]
        RSS = 17,
    }

    /// <summary>
    /// 性別
    /// </summary>
    /// <value>性別</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum Sex
    {
        /// <summary>
        /// Enum CORPORATION for value: 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"0")]
        CORPORATION = 1,

        /// <summary>
        /// Enum MALE for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        MALE = 2,

        /// <summary>
        /// Enum WOMAN for value: 2
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"2")]
        WOMAN = 3,

        /// <summary>
        /// Enum UNKNOWN for value: 9
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"9")]
        UNKNOWN = 4,
    }

    /// <summary>
    /// 特定口座開設状況
    /// </summary>
    /// <value>特定口座開設状況</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum SpecificAccountOpeningStatus
    {
        /// <summary>
        /// Enum NOTOPENED for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        NOT_OPENED = 1,

        /// <summary>
        /// Enum OPENEDNOWITHHOLDINGTAX for value: 2
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"2")]
        OPENED_NO_WITHHOLDING_TAX = 2,

        /// <summary>
        /// Enum OPENEDWITHWITHHOLDINGTAX for value: 3
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"3")]
        OPENED_WITH_WITHHOLDING_TAX = 3,
    }

    /// <summary>
    /// 有効フラグ
    /// </summary>
    /// <value>有効フラグ</value>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    internal enum ValidityFlag
    {
        /// <summary>
        /// Enum VALID for value: 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"0")]
        VALID = 1,

        /// <summary>
        /// Enum INVALID for value: 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"1")]
        INVALID = 2,

        /// <summary>
        /// Enum ADVANCEDELIVERY for value: 2
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"2")]
        ADVANCE_DELIVERY = 3,
    }
}
