/*
 * Supplies two fixed known errors for the card gateway, using the result codes "101" and "102" as
 * cause strings. Each factory forms its ID by appending the number passed in to BaseId with no
 * separator. So id 1 and id 2 give two IDs that differ only in their last character.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class CybersourceKnownErrorController : IKnownErrorController
    {
        const string BaseId = "27985c16-9ac8-4b79-abbe-84f7adefa318";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public CybersourceKnownErrorController(string directoryPath)
        {
            this.Version = "V1";
            this.FileName = this.Version + "_CybersourceKnownErrors.json";
            this.FilePath = Path.Combine(directoryPath, this.FileName);
        }

        public List<KnownError> CreateKnownErrors()
        {
            // The ids passed here must stay distinct, because they are the only part that
            // separates the two generated IDs.
            return new List<KnownError>
            {
                CreateFillOutAllRequiredFieldsKnownError(1),
                CreateOneOrMoreFieldsContainInvalidValuesError(2),
            };
        }

        private KnownError CreateFillOutAllRequiredFieldsKnownError(int id)
        {
            // The collection initializers add to Causes and Solutions, so those lists must already
            // exist once the KnownError constructor has run.
            return new KnownError(BaseId + id)
            {
                Causes =
                {
                    new Cause("101")
                },
                Solutions =
                {
                    new Solution(DatabaseType.Unknown, "Some required fields were not properly filled in", "", "Fill in any required fields that haven't yet been filled in", "ToDo RGA"),
                }
            };
        }

        private KnownError CreateOneOrMoreFieldsContainInvalidValuesError(int id)
        {
            return new KnownError(BaseId + id)
            {
                Causes =
                {
                    new Cause("102")
                },
                Solutions =
                {
                    new Solution(DatabaseType.Unknown, "One or more fields in the request contains invalid data", "", "Ensure you enter the corect data in the fields", "ToDo RGA"),
                }
            };
        }
    }
}
