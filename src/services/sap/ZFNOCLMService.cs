/*
 * Binds a SoapHttpClientProtocol to the service's URL and millisecond timeout; it declares no
 * operations of its own, so only inherited members can be called.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace clm_win32.services.sap
{
    /// <summary>
    /// Client of the SAP CLM service (ZFNOCLM).
    /// </summary>
    [WebServiceBinding(Name = "ZFNOCLMServiceBinding", Namespace = "urn:sap-com:document:sap:soap:functions:mc-style")]
    public class ZFNOCLMService : SoapHttpClientProtocol
    {
        public ZFNOCLMService(string url, int timeout)
        {
            this.Url = url;
            this.Timeout = timeout;
        }
    }
}
