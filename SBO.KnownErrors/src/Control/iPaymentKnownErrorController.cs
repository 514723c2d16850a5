/*
 * Supplies one fixed known error for the payment gateway: a settlement on a document whose posting
 * date is in the future. CreateKnownErrors returns a new single-entry list on each call. FilePath
 * is "V1_iPaymentKnownErrors.json" joined to the given directory.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
    using KnownError = SBO.KnownError.Model.KnownError;

    public class iPaymentKnownErrorController : IKnownErrorController
    {
        const string BaseId = "91b151de-b7e4-452f-9e83-31802da5c683";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public iPaymentKnownErrorController(string directoryPath)
        {
            this.Version = "V1";
            this.FileName = this.Version + "_iPaymentKnownErrors.json";
            this.FilePath = Path.Combine(directoryPath, this.FileName);
        }

        public List<KnownError> CreateKnownErrors()
        {
            return new List<KnownError> {
                CreateFutureDatedDocumentKnownError(),
            };
        }

        private KnownError CreateFutureDatedDocumentKnownError()
        {
            var knownError = new KnownError("8ef1ec6f-63a9-4fc9-a0de-3e5fe7537cd5");
            // The cause is the gateway's full refusal sentence rather than a fragment or a
            // pattern.
            knownError.AddCause(new Cause("iPayment does not support settlements on documents with posting dates in the future."));
            // Only a reason and a solution are passed, so the entry has no separate more-info
            // link.
            knownError.AddSolution(new Solution("iPayment does not support settlements on documents with posting dates in the future", "The settlement has been performed against the gateway, but the incoming payment will need to be created manually."));
            return knownError;
        }
    }
}
