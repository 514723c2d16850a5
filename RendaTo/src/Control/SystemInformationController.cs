/*
 * Finds where addons and the SAP Business One client are installed and reads their product
 * versions. An addon's folder comes first from the InstallPath value under its key in the
 * WOW6432Node branch of HKEY_LOCAL_MACHINE. Only when that folder does not exist are fixed Program
 * Files paths tried, and only for four known identifiers. Version lookups build an executable path
 * from these folders and return an empty string when the file is absent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace RendaTo.Control
{
    public class SystemInformationController
    {
        /// <summary>
        /// Gets the location of an addon from the system registry
        /// </summary>
        /// <param name="addonName">The addon name (AddonID)</param>
        public string GetAddonLocation(string addonName)
        {
            var key = $@"SOFTWARE\WOW6432Node\SAP\Addon\{addonName}";

            // A key without an InstallPath value yields null here, and Directory.Exists(null) is
            // false, so such keys also fall through to the fixed paths.
            if (GetLocation(key, out var addonLocation) && Directory.Exists(addonLocation))
            {
                return addonLocation;
            }

            // Stays empty for any other identifier, which makes the method return an empty string.
            var targetLocations = new List<string>();

            var usabilityPackagePath = @"\SAP\SAP Business One\AddOns\BOY\B1 Usability Package";
            var iPaymentPath = @"\SAP\SAP Business One\AddOns\BOY\B1 iPayment";

            switch (addonName)
            {
                case "BOY_USABILITY":
                {
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) +
                                        usabilityPackagePath);
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) +
                                        usabilityPackagePath + @"\X86Client");

                    break;
                }
                case "BOY_USABILITY_X64":
                {
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + usabilityPackagePath);
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) +
                                        usabilityPackagePath + @"\X64Client");
                    break;
                }
                case "BOY_IPAYMENT":
                {
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) +
                                        iPaymentPath);
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) +
                                        iPaymentPath + @"\X86Client");
                    break;
                }
                case "BOY_IPAYMENT_X64":
                {
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + iPaymentPath);
                    targetLocations.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) +
                                        iPaymentPath + @"\X64Client");
                    break;
                }
            }

            // Sorts the longest path first, so a client subfolder such as ...\B1 Usability
            // Package\X86Client wins over its parent when both exist. With no existing candidate,
            // FirstOrDefault gives null.
            var location = targetLocations.OrderByDescending(x => x.Length).FirstOrDefault(Directory.Exists);

            return location ?? String.Empty;
        }

        /// <summary>
        /// Returns true whenever the key exists, even if the InstallPath value is missing, so
        /// callers must still check the folder.
        /// </summary>
        private bool GetLocation(string key, out string addonLocation)
        {
            using (var localKey = Registry.LocalMachine.OpenSubKey(key))
            {
                if (localKey != null)
                {
                    addonLocation = localKey.GetValue("InstallPath")?.ToString();
                    return true;
                }
            }
            addonLocation = string.Empty;

            return false;
        }

        /// <summary>
        /// Expects the executable to be named after the identifier inside the install folder, for
        /// example BOY_USABILITY.exe. A blank identifier or a missing file gives an empty string.
        /// </summary>
        public string GetAddonVersion(string addonName)
        {
            var versionInfo = string.Empty;

            if (!string.IsNullOrWhiteSpace(addonName))
            {
                var file = GetAddonLocation(addonName) + "\\" + addonName + ".exe";

                if (File.Exists(file))
                {
                    versionInfo = FileVersionInfo.GetVersionInfo(file).ProductVersion;
                }
            }

            return versionInfo;

        }

        /// <summary>
        /// Checks the fixed path of the 32-bit client and reports an empty string when it is not
        /// installed there.
        /// </summary>
        public string GetSapVersionX86()
        {
            var versionInfo = string.Empty;

            var file = @"C:\Program Files (x86)\SAP\SAP Business One\SAP Business One.exe";

            if (File.Exists(file))
            {
                versionInfo = FileVersionInfo.GetVersionInfo(file).ProductVersion;
            }

            return versionInfo;
        }

        /// <summary>
        /// Same check for the 64-bit client under Program Files.
        /// </summary>
        public string GetSapVersionX64()
        {
            var versionInfo = string.Empty;

            var file = @"C:\Program Files\SAP\SAP Business One\SAP Business One.exe";

            if (File.Exists(file))
            {
                versionInfo = FileVersionInfo.GetVersionInfo(file).ProductVersion;
            }

            return versionInfo;
        }
    }
}
