/*
 * Builds the known-error list for the card gateway from two sources: one fixed entry for a missing
 * ECC setting, and one entry per response code in the gateway's published JSON list.
 * CreateKnownErrors builds the fixed entry first and hands that list to the download step. The
 * download step skips any code already used as a cause, so the fixed entry wins for code "3". Each
 * instance also exposes a version tag and a JSON file name and path under the directory it was
 * given.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class AuthorizeNetKnownErrorController : IKnownErrorController
    {
        /// <summary>
        /// Shared ID prefix. Downloaded entries append "-" and their code, while the fixed entry
        /// appends its number directly.
        /// </summary>
        const string BaseId = "37c71ed0-bf04-4511-8ed4-597195b2c48b";

        /// <summary>
        /// Where the published response codes are downloaded from: the appSettings key
        /// "AuthorizeNetResponseCodesUrl", by default the gateway's own address.
        /// </summary>
        public static string ResponseCodesUrl { get; set; } =
            ConfigurationManager.AppSettings["AuthorizeNetResponseCodesUrl"] ?? "https://developer.authorize.net/api/reference/dist/json/responseCodes.json";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        /// <summary>
        /// FileName is always "V1_AuthorizeKnownErrors.json". Path.Combine joins it to
        /// directoryPath and throws ArgumentNullException when directoryPath is null.
        /// </summary>
        public AuthorizeNetKnownErrorController(string directoryPath)
        {
            this.Version = "V1";
            this.FileName = this.Version + "_AuthorizeKnownErrors.json";
            this.FilePath = Path.Combine(directoryPath, this.FileName);
        }

        public List<KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError>
            {
                CreateEccSupportKnownError(1),
            };
            // Passing the fixed list in lets the download skip codes it already covers. A failed
            // download or parse throws here, so nothing is returned, not even the fixed entry.
            var documentedKnownErrors = CreateKnownErrorsFromAuthorizeNetDocumentation(knownErrors);
            knownErrors.AddRange(documentedKnownErrors);
            return knownErrors;
        }

        private List<KnownError> CreateKnownErrorsFromAuthorizeNetDocumentation(List<KnownError> knownErrors)
        {
            string result;
            using (var wc = new WebClient())
            {
                wc.Headers.Add("User-Agent: Other");
                result = wc.DownloadString(ResponseCodesUrl);
            }

            var missingKnownErrors = new List<KnownError>();
            // The text is turned back into UTF-8 bytes because DataContractJsonSerializer reads
            // from a stream. Malformed JSON throws instead of yielding null.
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(result)))
            {
                var serializer = new DataContractJsonSerializer(typeof(List<AuthorizeNetOnlineErrorEntry>));
                var entries = serializer.ReadObject(ms) as List<AuthorizeNetOnlineErrorEntry>;
                if (entries == null || !entries.Any())
                    return new List<KnownError>();

                foreach (var error in entries)
                {
                    // A code is added only when no cause of any existing entry equals it exactly.
                    // For example, code "3" matches the fixed entry and is skipped, while code "2"
                    // becomes a new entry with ID BaseId + "-2".
                    if (knownErrors.All(x => x.Causes.All(y => y.CauseString != error.Code))) // this mean we are missing a known error - so populate an object and return for creation
                    {
                        // The two suggestion fields are joined by CRLF. A null field concatenates
                        // as empty, so only the line break remains in its place.
                        missingKnownErrors.Add(new KnownError(BaseId + "-" + error.Code,
                            new List<Cause> {new Cause(error.Code)},
                            new List<Solution>
                            {
                                new Solution(DatabaseType.Unknown, error.Text, error.Description, error.IntegrationSuggestions + "\r\n" + error.OtherSuggestions, $"https://developer.authorize.net/api/reference/responseCodes.html?code={error.Code}" )
                            }));
                    }
                }
            }
            return missingKnownErrors;
        }

        private KnownError CreateEccSupportKnownError(int id)
        {
            return new KnownError(BaseId + id)
            {
                Causes =
                {
                    new Cause("3"), // this one only occour if setting is not available from Authorize.net
                },
                Solutions =
                {
                    new Solution(DatabaseType.Unknown, "ECC Support not enabled", "ECC Support does not seem to be enabled for your account", "Contact Authorize.Net to have ECC enabled for your account", "https://support.elderix-it.com/hc/en-us/articles/360025149534-Authorize-Net-dropping-ECC-support"),
                }
            };
        }
    }

    /// <summary>
    /// Shape of one element of the downloaded array. DataMember names map the snake_case JSON keys,
    /// and a key absent from an element leaves its property null.
    /// </summary>
    [DataContract]
    public class AuthorizeNetOnlineErrorEntry
    {
        [DataMember(Name="code")]
        public string Code { get; set; }
        [DataMember(Name="text")]
        public string Text { get; set; }
        [DataMember(Name="description")]
        public string Description { get; set; }
        [DataMember(Name="integration_suggestions")]
        public string IntegrationSuggestions { get; set; }
        [DataMember(Name="other_suggestions")]
        public string OtherSuggestions { get; set; }
    }
}
