using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Sap.Data.Hana;
using SBO.DataAccess;
using ServerComponent.Shared.Model;

namespace ServerComponent.Shared.Control
{
    public static class DatabaseFactoryController
    {
        public static DatabaseFactory GetFactory(FactoryType factoryType)
        {
            return new DatabaseFactory(factoryType);
        }

        public static DataLayer GetDataLayer(DatabaseInformation databaseInformation)
        {
            return new DataLayer(GetFactory(databaseInformation.FactoryType), databaseInformation);
        }
    }

    /// <summary>
    /// Opens connections to one kind of database server: MSSQL through System.Data.SqlClient, SAP
    /// HANA through the HANA ADO.NET client.
    /// </summary>
    public class DatabaseFactory
    {
        public DatabaseFactory(FactoryType factoryType)
        {
            FactoryType = factoryType;
            ConnectionController = new ConnectionController(this);
        }

        public FactoryType FactoryType { get; }

        public ConnectionController ConnectionController { get; }

        public DbConnection CreateConnection(DatabaseInformation info)
        {
            if (FactoryType == FactoryType.SapHana)
            {
                var hana = new DbConnectionStringBuilder { ["Server"] = info.ServerUrl, ["UserID"] = info.Username, ["Password"] = info.Password };
                return new HanaConnection(hana.ConnectionString);
            }

            var builder = new SqlConnectionStringBuilder { DataSource = info.ServerUrl, InitialCatalog = "master", ConnectTimeout = 10 };
            if (info.TrustedSecurity)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = info.Username;
                builder.Password = info.Password;
            }
            return new SqlConnection(builder.ConnectionString);
        }
    }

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

    public static class SapDatabaseController
    {
        /// <summary>
        /// The company databases that SAP Business One lists in SBO-COMMON (SBOCOMMON on HANA).
        /// </summary>
        public static List<SapDatabase> GetSapDatabases(DatabaseInformation info, int serverType)
        {
            var common = info.FactoryType == FactoryType.SapHana ? "SBOCOMMON" : "SBO-COMMON";
            var table = DatabaseFactoryController.GetDataLayer(info).GetDataTable(new DataLayerCommand($"SELECT dbName, cmpName FROM [{common}].[dbo].SRGC"));
            return table.Rows.Cast<DataRow>().Select(row => new SapDatabase(row[0].ToString(), row[1].ToString())).ToList();
        }
    }
}
