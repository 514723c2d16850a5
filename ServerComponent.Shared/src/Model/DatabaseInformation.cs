namespace ServerComponent.Shared.Model
{
    public class DatabaseInformation
    {
        public DatabaseInformation(string username, string password, string serverUrl, bool trustedSecurity, FactoryType factoryType)
        {
            Username = username;
            Password = password;
            ServerUrl = serverUrl;
            TrustedSecurity = trustedSecurity;
            FactoryType = factoryType;
        }

        public string Username { get; }
        public string Password { get; }
        public string ServerUrl { get; }
        public bool TrustedSecurity { get; }
        public FactoryType FactoryType { get; }
    }

    public enum FactoryType
    {
        MsSql,
        SapHana
    }

    /// <summary>
    /// MSSQL versions by the wizard's server type numbers.
    /// </summary>
    public enum SapServerTypes
    {
        None = 0,
        MsSql2005 = 4,
        MsSql2008 = 6,
        MsSql2012 = 7,
        MsSql2014 = 8,
        MsSql2016 = 10,
        MsSql2017 = 11,
        MsSql2019 = 15,
        MsSql2022 = 17
    }

    public class MsSqlDatabaseVersion
    {
        public MsSqlDatabaseVersion(SapServerTypes version, string versionDescription)
        {
            Version = version;
            VersionDescription = versionDescription;
        }

        public SapServerTypes Version { get; }
        public string VersionDescription { get; }
    }
}
