using System.Collections.Generic;
using Attachments;
using ServerComponent.Shared.Control.Tsql;

namespace ServerComponent.Shared.Model
{
    /// <summary>
    /// One configured subscription: the portal account, the database server and the SAP companies
    /// that the server component works with. DatabaseType is the wizard's server type number, or
    /// -1 for MSSQL auto-detect.
    /// </summary>
    public class Subscription
    {
        public Subscription(string apiKey, string username, string name, string product, string server, string databaseServer,
            string saUsername, string saPassword, int databaseType, bool useProxy, string proxyAddress, int proxyPort,
            bool databaseTrustedSecurity, FactoryType factoryType, List<SapDatabaseModel> sapDatabases, IAttachmentProvider attachmentProvider)
        {
            ApiKey = apiKey;
            Username = username;
            Name = name;
            Product = product;
            Server = server;
            DatabaseServer = databaseServer;
            SaUsername = saUsername;
            SaPassword = saPassword;
            DatabaseType = databaseType;
            UseProxy = useProxy;
            ProxyAddress = proxyAddress;
            ProxyPort = proxyPort;
            DatabaseTrustedSecurity = databaseTrustedSecurity;
            FactoryType = factoryType;
            SapDatabases = sapDatabases ?? new List<SapDatabaseModel>();
            AttachmentProvider = attachmentProvider;
        }

        public string ApiKey { get; }
        public string Username { get; }
        public string Name { get; }
        public string Product { get; }
        public string Server { get; }
        public string DatabaseServer { get; }
        public string SaUsername { get; }
        public string SaPassword { get; }
        public int DatabaseType { get; }
        public bool UseProxy { get; }
        public string ProxyAddress { get; }
        public int ProxyPort { get; }
        public bool DatabaseTrustedSecurity { get; }
        public FactoryType FactoryType { get; }
        public List<SapDatabaseModel> SapDatabases { get; }
        public IAttachmentProvider AttachmentProvider { get; set; }

        /// <summary>
        /// The server type number, with auto-detect (-1) resolved by asking the MSSQL server for
        /// its version.
        /// </summary>
        public int GetDatabaseType()
        {
            if (DatabaseType != -1 || FactoryType != FactoryType.MsSql)
            {
                return DatabaseType;
            }
            var info = new DatabaseInformation(SaUsername, SaPassword, DatabaseServer, DatabaseTrustedSecurity, FactoryType);
            return (int)ConnectionController.GetMsSqlDatabaseVersion(info).Version;
        }
    }

    public class SapDatabaseModel
    {
        public SapDatabaseModel(string database, string company, string username, string password)
        {
            Database = database;
            Company = company;
            Username = username;
            Password = password;
        }

        public string Database { get; }
        public string Company { get; }
        public string Username { get; }
        public string Password { get; }
    }

    /// <summary>
    /// One row of the wizard's companies grid.
    /// </summary>
    public class SapDatabase
    {
        public SapDatabase(string database, string company)
        {
            Database = database;
            Company = company;
        }

        public string Database { get; set; }
        public string Company { get; set; }
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string Status { get; set; } = "";
    }

    /// <summary>
    /// The content of a subscription file (.sub) downloaded from the portal.
    /// </summary>
    public class SubscriptionImport
    {
        public string ApiKey { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public string ServerUrl { get; set; }
        public string Product { get; set; }
    }
}
