/*
 * Meets the IKnownErrorController contract with no entries. The constructor sets Version "V1" and
 * combines directoryPath with the derived FileName into FilePath, and CreateKnownErrors returns a
 * new empty list on every call.
 */
using SBO.KnownError;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class SecureTradingKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "f0ee7ff8-ad13-443a-94e4-ce6d7daed512";
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public SecureTradingKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_SecureTradingKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }


        public List<KnownError> CreateKnownErrors()
        {
            return new List<KnownError>();
        }
    }
}
