/*
 * Tests that createSapService turns a URL, a "user:password" credential, a timeout and an optional
 * semicolon-separated proxy string into a configured ZFNOCLMService, which it writes through the
 * out pointer. They also check that it returns one shared negative error code when the URL is
 * empty or the credential is null or malformed.
 */
using System.Net;
using clm_win32.services.sap;
using clm_win32.Example;
using Xunit;

namespace clm_win32.Tests
{
    public unsafe class SapServiceTests
    {
        private const string Url = "http://127.0.0.1:18732/sap/bc/srt/rfc/sap/zfnoclm";

        [Fact]
        public void BuildsTheClientWithCredentialAndProxy()
        {
            ZFNOCLMService svc = null;

            Assert.Equal(0, Module1.createSapService(Native.Chars(Url), Native.Chars("user:secret"), 5000, Native.Chars("127.0.0.1;3128;puser;ppass"), &svc));
            Assert.Equal(Url, svc.Url);
            Assert.Equal(5000, svc.Timeout);
            Assert.True(svc.PreAuthenticate);
            NetworkCredential credential = (NetworkCredential)svc.Credentials;
            Assert.Equal("user", credential.UserName);
            Assert.Equal("secret", credential.Password);
            WebProxy proxy = (WebProxy)svc.Proxy;
            Assert.Equal("http://127.0.0.1:3128/", proxy.Address.ToString());
            Assert.Equal("puser", proxy.Credentials.GetCredential(proxy.Address, "Basic").UserName);
            Assert.Equal("ppass", proxy.Credentials.GetCredential(proxy.Address, "Basic").Password);

            // Each call overwrites svc, so later asserts see only the newest client. Host and port
            // alone give the proxy the process default credentials, and a null proxy string leaves
            // Proxy null.
            Assert.Equal(0, Module1.createSapService(Native.Chars(Url), Native.Chars("user:secret"), 5000, Native.Chars("127.0.0.1;3128"), &svc));
            Assert.Same(CredentialCache.DefaultCredentials, svc.Proxy.Credentials);
            Assert.Equal(0, Module1.createSapService(Native.Chars(Url), Native.Chars("user:secret"), 5000, null, &svc));
            Assert.Null(svc.Proxy);
        }

        [Fact]
        public void RejectsAMissingUrlOrHalfACredential()
        {
            ZFNOCLMService svc = null;

            Assert.Equal(-2147024809, Module1.createSapService(Native.Chars(""), Native.Chars("user:secret"), 5000, null, &svc));
            // Each string either lacks one side of the colon or has a second colon, so none splits
            // into exactly one user and one password.
            foreach (string credential in new[] { "user", "user:", ":secret", "a:b:c" })
            {
                Assert.Equal(-2147024809, Module1.createSapService(Native.Chars(Url), Native.Chars(credential), 5000, null, &svc));
            }
            Assert.Equal(-2147024809, Module1.createSapService(Native.Chars(Url), null, 5000, null, &svc));
        }
    }
}
