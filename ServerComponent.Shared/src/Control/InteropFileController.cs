/*
 * Copies a 10.x interop library over the one beside the running assembly when the connected SAP
 * Business One database reports a version at or above a set threshold. The parameterless entry
 * point builds connection details from the first subscription and passes them to the overload. The
 * overload reads the database version, checks the file version of the current library, and copies
 * the replacement over it. If the copy fails, the worker processes are stopped and the copy is
 * tried once more; a second failure is logged, not thrown.
 */
using Common.Logging;
using SBO.DataAccess;
using ServerComponent.Shared.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ServerComponent.Shared.Control
{
    public class InteropFileController
    {
        private readonly ILogController _logController;

        private const string InteropSapbobscomDll = "Interop.SAPbobsCOM.dll";
        private const string InteropSapbobscom10Dll = "Interop.SAPbobsCOM_10_0.dll";

        public InteropFileController(ILogController logController)
        {
            _logController = logController;
        }

        /// <summary>
        /// The library is replaced only when both checks pass: the database reports 10.x and the
        /// file on disk still has the 9.x file version. Calls after a successful copy therefore do
        /// nothing.
        /// </summary>
        public void TryReplaceInteropFile(DatabaseInformation databaseInformation, int databaseType)
        {
            if (IsSapVersion10x(databaseInformation, databaseType))
            {
                if (IsExistingFileForSap9x())
                {
                    _logController.LogMessage("SBO 10.x detected");
                    try
                    {
                        ReplaceInteropFile();
                    }
                    catch
                    {
                        // A failed copy is followed by stopping the worker processes, which may
                        // hold the library open, and one retry. The inner catch keeps errors from
                        // reaching the caller.
                        _logController.LogMessage("Unable not replace interop file retrying");
                        try
                        {
                            KillProcess();
                            ReplaceInteropFile();
                        }
                        catch (Exception exception)
                        {
                            _logController.LogMessage("Unable not replace interop file", exception, LogEntryType.Error);
                        }
                    }
                }
            }
        }

        public void TryReplaceInteropFile()
        {
            _logController.LogMessage("TryReplaceInteropFile Test");
            // With no subscription, the database information below is null, so no replacement is
            // attempted.
            var subscription = SubscriptionController.GetSubscriptionCollection().FirstOrDefault().Value;
            var databaseInformation = GetDatabaseInformation(subscription);
            if (databaseInformation != null)
            {
                _logController.LogMessage("TryReplaceInteropFile - BEGIN");
                TryReplaceInteropFile(databaseInformation, subscription.GetDatabaseType());
                _logController.LogMessage("TryReplaceInteropFile - END");
            }
        }

        private void KillProcess()
        {
            try
            {
                // Every process with this name is stopped and waited for, so the retry finds the
                // library released; failures are swallowed so the retry still runs.
                foreach (var process in Process.GetProcessesByName("B1Connector.DiApiWorkerClient"))
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
            catch
            {
                // ignored
            }
        }

        private void ReplaceInteropFile()
        {
            var serverComponentRootDirectory = GetRootDirectory();

            // Overwrite is enabled so the existing library is replaced in place. The source comes
            // from the InteropFiles folder under the same root.
            File.Copy(
                Path.Combine(serverComponentRootDirectory, "InteropFiles", InteropSapbobscom10Dll),
                Path.Combine(serverComponentRootDirectory, InteropSapbobscomDll),
                true);
        }

        private bool IsExistingFileForSap9x()
        {
            var serverComponentRootDirectory = GetRootDirectory();
            var path = Path.Combine(serverComponentRootDirectory, InteropSapbobscomDll);
            var fileVersion = FileVersionInfo.GetVersionInfo(path).FileVersion;

            // This is an exact string match, so any other file version, including that of an
            // already replaced file, returns false.
            return fileVersion == "9.0.0.0";
        }

        private static string GetRootDirectory()
        {
            // Both the active library and the InteropFiles folder are found relative to the
            // directory of the calling assembly.
            return Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
        }

        private bool IsSapVersion10x(DatabaseInformation databaseInformation, int databaseType)
        {
            try
            {
                _logController.LogMessage("Test SAP Version - BEGIN");

                var dataLayer = DatabaseFactoryController.GetDataLayer(databaseInformation);
                var sapDatabases = SapDatabaseController.GetSapDatabases(databaseInformation, databaseType);
                // The version is read from the CINF table of the last database in the list.
                // Closing brackets are doubled so the name stays inside the bracketed identifier.
                var dataCommand = new DataLayerCommand($"SELECT Version FROM [{sapDatabases.LastOrDefault()?.Database?.Replace("]", "]]")}].[dbo].CINF");
                var version = dataLayer.GetValueAsInteger(dataCommand);

                _logController.LogMessage("Test SAP Version - END - version was: " + version);

                // For example, a stored value of 999999 returns false and 1000000 returns true.
                return version >= 1000000;
            }
            catch(Exception e)
            {
                // Any failure while reading the version is logged and treated as not 10.x, so no
                // replacement happens.
                _logController.LogMessage("Error testing SAP Version: " + e);

                return false;
            }
        }

        /// <summary>
        /// Copies the subscription's credentials, server, trusted-security flag and factory type,
        /// and returns null for a null subscription.
        /// </summary>
        private DatabaseInformation GetDatabaseInformation(Subscription subscription)
        {
            if (subscription == null)
            {
                return null;
            }

            return new DatabaseInformation(
                subscription.SaUsername,
                subscription.SaPassword,
                subscription.DatabaseServer,
                subscription.DatabaseTrustedSecurity,
                subscription.FactoryType);
        }
    }
}
