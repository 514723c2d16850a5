using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Sap.Data.Hana;
using SBO.DataAccess;
using ServerComponent.Shared.Control.Tsql;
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
