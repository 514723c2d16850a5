using System.IO;
using System.Linq;
using DiApiConnectionHelper.Control;
using DiApiConnectionHelper.Model;
using SAPbobsCOM;
using SBO.DiApiErrorHelper.Model;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Model;
using Xunit;

namespace BackEnd.Tests
{
    public class DiApiTests
    {
        public static void UseStandInData(params string[] lines)
        {
            CompanyClass.DataFile = Path.Combine(Path.GetTempPath(), "di-" + Path.GetRandomFileName());
            File.WriteAllLines(CompanyClass.DataFile, lines);
            SubscriptionController.SettingsFolder = Path.Combine(Path.GetTempPath(), "di-settings-" + Path.GetRandomFileName());
        }

        [Theory]
        [InlineData("ndb@hanahost:30013", DiApiServerInfoDbType.Hana)]
        [InlineData("hanahost:30015", DiApiServerInfoDbType.Hana)]
        [InlineData("hanahost:30017", DiApiServerInfoDbType.MsSql)]
        [InlineData("SQLHOST", DiApiServerInfoDbType.MsSql)]
        public void MostLikelyServerIsTheFirstRegistered(string server, DiApiServerInfoDbType type)
        {
            UseStandInData("server " + server, "server other");
            var info = new DiApiServerNameController().GetMostLikelyDiApiServerInfo();
            Assert.Equal((server, type), (info.ServerName, info.DbType));
        }

        [Fact]
        public void NoRegisteredServerGivesNull()
        {
            UseStandInData("# nothing registered");
            Assert.Null(new DiApiServerNameController().GetMostLikelyDiApiServerInfo());
        }

        static DiApiErrorDetails Failure(string server, int type, string company, string password)
        {
            var info = new DatabaseInformation("SYSTEM", "Manager1", server, false, FactoryType.SapHana);
            return Assert.Throws<DiApiErrorException>(() => DiController.TestConnection(info, type, company, "manager", password)).ErrorDetails;
        }

        [Fact]
        public void TestConnectionConnectsAKnownCompanyUser()
        {
            UseStandInData("user NDB@localhost:30015 SBODEMOUS manager secret");
            Assert.True(DiController.IsDiApiInstalled());
            var info = new DatabaseInformation("SYSTEM", "Manager1", "NDB@localhost:30015", false, FactoryType.SapHana);
            Assert.True(DiController.TestConnection(info, 9, "SBODEMOUS", "manager", "secret"));
        }

        [Fact]
        public void WrongPasswordCarriesTheCatalogueSolutionsForTheServerType()
        {
            UseStandInData("user NDB@localhost:30015 SBODEMOUS manager secret", "user sqlhost SBODEMOUS manager secret");
            var onHana = Failure("NDB@localhost:30015", 9, "SBODEMOUS", "wrong");
            Assert.Equal(("-132", "Wrong user name or password"), (onHana.ErrorCode, onHana.ErrorDescription));
            Assert.Contains("Wrong username/password", onHana.Solutions.Select(x => x.Reason));
            Assert.Contains("NDB@ Tenant info missing", onHana.Solutions.Select(x => x.Reason));
            var onMsSql = Failure("sqlhost", 15, "SBODEMOUS", "wrong");
            Assert.DoesNotContain("NDB@ Tenant info missing", onMsSql.Solutions.Select(x => x.Reason));
            Assert.Equal(onHana.Solutions.Count - 2, onMsSql.Solutions.Count);
        }

        [Fact]
        public void UnknownCompanyFails()
        {
            UseStandInData("user NDB@localhost:30015 SBODEMOUS manager secret");
            Assert.Equal("-4008", Failure("NDB@localhost:30015", 9, "SBONONE", "secret").ErrorCode);
            Assert.Equal("-4008", Failure("otherhost", 9, "SBODEMOUS", "secret").ErrorCode);
        }
    }
}
