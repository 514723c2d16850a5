using System;
using System.IO;
using Microsoft.Win32;
using RendaTo.Control;
using RendaTo.Model;
using Xunit;

namespace BackEnd.Tests
{
    public class RendaToTests
    {
        readonly string _userFolder = TempFolder();
        readonly string _addonFolder = TempFolder();

        static string TempFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "renda-" + Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        string RegisterAddon()
        {
            var id = "BOY_TEST_" + Guid.NewGuid().ToString("N");
            using (var key = Registry.LocalMachine.CreateSubKey($@"SOFTWARE\WOW6432Node\SAP\Addon\{id}"))
            {
                key.SetValue("InstallPath", _addonFolder);
            }
            return id;
        }

        [Fact]
        public void AddonNamesAreReadable()
        {
            Assert.Equal("Master Data Manager", new AddonController().GetHumanAddonName("BOY_MDM"));
            Assert.Equal("BOY_UNKNOWN", new AddonController().GetHumanAddonName("BOY_UNKNOWN"));
        }

        [Fact]
        public void AddonLocationAndVersionComeFromTheRegistryAndTheExe()
        {
            var id = RegisterAddon();
            var exe = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "UacFileWriter.exe");
            File.Copy(exe, Path.Combine(_addonFolder, id + ".exe"));
            var controller = new SystemInformationController();
            Assert.Equal(_addonFolder, controller.GetAddonLocation(id));
            Assert.StartsWith("1.0.0", controller.GetAddonVersion(id));
            Assert.Equal(string.Empty, controller.GetAddonLocation("BOY_NOT_INSTALLED"));
            Assert.Equal(string.Empty, controller.GetAddonVersion("BOY_NOT_INSTALLED"));
        }

        [Fact]
        public void OptionTogglesItsMarkerFileInItsLocation()
        {
            var controller = new FileOptionController(FileType.OverrideProcessMonitor, _userFolder, _addonFolder);
            controller.CreateFile(FileLocation.AddOnFolder);
            Assert.True(File.Exists(Path.Combine(_addonFolder, "OVERRIDE_PROCESS_MONITOR.txt")));
            Assert.True(controller.IsFilePresent(FileLocation.AddOnFolder));
            Assert.False(controller.IsFilePresent(FileLocation.UserFolder));
            controller.DeleteFile(FileLocation.AddOnFolder);
            Assert.False(controller.IsFilePresent(FileLocation.AddOnFolder));
        }

        [Fact]
        public void ConnectionMethodIsSavedAsItsNumber()
        {
            var method = new OverviewController().GetValidValuesDiApiConnectionMethod()[3];
            var controller = new FileOptionController(FileType.DiApiConnectMethod, _userFolder, _addonFolder);
            controller.CreateFile(method.Location, Convert.ToInt32(method.Method).ToString());
            Assert.Equal((int)DiApiConnectionMethod.CompanySetApplication, controller.GetFileContentAsInteger(FileLocation.UserFolder));
            Assert.Equal(GetValueFromEnum.DiApiConnectMethod.Default, new OverviewController().GetValidValuesDiApiConnectionMethod()[0].Method);
        }

        [Theory]
        [InlineData("2", 2)]
        [InlineData(" 2", null)]
        [InlineData("-2", null)]
        [InlineData("2\n", null)]
        [InlineData("", null)]
        public void FileContentParsesAsAPlainNumber(string content, int? expected)
        {
            var controller = new FileOptionController(FileType.DiApiConnectMethod, _userFolder, _addonFolder);
            controller.CreateFile(FileLocation.UserFolder, content);
            File.WriteAllText(Path.Combine(_addonFolder, "DI_API_CONNECT_METHOD.txt"), "1");
            Assert.Equal(expected, controller.GetFileContentAsInteger(FileLocation.UserFolder, FileLocation.AddOnFolder));
        }

        [Fact]
        public void LocationFoldersResolveUnderTheirPaths()
        {
            Directory.CreateDirectory(Path.Combine(_addonFolder, "DocumentationFolder"));
            Directory.CreateDirectory(Path.Combine(_userFolder, "CachedData"));
            Directory.CreateDirectory(Path.Combine(_userFolder, "Eventlogs"));
            new FileOptionController(FileType.UseAdoNet, _userFolder, _addonFolder).CreateFile(FileLocation.AddonDocumentationFolder);
            new FileOptionController(FileType.UseAdoNet, _userFolder, _addonFolder).CreateFile(FileLocation.UserCachedDataFolder);
            new FileOptionController(FileType.UseAdoNet, _userFolder, _addonFolder).CreateFile(FileLocation.UserEventlogFolder);
            Assert.True(File.Exists(Path.Combine(_addonFolder, "DocumentationFolder", "USE_ADO.txt")));
            Assert.True(File.Exists(Path.Combine(_userFolder, "CachedData", "USE_ADO.txt")));
            Assert.True(File.Exists(Path.Combine(_userFolder, "Eventlogs", "USE_ADO.txt")));
        }

        [Fact]
        public void ResetXmlForTheCurrentUserDeletesCachedData()
        {
            Directory.CreateDirectory(Path.Combine(_userFolder, "CachedData", "Forms"));
            var addon = new AvailableAddonsModel("Test", _userFolder, "BOY_NOT_INSTALLED");
            new OverviewController().ResetXml(ResetXmlMode.CurrentUser, addon);
            Assert.False(Directory.Exists(Path.Combine(_userFolder, "CachedData")));
            new OverviewController().ResetXml(ResetXmlMode.AllUsers, addon);
            Assert.False(File.Exists(Path.Combine(_addonFolder, "VersionIdentifier.ini")));
        }

        [Fact]
        public void DaysAgoIsRelativeToToday()
        {
            var controller = new OverviewController();
            Assert.Equal("Today (10:15)", controller.NumberOfDaysAgo(DateTime.Today, "10:15"));
            Assert.Equal("Yesterday (10:15)", controller.NumberOfDaysAgo(DateTime.Today.AddDays(-1), "10:15"));
            Assert.Equal("3 Days ago (10:15)", controller.NumberOfDaysAgo(DateTime.Today.AddDays(-3), "10:15"));
        }
    }
}
