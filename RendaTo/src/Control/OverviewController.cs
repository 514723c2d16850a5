/*
 * Backs an overview of addon settings. It formats how long ago a date was, returns fixed option
 * lists for the DI API connection method and the XML reset scope, and performs the reset. A
 * per-user reset deletes the addon's CachedData folder. An all-users reset writes a fresh random
 * identifier into VersionIdentifier.ini in the install folder that SystemInformationController
 * finds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RendaTo.Model;

namespace RendaTo.Control
{
    public class OverviewController
    {
        /// <summary>
        /// Counts whole days between today's midnight and the date, truncating any fraction. A date
        /// of yesterday at 10:00 is 14 hours back, or 0.58 days, so it reads "Today". The time is
        /// only appended to the text and is never parsed.
        /// </summary>
        public string NumberOfDaysAgo(DateTime date, string time)
        {
            var dateTimeNow = DateTime.Today;

            var difference = dateTimeNow.Date - date;

            var numberOfDays = (int)difference.TotalDays;

            switch (numberOfDays)
            {
                case 0:
                    {
                        return "Today (" + time + ")";
                    }
                case 1:
                    {
                        return "Yesterday (" + time + ")";
                    }
                default:
                    {
                        return $"{numberOfDays} Days ago ({time})";
                    }
            }
        }

        /// <summary>
        /// Method and location together form one choice. The same method appears once with
        /// UserFolder for the current user and once with AddOnFolder for all users, while Cookie,
        /// labelled "Default", has only the per-user entry.
        /// </summary>
        public List<DiApiConnectionMethodModel> GetValidValuesDiApiConnectionMethod()
        {
            return new List<DiApiConnectionMethodModel>
            {
                new DiApiConnectionMethodModel(DiApiConnectionMethod.Cookie, "Default", FileLocation.UserFolder),
                new DiApiConnectionMethodModel(DiApiConnectionMethod.ApplicationGetCompany, "Application Get Company - Current User", FileLocation.UserFolder),
                new DiApiConnectionMethodModel(DiApiConnectionMethod.ApplicationGetCompany, "ApplicationGetCompany - All Users", FileLocation.AddOnFolder),
                new DiApiConnectionMethodModel(DiApiConnectionMethod.CompanySetApplication, "Company Set Application - Current User", FileLocation.UserFolder),
                new DiApiConnectionMethodModel(DiApiConnectionMethod.CompanySetApplication, "CompanySetApplication - All Users ", FileLocation.AddOnFolder),
            };
        }

        public List<ResetXmlModel> GetValidValuesResetXml()
        {
            return new List<ResetXmlModel>
            {
                new ResetXmlModel("Current User", ResetXmlMode.CurrentUser),
                new ResetXmlModel("All Users", ResetXmlMode.AllUsers)
            };
        }

        /// <summary>
        /// Values outside the two defined modes throw ArgumentOutOfRangeException.
        /// </summary>
        public void ResetXml(ResetXmlMode resetXmlMode, AvailableAddonsModel addon)
        {
            switch (resetXmlMode)
            {
                case ResetXmlMode.CurrentUser:
                {
                    ResetXmlForCurrentUser(addon);
                    break;
                }
                case ResetXmlMode.AllUsers:
                {
                    ResetXmlForAllUsers(addon);
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(resetXmlMode), resetXmlMode, null);
            }
        }

        private static void ResetXmlForAllUsers(AvailableAddonsModel addon)
        {
            var informationController = new SystemInformationController();

            var webUpdateLocation = informationController.GetAddonLocation(addon.AddonId);

            // If no install folder is found, nothing is written and no message is shown.
            if (!string.IsNullOrWhiteSpace(webUpdateLocation))
            {
                using (var file = new StreamWriter(webUpdateLocation + @"\VersionIdentifier.ini", false))
                {
                    // Writes a new GUID on each call, replacing the previous file content.
                    file.WriteLine(Guid.NewGuid().ToString());
                }

                MessageBox.Show("All Users need to restart SAP Business One, before the XMl reset will take effect",
                    "Restart SAP Business One");
            }
        }

        /// <summary>
        /// Uses the folder held in the model rather than the registry lookup. The recursive delete
        /// removes all cached files, and a missing folder is left alone.
        /// </summary>
        private void ResetXmlForCurrentUser(AvailableAddonsModel addon)
        {
            var cachedDataFolder = addon.FolderPath + @"\CachedData";
            if (Directory.Exists(cachedDataFolder))
            {
                Directory.Delete(cachedDataFolder,true);
            }
        }
    }
}
