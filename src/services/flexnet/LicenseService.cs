/*
 * Wraps one SOAP call of the licence service: a request naming an entitlement and a fulfillment
 * state goes out through SoapHttpClientProtocol.Invoke, and the reply is deserialized into an
 * array of fulfillment records. The Namespace constant ties the binding, request, response and
 * record types to the same XML namespace, which the serializer needs in order to match elements.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace clm_win32.services.flexnet.LicenseService
{
    /// <summary>
    /// Client of the FlexNet Operations licence service: the fulfillment query of an entitlement.
    /// </summary>
    [WebServiceBinding(Name = "LicenseServiceBinding", Namespace = LicenseService.Namespace)]
    public class LicenseService : SoapHttpClientProtocol
    {
        public const string Namespace = "urn:v1.webservices.operations.flexnet.com";

        public LicenseService(string url, int timeout)
        {
            this.Url = url;
            // Timeout is in milliseconds, as SoapHttpClientProtocol defines it.
            this.Timeout = timeout;
        }

        [SoapDocumentMethod("urn:getFulfillmentsQuery", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("getFulfillmentsQueryResponse", Namespace = LicenseService.Namespace)]
        public getFulfillmentsQueryResponseType getFulfillmentsQuery([XmlElement(Namespace = LicenseService.Namespace)] getFulfillmentsQueryRequestType getFulfillmentsQueryRequest)
        {
            // With the Bare style the request object is the whole SOAP body, and the reply's
            // single value is the first entry of results.
            object[] results = this.Invoke("getFulfillmentsQuery", new object[] { getFulfillmentsQueryRequest });
            return (getFulfillmentsQueryResponseType)results[0];
        }
    }

    [XmlType(Namespace = LicenseService.Namespace)]
    public class getFulfillmentsQueryRequestType
    {
        public string entitlementId;
        public clm_win32.Entitlement.fulfillmentstate_t state;
    }

    [XmlType(Namespace = LicenseService.Namespace)]
    [XmlRoot("getFulfillmentsQueryResponse", Namespace = LicenseService.Namespace)]
    public class getFulfillmentsQueryResponseType
    {
        /// <summary>
        /// Each entry of the array is read from and written as a fulfillment element.
        /// </summary>
        [XmlArrayItem("fulfillment", IsNullable = false)]
        public fulfillmentDataType[] responseData;
    }

    [XmlType(Namespace = LicenseService.Namespace)]
    public class fulfillmentDataType
    {
        public string fulfillmentId;
        public clm_win32.Entitlement.fulfillmentstate_t state;
        public string activationId;
    }
}
