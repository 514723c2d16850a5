using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SBO.DiApiErrorHelper.Control;
using SBO.DiApiErrorHelper.Model;
using SBO.DiApiErrorHelper.View;
using Xunit;

namespace BackEnd.Tests
{
    public class DiApiErrorDialogTests
    {
        static List<(string Reason, bool Done)> Rows(ShowDiApiErrorDetailsForm form)
        {
            var rows = (IEnumerable)typeof(ShowDiApiErrorDetailsForm).GetField("_dataSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return rows.Cast<object>().Select(x => ((string)x.GetType().GetProperty("Reason").GetValue(x), (bool)x.GetType().GetProperty("Done").GetValue(x))).ToList();
        }

        [Fact]
        public void DialogRestoresAndSavesTicksForAKnownCode()
        {
            var controller = new DiApiErrorController();
            var source = "TEST" + Guid.NewGuid().ToString("N");
            var details = controller.GetErrorDetails("-4001", "Connection refused", false, Path.Combine(Path.GetTempPath(), "dialog-" + Path.GetRandomFileName()));
            controller.SaveCheckedAndTriedReasons(source, "-4001", "SBODEMOUS", new List<string> { "Wrong Servername" });
            using (var form = new ShowDiApiErrorDetailsForm(new DiApiErrorException(details), source, "SBODEMOUS", "Company: OEC", "sqlhost", "MSSQL", "", "manager"))
            {
                form.Show();
                Assert.Equal(new[] { ("IP Address vs Servername mix", false), ("Wrong Servername", true), ("Incorrect Database Casing", false) }, Rows(form));
                var first = ((IList)typeof(ShowDiApiErrorDetailsForm).GetField("_dataSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form))[0];
                first.GetType().GetProperty("Done").SetValue(first, true);
                form.Close();
            }
            Assert.Equal(new[] { "IP Address vs Servername mix", "Wrong Servername" }, controller.LoadCheckedAndTriedReasonGuids(source, "-4001", "SBODEMOUS"));
        }

        [Fact]
        public void MostLikelyReasonsComeFirst()
        {
            var details = new DiApiErrorDetails("-1", null,
                new PossibleSolutions("a", "", "", LikelihoodOfThisBeingTheReason.Unlikely, "1"),
                new PossibleSolutions("b", "", "", LikelihoodOfThisBeingTheReason.VeryLikely, "2"),
                new PossibleSolutions("c", "", "", LikelihoodOfThisBeingTheReason.Unlikely, "3"));
            using (var form = new ShowDiApiErrorDetailsForm(new DiApiErrorException(details), "S", "D", "C"))
            {
                Assert.Equal(new[] { "b", "a", "c" }, Rows(form).Select(x => x.Reason));
            }
        }
    }
}
