/*
 * Builds the catalogue of known Outlook interop errors and the versioned JSON file name and path
 * tied to it. CreateKnownErrors returns seven entries. Six come from the generic CreateKnownError
 * helper, which gives each entry one Contains cause and one solution, plus an optional generic
 * "repair Office" solution when the flag is set. The missing-interop-assembly entry comes from a
 * dedicated builder because it needs two solutions with different links. Every id is BaseId
 * followed by the entry number.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class OutlookKnownErrorController : IKnownErrorController
    {
        /// <summary>
        /// Prefix for every entry id. The number is appended directly with no separator, so id 5
        /// becomes this string followed by "5". Ids stay distinct only while the numbers passed in
        /// differ.
        /// </summary>
        private const string BaseId = "8ef1ec6f-63a9-4fc9-a0de-3e5fe7537eb2";
        /// <summary>
        /// Link used for every solution except the "Missing permissions" one in
        /// CreateMissingInteropFileKnownError.
        /// </summary>
        private const string MoreInfo = "https://support.vendor.example/hc/en-us/sections/360004697113-SMTP-Outlook-and-Microsoft-Exchange-Errors";
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public OutlookKnownErrorController(string directoryPath)
        {
            // Version must be set before FileName, which reads it. Path.Combine throws if
            // directoryPath is null.
            Version = "V1";
            FileName = Version + "_KnownOutlookErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError> CreateKnownErrors()
        {
            // Entries 1, 2, 6 and 7 pass true and so get the extra repair solution after their
            // own. Entry 7's own reason already names a corrupt installation, so it ends up with
            // two solutions of the same reason and different fix texts.
            return new List<KnownError>()
            {
                CreateKnownError(1,"A Microsoft Software Installer error was encountered. (Exception from HRESULT: 0x80004023)",
                "Outlook 2010 64-Bit Bug", "Search 'Outlook A Microsoft Software Installer error was encountered. (Exception from HRESULT: 0x80004023)' on Google to see possible reasons and workarounds",
                    MoreInfo, true),
                CreateKnownError(2,"HRESULT: 0x80029C4A (TYPE_E_CANTLOADLIBRARY))",
                "Outlook has been downgraded",
                    "Search Google for 'Outlook HRESULT: 0x80029C4A (TYPE_E_CANTLOADLIBRARY))' and follow RegEdit instructions", MoreInfo, true),
                CreateKnownError(3,"There must be at least one name or contact group in the To, Cc, or Bcc box",
                "Send via Outlook direct without an email address",
                "Make sure that your Report Action is set to always use a configuration that have an email address, or use Save as Draft feature that allow no email during generation", MoreInfo),
                CreateKnownError(4,"Runtime.InteropServices.COMException (0x80020009)",
                "Unknown error message from Outlook API",
                "Search 'Outlook Runtime.InteropServices.COMException (0x80020009)' to see the various fixes for this issue", MoreInfo),
                CreateMissingInteropFileKnownError(5),
                CreateKnownError(6,"HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG)",
                "Outlook not Installed", "Install Outlook on the same machine running the B1 Client (Can't be accessed through, RDP, Citrix or Remote App)", MoreInfo, true),
                CreateKnownError(7, "HRESULT: 0x80004002 (E_NOINTERFACE)", "Outlook installation is corrupt",
                    "Go to Windows > Control Panel > Programs and Features and Make a repair on the Office Installation", MoreInfo, true),
            };
        }

        /// <summary>
        /// Only cause text for entry 5. Its two solutions use the three-argument Solution form with
        /// separate links.
        /// </summary>
        private KnownError CreateMissingInteropFileKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("Could not load file or assembly 'Microsoft.Office.Interop.Outlook, Version=12.0.0.0", CompareType.Contains));
            knownError.AddSolution(new Solution("Too old Outlook version", "Please install Outlook 2010 or higher", MoreInfo));
            knownError.AddSolution(new Solution("Missing permissions", "Run Outlook as administrator to test, if working and give correct permissions", " https://support.vendor.example/hc/en-us/articles/360025526913-Outlook-Error-Could-not-load-file-or-assembly-Microsoft-Office-Interop-Outlook-Version-12-0-0-0"));

            return knownError;
        }

        /// <summary>
        /// Builds one entry: id from BaseId plus id, one CompareType.Contains cause, then the
        /// specific solution with the caller's moreInfo. The optional repair solution always uses
        /// the class's MoreInfo, not the moreInfo argument.
        /// </summary>
        private KnownError CreateKnownError(int id, string cause, string reason, string solution, string moreInfo, bool includeRepairOutlookSolution = false)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause(cause, CompareType.Contains));
            knownError.AddSolution(new Solution(reason, solution, moreInfo));
            // The repair solution is added after the specific one, so it always comes second in
            // the entry.
            if (includeRepairOutlookSolution)
            {
                knownError.AddSolution(new Solution("Outlook installation is corrupt",
                    "Try to repair the Microsoft Office installation on the machine", MoreInfo));
            }

            return knownError;
        }
    }
}
