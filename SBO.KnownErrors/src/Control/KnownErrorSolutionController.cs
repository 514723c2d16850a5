using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using SBO.KnownError.Model;

namespace SBO.KnownError.Control
{
    public class KnownErrorSolutionController
    {
        /// <summary>
        /// Returns the solutions of every known error with a cause that matches the error text,
        /// keeping those for the given database type and those for any database.
        /// </summary>
        public List<Solution> GetSolutionsForError(string errorText, DatabaseType databaseType, IKnownErrorController controller)
        {
            return GetKnownErrors(controller)
                .Where(knownError => knownError.Causes.Any(cause => IsMatch(cause, errorText)))
                .SelectMany(knownError => knownError.Solutions)
                .Where(solution => solution.DatabaseType == databaseType || solution.DatabaseType == DatabaseType.None || solution.DatabaseType == DatabaseType.Unknown)
                .ToList();
        }

        /// <summary>
        /// The saved catalogue is read when its file exists; otherwise it is built and saved, so a
        /// new version gets a new file.
        /// </summary>
        private static List<Model.KnownError> GetKnownErrors(IKnownErrorController controller)
        {
            var serializer = new DataContractJsonSerializer(typeof(List<Model.KnownError>));
            if (File.Exists(controller.FilePath))
            {
                using (var stream = File.OpenRead(controller.FilePath))
                {
                    return (List<Model.KnownError>)serializer.ReadObject(stream);
                }
            }

            var knownErrors = controller.CreateKnownErrors();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(controller.FilePath)));
            using (var stream = File.Create(controller.FilePath))
            {
                serializer.WriteObject(stream, knownErrors);
            }
            return knownErrors;
        }

        private static bool IsMatch(Cause cause, string errorText)
        {
            switch (cause.CompareType)
            {
                case CompareType.Contains:
                    return errorText.Contains(cause.CauseString);
                case CompareType.RegEx:
                    return Regex.IsMatch(errorText, cause.CauseString);
                default:
                    return errorText == cause.CauseString;
            }
        }
    }
}
