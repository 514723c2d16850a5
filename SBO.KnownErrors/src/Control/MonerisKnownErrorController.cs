/*
 * Meets the IKnownErrorController contract with no entries. The constructor derives Version,
 * FileName and FilePath under directoryPath the same way the other controllers do, and
 * CreateKnownErrors returns a new empty list on every call.
 */
using SBO.KnownError;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class MonerisKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "02863846-d62b-41ea-a0b3-c9312aa96dcc";
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public MonerisKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_MonerisKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }


        public List<KnownError> CreateKnownErrors()
        {
            return new List<KnownError>();
        }
    }
}
