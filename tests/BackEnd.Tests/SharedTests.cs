using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Common.Logging;
using Npgsql;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Control.Tsql;
using ServerComponent.Shared.Model;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Runs against the HANA stand-in (stubs/Sap.Data.Hana/start.sh) on this machine's port 30015.
    /// </summary>
    public class SharedTests
    {
        public static readonly DatabaseInformation Hana = new DatabaseInformation("SYSTEM", "Manager1", "NDB@localhost:30015", false, FactoryType.SapHana);
        readonly string _folder = Path.Combine(Path.GetTempPath(), "shared-" + Path.GetRandomFileName());

        public SharedTests()
        {
            SubscriptionController.SettingsFolder = _folder;
            LogController.LogFolder = _folder;
        }

        public static Subscription SaveSubscription(string apiKey, DatabaseInformation info, int databaseType = 9)
        {
            var subscription = new Subscription(apiKey, "portal-user", "Name", "Product", "https://server", info.ServerUrl, info.Username, info.Password,
                databaseType, false, "", 0, false, info.FactoryType, new List<SapDatabaseModel> { new SapDatabaseModel("SBODEMOUS", "OEC", "manager", "pw") }, null);
            SubscriptionController.AddOrUpdateSubscriptionAndSave(apiKey, subscription);
            return subscription;
        }

        [Fact]
        public void ImportedSubscriptionIsSavedAndReadBack()
        {
            Directory.CreateDirectory(_folder);
            var file = Path.Combine(_folder, "a.sub");
            File.WriteAllText(file, "{\"ApiKey\":\"KEY-1\",\"Username\":\"anna\",\"Name\":\"Acme\",\"ServerUrl\":\"https://portal\",\"Product\":\"CRM\"}");
            var import = SubscriptionImportController.ImportSubscription(file);
            Assert.Equal(("KEY-1", "anna", "Acme", "https://portal", "CRM"), (import.ApiKey, import.Username, import.Name, import.ServerUrl, import.Product));
            Assert.False(SubscriptionController.DoesSubscriptionApiKeyExist(import.ApiKey));
            SaveSubscription(import.ApiKey, Hana);
            var read = SubscriptionController.GetSubscriptionFromApiKey("KEY-1");
            Assert.Equal(("NDB@localhost:30015", 9, FactoryType.SapHana), (read.DatabaseServer, read.GetDatabaseType(), read.FactoryType));
            Assert.Equal("SBODEMOUS", read.SapDatabases.Single().Database);
            Assert.Single(SubscriptionController.GetSubscriptionCollection());
        }

        [Theory]
        [InlineData("this is no subscription")]
        [InlineData("{\"Username\":\"anna\"}")]
        public void DamagedSubscriptionFileThrows(string content)
        {
            Directory.CreateDirectory(_folder);
            var file = Path.Combine(_folder, "bad.sub");
            File.WriteAllText(file, content);
            Assert.ThrowsAny<Exception>(() => SubscriptionImportController.ImportSubscription(file));
        }

        [Fact]
        public void CanConnectToTheHanaStandInAndNotElsewhere()
        {
            Assert.True(DatabaseFactoryController.GetFactory(FactoryType.SapHana).ConnectionController.CanConnectToDatabase(Hana, out var none));
            Assert.Null(none);
            var wrongPassword = new DatabaseInformation("SYSTEM", "wrong", "localhost:30015", false, FactoryType.SapHana);
            Assert.False(DatabaseFactoryController.GetFactory(FactoryType.SapHana).ConnectionController.CanConnectToDatabase(wrongPassword, out var denied));
            Assert.Contains("password", denied.Message);
            var noServer = new DatabaseInformation("sa", "pw", "127.0.0.1,1", false, FactoryType.MsSql);
            Assert.False(DatabaseFactoryController.GetFactory(FactoryType.MsSql).ConnectionController.CanConnectToDatabase(noServer, out var unreachable));
            Assert.NotNull(unreachable);
            Assert.ThrowsAny<Exception>(() => ConnectionController.GetMsSqlDatabaseVersion(noServer));
        }

        [Fact]
        public void SapCompaniesAreListedFromSboCommon()
        {
            var companies = SapDatabaseController.GetSapDatabases(Hana, 9);
            Assert.Equal(new[] { "SBOOLD", "SBODEMOUS", "SBODEMODE" }, companies.Select(x => x.Database));
            Assert.Equal("OEC Computers US", companies[1].Company);
        }

        static void WriteInteropFile(string folder, string version)
        {
            var name = new AssemblyName("Interop.SAPbobsCOM") { Version = new Version(version) };
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            builder.DefineDynamicModule("Interop.SAPbobsCOM.dll", "Interop.SAPbobsCOM.dll");
            builder.DefineVersionInfoResource();
            builder.Save("Interop.SAPbobsCOM.dll");
        }

        static void SetLastCompanyVersion(int version)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Port=30015;Database=hana;Username=SYSTEM;Password=Manager1"))
            {
                connection.Open();
                using (var command = new NpgsqlCommand("UPDATE \"SBODEMODE\".cinf SET version = @version", connection))
                {
                    command.Parameters.AddWithValue("version", version);
                    command.ExecuteNonQuery();
                }
            }
        }

        string InteropVersionAfterReplace(DatabaseInformation info)
        {
            var root = Path.GetDirectoryName(typeof(InteropFileController).Assembly.Location);
            Directory.CreateDirectory(Path.Combine(root, "InteropFiles"));
            WriteInteropFile(Path.Combine(root, "InteropFiles"), "10.0.0.0");
            File.Move(Path.Combine(root, "InteropFiles", "Interop.SAPbobsCOM.dll"), Path.Combine(root, "InteropFiles", "Interop.SAPbobsCOM_10_0.dll"));
            WriteInteropFile(root, "9.0.0.0");
            try
            {
                SaveSubscription("KEY-INTEROP", info);
                new InteropFileController(new LogController()).TryReplaceInteropFile();
                return FileVersionInfo.GetVersionInfo(Path.Combine(root, "Interop.SAPbobsCOM.dll")).FileVersion;
            }
            finally
            {
                Directory.Delete(Path.Combine(root, "InteropFiles"), true);
                File.Delete(Path.Combine(root, "Interop.SAPbobsCOM.dll"));
            }
        }

        [Fact]
        public void InteropFileIsReplacedForVersion10Companies()
        {
            Assert.Equal("10.0.0.0", InteropVersionAfterReplace(Hana));
        }

        [Fact]
        public void InteropFileStaysForOlderCompaniesAndUnreachableServers()
        {
            SetLastCompanyVersion(930240);
            try
            {
                Assert.Equal("9.0.0.0", InteropVersionAfterReplace(Hana));
            }
            finally
            {
                SetLastCompanyVersion(1000190);
            }
            Assert.Equal("9.0.0.0", InteropVersionAfterReplace(new DatabaseInformation("SYSTEM", "wrong", "localhost:30015", false, FactoryType.SapHana)));
            Assert.Contains("Error testing SAP Version", File.ReadAllText(Path.Combine(_folder, "ServerComponent.log")));
        }
    }
}
