using System.Collections.Generic;

namespace SBO.KnownError
{
    /// <summary>
    /// A catalogue of known errors, saved as FileName (which carries the Version) at FilePath.
    /// </summary>
    public interface IKnownErrorController
    {
        string Version { get; }
        string FileName { get; }
        string FilePath { get; }
        List<Model.KnownError> CreateKnownErrors();
    }
}
