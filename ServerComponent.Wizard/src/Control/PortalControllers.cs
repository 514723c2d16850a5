using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ServerComponent.Wizard.Control
{
    /// <summary>
    /// Logs in to the vendor portal. Its base address is the appSettings key "PortalAddress", by
    /// default the portal that the wizard links to.
    /// </summary>
    public static class HttpLoginController
    {
        public static string PortalAddress { get; set; } = ConfigurationManager.AppSettings["PortalAddress"] ?? "https://portal.vendor.example";

        public static bool IsValidLogin(string username, string password, string apiKey, out string message)
        {
            return Post("/api/login", new { Username = username, Password = password, ApiKey = apiKey }, out message);
        }

        /// <summary>
        /// Posts the body as JSON; the portal answers {"Ok": ..., "Message": ...}.
        /// </summary>
        internal static bool Post(string path, object body, out string message)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var answer = JsonConvert.DeserializeObject<PortalAnswer>(client.UploadString(PortalAddress.TrimEnd('/') + path, JsonConvert.SerializeObject(body)));
                message = answer.Message;
                return answer.Ok;
            }
        }

        private class PortalAnswer
        {
            public bool Ok { get; set; }
            public string Message { get; set; }
        }
    }

    public static class ApiDatabaseController
    {
        /// <summary>
        /// Sends the subscription's company list to the portal.
        /// </summary>
        public static bool UpdateDatabases(ApiUpdateDatabaseViewModel model, out string message)
        {
            return HttpLoginController.Post("/api/databases", model, out message);
        }
    }

    public class ApiUpdateDatabaseViewModel
    {
        public ApiUpdateDatabaseViewModel(string username, string password, string apiKey, List<ApiDatabaseViewModel> databases)
        {
            Username = username;
            Password = password;
            ApiKey = apiKey;
            Databases = databases;
        }

        public string Username { get; }
        public string Password { get; }
        public string ApiKey { get; }
        public List<ApiDatabaseViewModel> Databases { get; }
    }

    public class ApiDatabaseViewModel
    {
        public ApiDatabaseViewModel(string database, string company)
        {
            Database = database;
            Company = company;
        }

        public string Database { get; }
        public string Company { get; }
    }
}
