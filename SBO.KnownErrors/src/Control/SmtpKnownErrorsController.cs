/*
 * Builds the catalogue of known SMTP sending errors and the versioned JSON file name and path tied
 * to it. CreateKnownErrors returns twelve entries. Five come from the generic helper, which gives
 * one Contains cause and one solution. The rest come from dedicated builders that add several
 * causes or several solutions. Every id is BaseId with the entry number appended. Entries 8 and 10
 * are built by the same method, so they differ only in id.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class SmtpKnownErrorsController : IKnownErrorController
    {
        /// <summary>
        /// Shared link for every solution except the one in
        /// CreateSenderThreadLimitExceededKnownError, which carries its own.
        /// </summary>
        private const string MoreInfo = "https://support.vendor.example/hc/en-us/sections/360004697113-SMTP-Outlook-and-Microsoft-Exchange-Errors";
        /// <summary>
        /// Prefix for entry ids, differing from the Outlook controller's prefix only in its last
        /// characters. The number is appended with no separator, so 1 and 10 give ids that differ
        /// only by the trailing "0".
        /// </summary>
        private const string BaseId = "8ef1ec6f-63a9-4fc9-a0de-3e5fe7537zx3";
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public SmtpKnownErrorsController(string directoryPath)
        {
            // Version is assigned first because FileName is built from it. Path.Combine throws if
            // directoryPath is null.
            Version = "V1";
            FileName = Version + "_KnownSmtpErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError> CreateKnownErrors()
        {
            // List order follows the id numbers 1 to 12. Several messages here can contain more
            // than one cause text; for example, entry 3's text also contains both of entry 8's
            // causes.
            return new List<KnownError>()
            {
                CreateKnownError(1,"Server does not support secure connections.",
                "SMTP: Not configured to run TLS",
                "Disable TLS option in SMTP Settings or use an SMTP that support TLS", MoreInfo),
                CreateKnownError(2,"SendAsDeniedException.MapiExceptionSendAsDenied",
                "SMTP: Invalid From Email (Not authorized)",
                "In the SMTP Settings check the From Email. If OK, check with your SMTP provider to allow this mail as From Email", MoreInfo),
                CreateKnownError(3,"System.Net.Mail.SmtpException: Failure sending mail. ---> System.Net.WebException: Unable to connect to the remote server",
                "SMTP: Unable to contact or no Internet",
                "Check the SMTP Settings and check that Firewall allows connection", MoreInfo),
                CreateKnownError(4,"Open relay not allowed",
                "SMTP - Provider not allowing configuration",
                "Contact your SMTP Provider on why 'Open relay not Allowed' (most likely due to permissions)", MoreInfo),
                CreateKnownError(5,"The SMTP host was not specified.",
                "SMTP: Server was not entered",
                "Check that you have entered a valid SMTP Server in the SMTP Settings", MoreInfo),
                CreateClientWasNotAuthenticatedToSendAnonymousMailKnownError(6),
                CreateMissingFromMailKnownError(7),
                CreateFailureSendingMailKnownError(8),
                CreateAuthenticationRequiredKnownError(9),
                CreateFailureSendingMailKnownError(10),
                CreateSenderThreadLimitExceededKnownError(11),
                CreateRecipientMustBeSpecifiedKnownError(12)
            };
        }

        /// <summary>
        /// One cause and one solution, using the shared MoreInfo link.
        /// </summary>
        private KnownError CreateRecipientMustBeSpecifiedKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("a recipient must be specified", CompareType.Contains));
            knownError.AddSolution(new Solution("SMTP: You tried and send an email via SMTP but no email address was provided (SMTP can't do Draft Emails)",
                 "Make sure you configuration have an email provided for all sendings", MoreInfo));

            return knownError;
        }

        /// <summary>
        /// Unlike the other entries, the solution link is passed inline rather than through
        /// MoreInfo.
        /// </summary>
        private KnownError CreateSenderThreadLimitExceededKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("sender thread limit exceeded", CompareType.Contains));
            knownError.AddSolution(new Solution("SMTP: Configured Limits for the SMTP Exceeded", "Ask you SMTP Provider to raise the amount of emails you can send per minute, or make the interval between longer (send less often)", "https://docs.microsoft.com/en-us/exchange/troubleshoot/send-emails/smtp-submission-improvements"));

            return knownError;
        }

        /// <summary>
        /// Adds two alternative cause texts and three candidate solutions in order: credentials,
        /// TLS, then From Email. The From Email solution has the same text as the first solution of
        /// entry 7.
        /// </summary>
        private KnownError CreateClientWasNotAuthenticatedToSendAnonymousMailKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("Client was not authenticated to send anonymous mail", CompareType.Contains));
            knownError.AddCause(new Cause("5.7.57 SMTP", CompareType.Contains));
            knownError.AddSolution(new Solution("SMTP: Missing or incorrect Login info", "In the SMTP Settings check the 'Use Authentication' and Provide Credentials for the SMTP (Contact your SMTP Provider if you do not know what they are)", MoreInfo));
            knownError.AddSolution(new Solution("SMTP: TLS not checked", "Enable 'Use TLS' in the SMTP Settings", MoreInfo));
            knownError.AddSolution(new Solution("SMTP: From Email missing or not an email address", "Check that you have entered a valid From Email in the SMTP Settings",MoreInfo));

            return knownError;
        }

        /// <summary>
        /// Two causes covering an empty address and a malformed address. The solutions name both
        /// the From and the Recipient address, since both causes can come from either field.
        /// </summary>
        private KnownError CreateMissingFromMailKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("The parameter 'address' cannot be an empty string.", CompareType.Contains));
            knownError.AddCause(new Cause("The specified string is not in the form required for an e-mail address.", CompareType.Contains));
            knownError.AddSolution(new Solution("SMTP: From Email missing or not an email address", "Check that you have entered a valid From Email in the SMTP Settings", MoreInfo));
            knownError.AddSolution(new Solution("SMTP: Recipient Email missing or not an email address", "Check that you have entered a valid Recipient Email in the SMTP Settings", MoreInfo));

            return knownError;
        }

        /// <summary>
        /// Matches the generic SmtpException text. That text is also part of cause 3's longer
        /// message, so a single message can match both entries. Entries 8 and 10 are both built
        /// here.
        /// </summary>
        private KnownError CreateFailureSendingMailKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("System.Net.Mail.SmtpException", CompareType.Contains));
            knownError.AddCause(new Cause("Failure sending mail", CompareType.Contains));
            knownError.AddSolution(new Solution("SMTP: Wrongly configured", "Go to SMTP Settings and send a test mail. If that also fails, contact the SMTP Provider to get the correct information", MoreInfo));

            return knownError;
        }

        /// <summary>
        /// Three solutions in order: TLS, port, then account setting. The first has the same reason
        /// and fix text as entry 1.
        /// </summary>
        private KnownError CreateAuthenticationRequiredKnownError(int id)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause("5.5.1 Authentication Required", CompareType.Contains));
            knownError.AddSolution(new Solution("SMTP: Not configured to run TLS",
                "Disable TLS option in SMTP Settings or use an SMTP that support TLS", MoreInfo));
            knownError.AddSolution(new Solution("SMTP (Google): Port 587 not used",
                "In SMTP Settings set the correct port (TLS + Port 587 for Google). If not Google; Check you SMTP Provider", MoreInfo));
            knownError.AddSolution(new Solution("SMTP (Google): Less Secure Apps not Enabled for Google Account",
                "Go to your Google Account and Turn on option Less Secure App Access to allow SMTP (Google 'GMail Less Secure App Access' for more information)", MoreInfo));

            return knownError;
        }



        /// <summary>
        /// Same shape as the Outlook helper but without the repair flag: BaseId plus id, one
        /// CompareType.Contains cause, one solution with the caller's moreInfo.
        /// </summary>
        private KnownError CreateKnownError(int id, string cause, string reason, string solution, string moreInfo)
        {
            var knownError = new KnownError($"{BaseId}{id}");
            knownError.AddCause(new Cause(cause, CompareType.Contains));
            knownError.AddSolution(new Solution(reason, solution, moreInfo));

            return knownError;
        }
    }
}
