/*
 * Supplies the version tag and the "V1_CayanKnownErrors.json" path under the given directory, but
 * contributes no known errors.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class CayanKnownErrorController : IKnownErrorController
    {
        const string BaseId = "b3449e42-4de1-44ce-998f-fcb28d8208be";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public CayanKnownErrorController(string directoryPath)
        {
            this.Version = "V1";
            this.FileName = this.Version + "_CayanKnownErrors.json";
            this.FilePath = Path.Combine(directoryPath, this.FileName);
        }

        /// <summary>
        /// Returns a new empty list rather than null, so callers can iterate the result without a
        /// check.
        /// </summary>
        public List<KnownError> CreateKnownErrors()
        {
            return new List<KnownError>();
        }
    }
}
