using System.Configuration;
using System.Net;

namespace ServerComponent.Shared.Control
{
    public static class Proxy
    {
        /// <summary>
        /// The page requested through the proxy: the appSettings key "ProxyTestAddress", by default
        /// Google.
        /// </summary>
        public static string TestAddress { get; set; } = ConfigurationManager.AppSettings["ProxyTestAddress"] ?? "https://www.google.com";

        public static IWebProxy GetWebProxy(string address, int port)
        {
            return new WebProxy(address, port);
        }

        /// <summary>
        /// True when the test page answers OK through the proxy.
        /// </summary>
        public static bool TestProxy(IWebProxy proxy)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(TestAddress);
                request.Proxy = proxy;
                request.Timeout = 10000;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
