using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Attachments;
using Common.Logging;
using DevExpress.XtraWizard;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Model;
using ServerComponent.Wizard.Control;
using ServerComponent.Wizard.View;
using Xunit;

namespace BackEnd.Tests
{
    public class WizardTests
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "wizard-" + Path.GetRandomFileName());

        public WizardTests()
        {
            SubscriptionController.SettingsFolder = _folder;
            LogController.LogFolder = _folder;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static T Field<T>(Wizard wizard, string name)
        {
            return (T)typeof(Wizard).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
        }

        [Fact]
        public void NewSubscriptionStartsOnTheImportPageWithTheDiApiServer()
        {
            DiApiTests.UseStandInData("server NDB@hanahost:30013");
            SubscriptionController.SettingsFolder = _folder;
            using (var wizard = new Wizard(null))
            {
                wizard.Show();
                Assert.Equal("Page1", Field<WizardControl>(wizard, "wizardControl1").SelectedPage.Tag);
                Assert.Equal("NDB@hanahost:30013", Field<TextBox>(wizard, "tbServer").Text);
                Assert.Equal("HANADB", Field<ComboBox>(wizard, "comboServerType").Text);
            }
        }

        [Fact]
        public void SavedSubscriptionOpensAtTheLoginPageWithItsSettings()
        {
            SharedTests.SaveSubscription("KEY-SAVED", SharedTests.Hana);
            using (var wizard = new Wizard("KEY-SAVED"))
            {
                wizard.Show();
                Assert.Equal("Page2", Field<WizardControl>(wizard, "wizardControl1").SelectedPage.Tag);
                Assert.Equal("NDB@localhost:30015", Field<TextBox>(wizard, "tbServer").Text);
                Assert.Equal("SYSTEM", Field<TextBox>(wizard, "tbUsername").Text);
                Assert.Equal("portal-user", Field<TextBox>(wizard, "tbLoginUsername").Text);
                Assert.Equal("HANADB", Field<ComboBox>(wizard, "comboServerType").Text);
            }
        }

        [Fact]
        public void PortalStandInChecksTheLoginAndKeepsTheDatabases()
        {
            var port = FreePort();
            var folder = Path.GetDirectoryName(typeof(WizardTests).Assembly.Location);
            var portal = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(folder, "PortalStandIn.exe")}\" http://*:{port}/") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                HttpLoginController.PortalAddress = $"http://localhost:{port}/";
                portal.StandardOutput.ReadLine();
                Assert.False(HttpLoginController.IsValidLogin("anna@customer.example", "wrong", "KEY-P", out var refused));
                Assert.Equal("Invalid portal username or password", refused);
                Assert.True(HttpLoginController.IsValidLogin("anna@customer.example", "Secret1", "KEY-P", out _));
                var update = new ApiUpdateDatabaseViewModel("anna@customer.example", "Secret1", "KEY-P", new List<ApiDatabaseViewModel> { new ApiDatabaseViewModel("SBODEMOUS", "OEC") });
                Assert.True(ApiDatabaseController.UpdateDatabases(update, out _));
                Assert.Contains("SBODEMOUS", File.ReadAllText(Path.Combine(folder, "databases-KEY-P.json")));
            }
            finally
            {
                portal.Kill();
            }
            Assert.ThrowsAny<WebException>(() => HttpLoginController.IsValidLogin("anna@customer.example", "Secret1", "KEY-P", out _));
        }

        [Fact]
        public void ReloadIsAskedOverThePipeAndLoggedWhenNobodyListens()
        {
            PipeController.ReloadServerSettings();
            Assert.Contains("did not take the reload request", File.ReadAllText(Path.Combine(_folder, "ServerComponent.log")));
            using (var pipe = new NamedPipeServerStream(PipeController.PipeName, PipeDirection.In))
            {
                var request = Task.Run(() =>
                {
                    pipe.WaitForConnection();
                    return new StreamReader(pipe).ReadLine();
                });
                PipeController.ReloadServerSettings();
                Assert.Equal("ReloadServerSettings", request.Result);
            }
        }

        [Fact]
        public void ProxyTestGoesThroughTheProxy()
        {
            var port = FreePort();
            var page = new HttpListener();
            page.Prefixes.Add($"http://*:{port}/");
            page.Start();
            var served = Task.Run(() =>
            {
                var context = page.GetContext();
                context.Response.Close();
            });
            try
            {
                Proxy.TestAddress = $"http://{Environment.MachineName}:{port}/";
                Assert.False(Proxy.TestProxy(Proxy.GetWebProxy("127.0.0.1", FreePort())));
                Assert.True(Proxy.TestProxy(Proxy.GetWebProxy("127.0.0.1", 8888)));
                served.Wait(5000);
            }
            finally
            {
                page.Stop();
            }
        }

        [Fact]
        public void AttachmentsWizardSetsTheSubscriptionsProvider()
        {
            SharedTests.SaveSubscription("KEY-ATT", SharedTests.Hana);
            using (var wizard = new AttachmentsWizard("KEY-ATT"))
            {
                ((TextBox)typeof(AttachmentsWizard).GetField("_folder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).Text = "/srv/attachments";
                wizard.Save();
            }
            var provider = (FolderAttachmentProvider)SubscriptionController.GetSubscriptionFromApiKey("KEY-ATT").AttachmentProvider;
            Assert.Equal("/srv/attachments", provider.Folder);
        }
    }
}
