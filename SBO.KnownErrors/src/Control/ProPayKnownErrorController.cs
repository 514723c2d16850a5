/*
 * Meets the IKnownErrorController contract with no entries. The constructor sets Version "V1" and
 * builds FileName and FilePath from it and directoryPath, and CreateKnownErrors returns a new
 * empty list on every call.
 */
using SBO.KnownError;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class ProPayKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "4da85ddb-a7b0-445a-9e23-57185ef67d22";
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public ProPayKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_ProPayKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }


        public List<KnownError> CreateKnownErrors()
        {
            return new List<KnownError>();
        }
    }
}
