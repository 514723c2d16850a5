using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace BackEnd.Tests
{
    public class UacFileWriterTests
    {
        static string Run(params string[] args)
        {
            var exe = Path.Combine(Path.GetDirectoryName(typeof(UacFileWriterTests).Assembly.Location), "UacFileWriter.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void CreatesThenDeletesTheFile()
        {
            var path = Path.Combine(Path.GetTempPath(), "uac-test-" + Path.GetRandomFileName());
            Run("1", path, "\"Grüße\"");
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(path).Take(3));
            Assert.Equal("Grüße", File.ReadAllText(path, Encoding.UTF8));
            Run("2", path);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void UsageAndUnknownAction()
        {
            Assert.StartsWith("At least 2 parameter", Run("1"));
            Assert.StartsWith("Unknown action 3", Run("3", "x"));
        }
    }
}
