// Stand-in for the SAP HANA ADO.NET client's HanaConnection. It hands every call on to Npgsql, with
// PostgreSQL standing in for the HANA server: "Server=host:port" (a tenant prefix such as "NDB@" is
// dropped), "UserID" and "Password" reach PostgreSQL's database "hana" on that host and port.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Sap.Data.Hana
{
    public class HanaConnection : DbConnection
    {
        private readonly NpgsqlConnection _connection = new NpgsqlConnection();
        private string _connectionString;

        public HanaConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                _connectionString = value;
                var hana = new DbConnectionStringBuilder { ConnectionString = value };
                var server = hana["Server"].ToString();
                server = server.Substring(server.IndexOf('@') + 1);
                var port = server.LastIndexOf(':');
                _connection.ConnectionString = new NpgsqlConnectionStringBuilder
                {
                    Host = port < 0 ? server : server.Substring(0, port),
                    Port = port < 0 ? 30015 : int.Parse(server.Substring(port + 1)),
                    Database = "hana",
                    Username = hana.TryGetValue("UserID", out var user) ? user.ToString() : null,
                    Password = hana.TryGetValue("Password", out var password) ? password.ToString() : null,
                    Timeout = 10
                }.ConnectionString;
            }
        }

        public override string Database => _connection.Database;
        public override string DataSource => _connection.DataSource;
        public override string ServerVersion => _connection.ServerVersion;
        public override ConnectionState State => _connection.State;
        public override void Open() => _connection.Open();
        public override void Close() => _connection.Close();
        public override void ChangeDatabase(string databaseName) => _connection.ChangeDatabase(databaseName);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _connection.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => _connection.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _connection.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
