using System;
using System.Collections.Generic;
using SBO.DataAccess;
using ServerComponent.Shared.Model;

namespace ServerComponent.Shared.Control.Tsql
{
    public class ConnectionController
    {
        private readonly DatabaseFactory _factory;

        public ConnectionController(DatabaseFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Opens and closes one connection; on failure the exception is handed back instead of
        /// thrown.
        /// </summary>
        public bool CanConnectToDatabase(DatabaseInformation info, out Exception exception)
        {
            try
            {
                using (var connection = _factory.CreateConnection(info))
                {
                    connection.Open();
                }
                exception = null;
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// The server type of the MSSQL server's own major version; None for a version the wizard
        /// does not know.
        /// </summary>
        public static MsSqlDatabaseVersion GetMsSqlDatabaseVersion(DatabaseInformation info)
        {
            var major = DatabaseFactoryController.GetDataLayer(info).GetValueAsInteger(
                new DataLayerCommand("SELECT CAST(PARSENAME(CAST(SERVERPROPERTY('ProductVersion') AS varchar(20)), 4) AS int)"));
            var versions = new Dictionary<int, SapServerTypes>
            {
                [9] = SapServerTypes.MsSql2005, [10] = SapServerTypes.MsSql2008, [11] = SapServerTypes.MsSql2012, [12] = SapServerTypes.MsSql2014,
                [13] = SapServerTypes.MsSql2016, [14] = SapServerTypes.MsSql2017, [15] = SapServerTypes.MsSql2019, [16] = SapServerTypes.MsSql2022
            };
            return versions.TryGetValue(major, out var version)
                ? new MsSqlDatabaseVersion(version, "MSSQL " + version.ToString().Substring(5))
                : new MsSqlDatabaseVersion(SapServerTypes.None, "MSSQL version " + major);
        }
    }
}
