using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SBO.DiApiErrorHelper.Control;
using SBO.KnownError;
using SBO.KnownError.Control;
using SBO.KnownError.Model;
using SBO.KnownErrors.Control;
using Xunit;
using KnownError = SBO.KnownError.Model.KnownError;

namespace BackEnd.Tests
{
    public class KnownErrorTests
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "known-" + Path.GetRandomFileName());
        readonly KnownErrorSolutionController _lookup = new KnownErrorSolutionController();

        List<string> Reasons(string errorText, IKnownErrorController controller, DatabaseType type = DatabaseType.MSSql)
        {
            return _lookup.GetSolutionsForError(errorText, type, controller).Select(x => x.Reason).ToList();
        }

        [Fact]
        public void EveryCatalogueBuildsAndIsSavedUnderItsVersionedName()
        {
            var codes = Path.Combine(Path.GetTempPath(), "codes-" + Path.GetRandomFileName() + ".json");
            File.WriteAllText(codes, "[{\"code\":\"3\",\"text\":\"t3\"},{\"code\":\"11\",\"text\":\"Duplicate\",\"description\":\"d\",\"integration_suggestions\":\"i\",\"other_suggestions\":\"o\"}]");
            AuthorizeNetKnownErrorController.ResponseCodesUrl = new Uri(codes).AbsoluteUri;
            var types = typeof(KnownDiApiErrorController).Assembly.GetTypes().Where(x => typeof(IKnownErrorController).IsAssignableFrom(x) && !x.IsInterface).ToList();
            Assert.Equal(15, types.Count);
            foreach (var type in types)
            {
                var controller = (IKnownErrorController)Activator.CreateInstance(type, _folder);
                Assert.Empty(Reasons("no catalogue knows this message", controller));
                Assert.True(File.Exists(controller.FilePath), controller.FilePath);
                Assert.StartsWith(controller.Version + "_", Path.GetFileName(controller.FilePath));
            }
            var authorize = new AuthorizeNetKnownErrorController(_folder);
            Assert.Equal(new[] { "Duplicate" }, Reasons("11", authorize));
            Assert.Equal(new[] { "ECC Support not enabled" }, Reasons("3", authorize));
        }

        [Fact]
        public void CausesMatchByTheirCompareType()
        {
            var print = new B1PrintAndDeliveryKnownErrorsController(_folder);
            Assert.Equal(new[] { "Invalid filepath" }, Reasons("The given path's format is not supported", print));
            Assert.Empty(Reasons("Error: The given path's format is not supported", print));
            Assert.Equal(new[] { "File Permission error" }, Reasons("Access to the path 'C:\\x.pdf' is denied.", print));
            Assert.Single(Reasons("421 4.4.2 sender thread limit exceeded", new SmtpKnownErrorsController(_folder)));
            Assert.Equal(new[] { "The Font used for bar codes is missing (if any is used)" }, Reasons(@"Error in file C:\a.rpt: x", new CrystalKnownErrorController(_folder)));
            Assert.Empty(Reasons("Error in file C:\\a.txt", new CrystalKnownErrorController(_folder)));
        }

        [Fact]
        public void SolutionsAreKeptForTheDatabaseTypeAndForAnyDatabase()
        {
            var di = new KnownDiApiErrorController(_folder);
            var onMsSql = Reasons("-119", di, DatabaseType.MSSql);
            var onHana = Reasons("-119", di, DatabaseType.HANA);
            Assert.Equal(new[] { "Wrong database type used", "Wrong database type used", "Too old software", "Missing MSSQL Native Client", "SQL Server port not open" }, onMsSql);
            Assert.Equal(new[] { "Wrong database type used", "Wrong database type used", "Too old software", "HANA driver missing" }, onHana);
        }

        class CountingCatalogue : IKnownErrorController
        {
            public int Created;
            public string Version => "V7";
            public string FileName => "V7_Counting.json";
            public string FilePath { get; set; }

            public List<KnownError> CreateKnownErrors()
            {
                Created++;
                return new List<KnownError> { new KnownError("1", new List<Cause> { new Cause("boom", CompareType.Contains) }, new List<Solution> { new Solution(DatabaseType.HANA, "r", "d", "s", "link") }) };
            }
        }

        [Fact]
        public void CatalogueIsWrittenOnceAndReadBack()
        {
            var catalogue = new CountingCatalogue { FilePath = Path.Combine(_folder, "V7_Counting.json") };
            Assert.Single(_lookup.GetSolutionsForError("big boom", DatabaseType.HANA, catalogue));
            var read = _lookup.GetSolutionsForError("big boom", DatabaseType.HANA, catalogue).Single();
            Assert.Equal(1, catalogue.Created);
            Assert.Equal(("r", "d", "s", "link"), (read.Reason, read.ReasonDetails, read.PossibleSolution, read.MoreInfo));
            Assert.Empty(_lookup.GetSolutionsForError("big boom", DatabaseType.MSSql, catalogue));
        }

        [Fact]
        public void DiApiErrorDetailsForKnownAndUnknownCodes()
        {
            var controller = new DiApiErrorController();
            var known = controller.GetErrorDetails("-4008", "Connection failed", false, _folder);
            Assert.Equal("https://www.vendor.example/Link/DiApiError4008", known.MoreInfoUrl);
            Assert.Equal(7, known.Solutions.Count);
            Assert.Equal("Connection failed", known.ErrorDescription);
            Assert.Equal(9, controller.GetErrorDetails("-132", "", true, _folder).Solutions.Count);
            var unknown = controller.GetErrorDetails("-77777", "Odd", true, _folder);
            Assert.Equal("https://www.vendor.example/Link/DiApiErrors", unknown.MoreInfoUrl);
            Assert.Equal("Unknown", unknown.Solutions.Single().Reason);
        }

        [Fact]
        public void CheckedReasonsRoundTripPerSourceCodeAndDatabase()
        {
            var controller = new DiApiErrorController();
            var source = "SRC/" + Guid.NewGuid().ToString("N");
            controller.SaveCheckedAndTriedReasons(source, "-132", "DB/1", new List<string> { "a", "b" });
            controller.SaveCheckedAndTriedReasons(source, "-10", "DB/1", new List<string> { "c" });
            Assert.Equal(new[] { "a", "b" }, controller.LoadCheckedAndTriedReasonGuids(source, "-132", "DB/1"));
            Assert.Empty(controller.LoadCheckedAndTriedReasonGuids(source, "-132", "DB/2"));
            controller.DeleteCheckedAndTriedReasons(source, "DB/1");
            Assert.Empty(controller.LoadCheckedAndTriedReasonGuids(source, "-132", "DB/1"));
            Assert.Empty(controller.LoadCheckedAndTriedReasonGuids(source, "-10", "DB/1"));
        }
    }
}
