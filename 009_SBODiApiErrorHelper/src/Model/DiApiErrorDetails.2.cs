namespace SBO.DiApiErrorHelper.Model
{
    /// <summary>
    /// Carries one error code with its description, an optional more-info link and the reasons to
    /// check; KnownSolutions is never null when built by DiApiErrorController.
    /// </summary>
    public class DiApiErrorDetails
    {
        public DiApiErrorDetails(string errorCode, string? moreInfo, PossibleSolutions[] knownSolutions)
        {
            ErrorCode = errorCode;
            MoreInfo = moreInfo;
            KnownSolutions = knownSolutions;
        }
        public string ErrorCode { get; }
        public string ErrorDescription { get; set; } = "";
        public string? MoreInfo { get; }
        public PossibleSolutions[] KnownSolutions { get; }
    }
}
