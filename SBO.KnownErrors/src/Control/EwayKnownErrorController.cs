/*
 * Supplies the version tag and the "V1_EwayKnownErrors.json" path under the given directory, but
 * contributes no known errors.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class EwayKnownErrorController : IKnownErrorController
    {
        const string BaseId = "8fdeb12e-44d1-4805-beb1-94b72b89a804";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public EwayKnownErrorController(string directoryPath)
        {
            this.Version = "V1";
            this.FileName = this.Version + "_EwayKnownErrors.json";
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
