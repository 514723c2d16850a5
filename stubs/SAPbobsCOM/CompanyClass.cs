// Stand-in for the SAP Business One DI API's company object (SAPbobsCOM.CompanyClass). Its registered
// servers and company users come from the stand-in data file: the appSettings key "DiApiStandInData",
// by default DiApiStandIn.txt beside this assembly. Connect answers as the DI API does: 0, or an error
// code with a text that GetLastError hands back.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace SAPbobsCOM
{
    public class CompanyClass
    {
        public static string DataFile { get; set; } = ConfigurationManager.AppSettings["DiApiStandInData"] ??
            Path.Combine(Path.GetDirectoryName(typeof(CompanyClass).Assembly.Location), "DiApiStandIn.txt");

        private int _lastErrorCode;
        private string _lastErrorText = "";

        public string Server { get; set; }
        public BoDataServerTypes DbServerType { get; set; }
        public string CompanyDB { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DbUserName { get; set; }
        public string DbPassword { get; set; }
        public bool UseTrusted { get; set; }
        public bool Connected { get; private set; }

        private static List<string[]> Lines(string kind)
        {
            return File.ReadAllLines(DataFile).Select(line => line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(parts => parts.Length > 1 && parts[0] == kind).ToList();
        }

        public Recordset GetRegisteredServersList()
        {
            return new Recordset(Lines("server").Select(parts => new object[] { parts[1] }).ToList());
        }

        public int Connect()
        {
            var companyUsers = Lines("user").Where(parts => parts.Length == 5 && parts[1] == Server && parts[2] == CompanyDB).ToList();
            if (!companyUsers.Any())
            {
                return Fail(-4008, $"Unable to connect to company database '{CompanyDB}' on server '{Server}'");
            }
            if (!companyUsers.Any(parts => parts[3] == UserName && parts[4] == Password))
            {
                return Fail(-132, "Wrong user name or password");
            }
            Connected = true;
            _lastErrorCode = 0;
            _lastErrorText = "";
            return 0;
        }

        private int Fail(int code, string text)
        {
            _lastErrorCode = code;
            _lastErrorText = text;
            return code;
        }

        public void GetLastError(out int errorCode, out string errorText)
        {
            errorCode = _lastErrorCode;
            errorText = _lastErrorText;
        }

        public void Disconnect()
        {
            Connected = false;
        }
    }

    /// <summary>
    /// The rows of a query, positioned on the first; Fields holds that row's values.
    /// </summary>
    public class Recordset
    {
        public Recordset(List<object[]> rows)
        {
            Fields = new Fields(rows.FirstOrDefault());
        }

        public Fields Fields { get; }
    }

    public class Fields
    {
        private readonly object[] _row;

        public Fields(object[] row)
        {
            _row = row;
        }

        public Field Item(object index)
        {
            if (_row == null)
            {
                throw new InvalidOperationException("The recordset has no rows");
            }
            return new Field(_row[Convert.ToInt32(index)]);
        }
    }

    public class Field
    {
        public Field(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    /// <summary>
    /// Database server types by the DI API's numbers.
    /// </summary>
    public enum BoDataServerTypes
    {
        dst_MSSQL2005 = 4,
        dst_MSSQL2008 = 6,
        dst_MSSQL2012 = 7,
        dst_MSSQL2014 = 8,
        dst_HANADB = 9,
        dst_MSSQL2016 = 10,
        dst_MSSQL2017 = 11,
        dst_MSSQL2019 = 15,
        dst_MSSQL2022 = 17
    }
}
