/*
 * Meets the IKnownErrorController contract with no entries. The constructor sets Version "V1" and
 * derives FileName and FilePath under directoryPath, and CreateKnownErrors hands back a new empty
 * list on every call.
 */
using SBO.KnownError;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class SquareKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "22b80a52-5ede-4a2e-82ef-661276e3efac";
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public SquareKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_SquareKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError> CreateKnownErrors()
        {
            return new List<KnownError>();
        }
    }
}
