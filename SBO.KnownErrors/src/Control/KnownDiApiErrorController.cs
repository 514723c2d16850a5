/*
 * Builds the catalogue of known DI API connection and login errors for the IKnownErrorController
 * contract, together with the versioned JSON file name and path tied to it. The constructor fixes
 * Version, FileName and FilePath once. CreateKnownErrors first defines a set of reusable Solution
 * templates. It then creates one KnownError per error code by handing clones of the matching
 * templates to CreateKnownError. That helper wraps the code text in a single Contains cause and
 * writes the entry's link onto every solution it receives. Nothing is cached, so each call builds
 * a new list of new objects.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class KnownDiApiErrorController : IKnownErrorController
    {
        /// <summary>
        /// Fixed tag "V1" that prefixes FileName, so changing it also changes FilePath.
        /// </summary>
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public KnownDiApiErrorController(string directoryPath)
        {
            // Version must be assigned before FileName, because FileName is built from it and
            // would otherwise start with null, giving "_KnownDiApiErrors.json".
            Version = "V1";
            FileName = Version + "_KnownDiApiErrors.json";
            // Path.Combine throws ArgumentNullException when directoryPath is null. With "C:\data"
            // on Windows the result is "C:\data\V1_KnownDiApiErrors.json". Only the path is
            // computed; no file is touched here.
            FilePath = Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Returns seventeen entries in the order of the Add calls below, one per error code, each
        /// carrying one or more solutions.
        /// </summary>
        public List<KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError>();
            #region Solutions

            // The first argument is a DatabaseType: MSSql or HANA for the driver, port and tenant
            // templates, and None for the rest. The templates are never added themselves; every
            // use goes through Clone().
            Solution wrongDatabaseType = new Solution(DatabaseType.None, "Wrong database type used",
                "When defining the Server connection you are also defining the Database Type (Example MSSQL2014, MSSQL2106 or HANA). If you choose the wrong type or you have after setup upgrades SQL server you will get this error.",
                "Re-run the server component and check that the Database Type matches the real database.");

            Solution missingNativeClient = new Solution(DatabaseType.MSSql, "Missing MSSQL Native Client",
                "In order to connect to MSSQL Server DI-API need some Windows Drivers called SQL Server Native Client. If these are not installed you can get this error.",
                "Please install the SQL Server Native Client that matches the SQL server type you are using.");

            Solution sqlServerPortNotOpen = new Solution(DatabaseType.MSSql, "SQL Server port not open",
                "In order to connect to MSSQL Server DI-API need to have access to it in the Firewall.",
                "Please on the SQL server open Firewall Inbound Port 1433 (Default SQL Server Port) [Elderix cannot help with firewall related issues beyond this text].");

            Solution tooOldSoftware = new Solution(DatabaseType.None, "Too old software",
                "If you run a version of the software that was released prior to the SAP Version that began supporting you Database type you can get this error.",
                "Ask your SAP Partner what version support your Database Version.");

            Solution incorrectDatabaseCasing = new Solution(DatabaseType.None, "Incorrect Database Casing",
                "SAP Database names are case-sensitive so if your database is called 'SboDemoUS' you change the name of it to example 'SboDEMOus' (different casing) you can get this error from the DI-API.",
                "Re-run the server component so it can know the new database name.");

            Solution ipAddressServerNameMix = new Solution(DatabaseType.None, "IP Address vs Servername mix",
                "As server name, you have entered an IP Address but in the SAP System Landscape Directory (SLD) it is entered with a given name (or vice versa).",
                "Log into the SLD and note down the method used (IP or given name). Then re-run the server-component and enter the server name in exactly the same manner as SLD.");

            Solution passwordExpired = new Solution(DatabaseType.None, "SAP Password expired",
                "The password of the SAP user you try to log in with has expired (or is marked to change the password on next login)",
                "Please log into to the B1 Client using the password so you can change the password. Then enter the new password in the server-component");

            Solution userLocked = new Solution(DatabaseType.None, "SAP User Locked",
                "The SAP user you try to log in with is locked (Done on purpose or too many wrong Password attempts)",
                "Please log into to the B1 Client and under Administration > Setup > General > Users find the user and mark them as not locked. Then try again in the server-component");

            Solution noLicense = new Solution(DatabaseType.None, "No SAP License",
                "The SAP user you try to log in with is not assigned an SAP License",
                "Please log into to the B1 Client and under Administration > License > License Administration assign a license to the user");

            Solution wrongServerName = new Solution(DatabaseType.None, "Wrong Servername",
                "Server name of where the SAP Server Tools are installed is incorrect (most often cause of this is rename of the server).",
                "Re-run the server component so it can know the new Server name.");

            Solution sldFirewallPortsNotOpen = new Solution(DatabaseType.None, "Firewall Ports not opened (SLD)",
                "In order for the DI-API to communicate it requires certain inbound Firewall ports to be open.",
                "In the firewall that host the 'SAP Server Tools' open inbound firewall ports 30000, 30010 and 40000 [Elderix cannot help with firewall related issues beyond this text].");

            Solution wrongUsernameOrPassword = new Solution(DatabaseType.None, "Wrong username/password",
                "You entered a wrong SAP username and/or Password (or the user do not exist anymore).",
                "Re-run server-component and double-check that user exists and username/password is entered in the right casing (if in doubt try and log into the SAP B1 Client with the same credentials).");

            Solution misconfiguredLocalMachineXml = new Solution(DatabaseType.None, "Misconfigured b1-local-machine.xml file",
                "You DI-API installation have a misconfiguration in it's 'b1-local-machine.xml' file on the machine that runs the Server-component.",
                "Log into the System Landscape Directory (SLD) and once logged in, notice the URL (Example: https://myServer:40000/ControlCenter/). Now go to folder 'C:\\Program Files (x86)\\SAP\\SAP Business One DI API\\Conf' and edit 'b1-local-machine.xml' to have the same server and port as the previous noticed URL (Example: https://myServer:40000) [NB: SLD in some setups use port 40000 instead of 30010].");

            // HANA-only templates start here; the other two are hanaDriverMissing and
            // hanaTenantMissing.
            Solution hanaPortNotDefined = new Solution(DatabaseType.HANA, "Server port not defined",
                "HANA Only: When you enter the server name for a HANA System you need to include the port (normally 30015).",
                "Re-enter the server name with the port in the server component.");

            Solution serverNameCasingWrong = new Solution(DatabaseType.None, "Server name casing wrong",
                "When you enter the server name for a system the server name is case-sensitive.",
                "Double-check that you have the right server name casing (should be the same casing as in the SLD).");

            Solution serverToolsServiceNotRunning = new Solution(DatabaseType.None, "Windows Service \"SAP Business One Server Tools Service\" is not running",
                "This service runs the SLD, and if not running you can't connect to the SLD",
                "Check Windows Services that the service is running on the machine running the server-component");

            Solution wrongTomcatConfiguration = new Solution(DatabaseType.None, "Wrong configuration of Tomcat Server",
                "This is due to a mis-configuration of the Apache Tomcat Server.",
                "Please see SAP note: https://launchpad.support.sap.com/#/notes/2526992 on how to fix it");

            Solution hanaDriverMissing = new Solution(DatabaseType.HANA, "HANA driver missing",
                "In order to connect to a HANA system you need to install the HANA ODBC drivers",
                "Install the HANA ODBC drivers the same way you would for the B1 Client");

            Solution hanaTenantMissing = new Solution(DatabaseType.HANA, "NDB@ Tenant info missing",
                "In order to connect to a HANA 2 (SBO10) system you need to use the <tenant>@<server>:<port> format. Tenant is normally NDB@",
                "Write the server name exactly in the same manner as written in the SAP SLD");

            // These two templates pass reason and description on the first line and the fix on the
            // second, but they take the same four arguments as the others.
            Solution dnsCannotResolveServer = new Solution(DatabaseType.None, "DNS cannot resolve the server IP-address", "The DNS is not configured correctly to return the server IP-address",
                "Check with Windows command prompt command nslookup that the server name can be resolved into an IP-address");

            Solution tooManySimultaneousLogins = new Solution(DatabaseType.None, "Too many simultaneous Logins with same user", "In SAP Business One there are limits to how many simultaneous you can have (Describe in this SAP Note: https://launchpad.support.sap.com/#/notes/1815509)",
                                    "Reduce number of simultaneous logins or if non is logged in, restart License Server to clear potential wrong login-numbers");

            #endregion

            // The second argument is the error code as text and becomes the entry's only cause.
            // The third is the link stamped onto every solution of the entry. Solution must be a
            // class, since CreateKnownError assigns a member on its foreach variable. Passing a
            // template directly would therefore share one object across entries, and the MoreInfo
            // written by the last entry would show on all of them. The codes "-10" and "-4008" get
            // the same eight templates in the same order.
            knownErrors.Add(CreateKnownError("0c01f4f0-633d-43c3-967d-5f892f3dbca8", "-10",
                "https://www.vendor.example/Link/DiApiError10", incorrectDatabaseCasing.Clone(), ipAddressServerNameMix.Clone(), wrongServerName.Clone(), wrongUsernameOrPassword.Clone(), serverToolsServiceNotRunning.Clone(), wrongTomcatConfiguration.Clone(), serverNameCasingWrong.Clone(), hanaPortNotDefined.Clone()));

            knownErrors.Add(CreateKnownError("88d82c21-fe7e-490d-9008-30737acb1637", "-111",
                "https://www.vendor.example/Link/DiApiError111", wrongDatabaseType.Clone(), tooOldSoftware.Clone(), missingNativeClient.Clone(), sqlServerPortNotOpen.Clone(), dnsCannotResolveServer.Clone()));

            // wrongDatabaseType is passed twice here, so this entry receives two separate copies of
            // the same solution.
            knownErrors.Add(CreateKnownError("5c220174-03f2-4fec-838c-66eadc2e39ad", "-119",
                "https://www.vendor.example/Link/DiApiError119", wrongDatabaseType.Clone(), wrongDatabaseType.Clone(), tooOldSoftware.Clone(), hanaDriverMissing.Clone(), missingNativeClient.Clone(), sqlServerPortNotOpen.Clone()));

            knownErrors.Add(CreateKnownError("06da01d2-ebae-4d16-9ea8-ff56bb75b6ae", "-129",
                "https://www.vendor.example/Link/DiApiError129", sldFirewallPortsNotOpen.Clone()));

            // Same eight templates as "-10", plus hanaTenantMissing as a ninth solution.
            knownErrors.Add(CreateKnownError("44bea05c-f7c1-4521-ae3a-6efa579c2301", "-132",
                "https://www.vendor.example/Link/DiApiError132", incorrectDatabaseCasing.Clone(), ipAddressServerNameMix.Clone(), wrongServerName.Clone(), wrongUsernameOrPassword.Clone(), serverToolsServiceNotRunning.Clone(), wrongTomcatConfiguration.Clone(), serverNameCasingWrong.Clone(), hanaPortNotDefined.Clone(), hanaTenantMissing.Clone()));

            knownErrors.Add(CreateKnownError("a6567be9-bc9e-4d72-b615-e4894652cef2", "-226",
                "https://www.vendor.example/Link/DiApiError226", misconfiguredLocalMachineXml.Clone()));

            // A fresh Solution built with the two-argument form (reason and fix, no DatabaseType)
            // and used only here, so there is no template to clone. CreateKnownError still sets
            // its MoreInfo.
            knownErrors.Add(CreateKnownError("a6567be9-bc9e-4d72-b615-e4894652ce34", "-313",
                "https://www.vendor.example/Link/DiApiError313", new Solution("User is not Super-user in SAP Business One Cloud", "Log in as a Super-user instead")));

            knownErrors.Add(CreateKnownError("8241f276-da88-4100-b395-ec33eff7cbe4", "-315",
                "https://www.vendor.example/Link/DiApiError315", serverNameCasingWrong.Clone()));

            // A subset of the "-10" templates, in a different order: server-name mix, wrong server
            // name, then database casing.
            knownErrors.Add(CreateKnownError("8b970e36-45eb-445a-bf6b-9948662533ee", "-4001",
                "https://www.vendor.example/Link/DiApiError4001", ipAddressServerNameMix.Clone(), wrongServerName.Clone(), incorrectDatabaseCasing.Clone()));

            knownErrors.Add(CreateKnownError("5b935282-c9a4-47ed-995e-86d1624c1147", "-4008",
                "https://www.vendor.example/Link/DiApiError4008", incorrectDatabaseCasing.Clone(), ipAddressServerNameMix.Clone(), wrongServerName.Clone(), wrongUsernameOrPassword.Clone(), serverToolsServiceNotRunning.Clone(), wrongTomcatConfiguration.Clone(), serverNameCasingWrong.Clone(), hanaPortNotDefined.Clone()));

            // Combines the SLD firewall template with the local-machine XML template, the two
            // single-template cases "-129" and "-226" merged.
            knownErrors.Add(CreateKnownError("30419ec6-2bbd-4eda-ac42-3b6f3f5940fc", "-4009",
                "https://www.vendor.example/Link/DiApiError4009", sldFirewallPortsNotOpen.Clone(), misconfiguredLocalMachineXml.Clone()));

            knownErrors.Add(CreateKnownError("bd1574e9-af52-42d1-bb51-ad0ea04e4a6f", "-8024",
                "https://www.vendor.example/Link/DiApiError8024", userLocked.Clone()));

            knownErrors.Add(CreateKnownError("9c9e5d50-e2e9-4740-a2af-29e95c15524c", "-8025",
                "https://www.vendor.example/Link/DiApiError8025", passwordExpired.Clone()));

            knownErrors.Add(CreateKnownError("bded07b7-a6a7-47f5-8461-84eecbc8ee19", "-8037",
                "https://www.vendor.example/Link/DiApiError8037", wrongTomcatConfiguration.Clone()));

            knownErrors.Add(CreateKnownError("aa42f1be-487b-4f83-ac3f-e069d3916e66", "-100000048",
                "https://www.vendor.example/Link/DiApiError100000048", noLicense.Clone()));

            // The user-locked template is cloned here a second time, so "-8024" and "-100000055"
            // each hold their own copy with their own link.
            knownErrors.Add(CreateKnownError("5d5c691d-8ad7-46c8-be9a-73a8a952ac32", "-100000055",
                "https://www.vendor.example/Link/DiApiError100000055", userLocked.Clone()));
            
            // Unlike every other code here, this cause text has no leading minus sign.
            knownErrors.Add(CreateKnownError("5d5c691d-8ad7-46c8-be9a-73a8a952acqw", "100000085", "https://www.vendor.example/Link/DiApiError100000085",
                                   tooManySimultaneousLogins.Clone()));
            return knownErrors;
        }
        /// <summary>
        /// Creates a KnownError with the given id, adds the code as its one CompareType.Contains
        /// cause, then appends the solutions in argument order. Because of params, a call with no
        /// solutions yields an entry that has a cause only. The helper changes the Solution objects
        /// it receives, which is why callers pass clones.
        /// </summary>
        private KnownError CreateKnownError(string id, string cause, string moreInfo, params Solution[] solutions)
        {
            var knownError = new KnownError(id);
            knownError.AddCause(new Cause(cause, CompareType.Contains));

            foreach (var solution in solutions)
            {
                // Overwrites whatever MoreInfo the Solution already had, including a value copied
                // from its template.
                solution.MoreInfo = moreInfo;
                knownError.AddSolution(solution);
            }

            return knownError;
        }
    }
}
