using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Model;

namespace SBO.DataAccess
{
    public class DataLayerCommand
    {
        public DataLayerCommand(string commandText)
        {
            CommandText = commandText;
        }

        public string CommandText { get; }
    }

    /// <summary>
    /// Runs T-SQL commands on one database server. On HANA, the bracket-quoted names are turned
    /// into HANA's double-quoted ones and the MSSQL schema [dbo] is dropped.
    /// </summary>
    public class DataLayer
    {
        private readonly DatabaseFactory _factory;
        private readonly DatabaseInformation _info;

        public DataLayer(DatabaseFactory factory, DatabaseInformation info)
        {
            _factory = factory;
            _info = info;
        }

        public int GetValueAsInteger(DataLayerCommand command)
        {
            return Execute(command, dbCommand => Convert.ToInt32(dbCommand.ExecuteScalar()));
        }

        public DataTable GetDataTable(DataLayerCommand command)
        {
            return Execute(command, dbCommand =>
            {
                var table = new DataTable();
                using (var reader = dbCommand.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            });
        }

        private T Execute<T>(DataLayerCommand command, Func<DbCommand, T> run)
        {
            using (var connection = _factory.CreateConnection(_info))
            {
                connection.Open();
                using (var dbCommand = connection.CreateCommand())
                {
                    dbCommand.CommandText = _factory.FactoryType == FactoryType.SapHana ? ToHanaSql(command.CommandText) : command.CommandText;
                    return run(dbCommand);
                }
            }
        }

        private static string ToHanaSql(string sql)
        {
            sql = Regex.Replace(sql, @"\.\[dbo\]", "", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\[((?:[^\]]|\]\])*)\]", match => "\"" + match.Groups[1].Value.Replace("]]", "]").Replace("\"", "\"\"") + "\"");
        }
    }
}
