/*
 * Defines a WCF REST contract with three operations: two JSON GET endpoints under "config/" and a
 * POST to the service root. The GET endpoints take their arguments from query-string values, which
 * the UriTemplate binds to parameters by the names in braces. The first GET returns a
 * configuration profile and the second returns a whitelist. The ServiceKnownType attributes
 * register derived types so the serializer accepts them where the base FibConfiguration or
 * FibWhitelist is declared. The contract needs no particular order of calls.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Data;

    [ServiceContract]
    public interface IFiboService
    {
        /// <summary>
        /// The query keys are lowercase while the parameters are camel-cased, and the braces in the
        /// template map one to the other.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "df and ecf, reviewed. It is OK")]
        [OperationContract]
        [WebGet(UriTemplate = "config/get-configuration-profile?version={version}&productnumber={productNumber}&fwrevision={firmwareRevision}&serialnumber={serialNumber}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        [ServiceKnownType(typeof(FibConfigurationDefaultXDM))]
        [ServiceKnownType(typeof(FibConfigurationDefaultLEDM))]
        [ServiceKnownType(typeof(FibConfigurationDefaultXDMMock))]
        [ServiceKnownType(typeof(FibConfigurationDefaultLEDMMock))]
        FibConfiguration GetConfigurationProfile(string version, string productNumber, string firmwareRevision, string serialNumber);

        [OperationContract]
        [ServiceKnownType(typeof(FibWhitelistDefault))]
        [WebGet(UriTemplate = "config/get-PU-printers-white-list?version={version}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        FibWhitelist GetWhitelist(string version);

        /// <summary>
        /// With a single Stream parameter and a bare body, WCF passes the raw request body through,
        /// so the implementation must read and parse it itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "", RequestFormat = WebMessageFormat.Xml, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        FibDataResponse SendFiboInfo(Stream data);
    }
}
