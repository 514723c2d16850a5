/*
 * Holds one DI API error code with an optional further-information string, a description the
 * caller fills in later, and the solutions given at construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace SBO.DiApiErrorHelper.Model
{
    public class DiApiErrorDetails
    {
        public DiApiErrorDetails(string errorCode, string? moreInfo, params PossibleSolutions[] knownSolutions)
        {
            ErrorCode = errorCode;
            MoreInfo = moreInfo;
            MoreInfoUrl = moreInfo;
            KnownSolutions = knownSolutions;
            // ToList makes a separate list, so adding to Solutions leaves KnownSolutions
            // unchanged; passing no solutions leaves both empty.
            Solutions = knownSolutions.ToList();
        }
        public string ErrorCode { get; }
        /// <summary>
        /// Only this property is settable; it stays empty until the caller assigns it.
        /// </summary>
        public string ErrorDescription { get; set; } = "";
        public string? MoreInfo { get; }
        public string MoreInfoUrl { get; }
        public PossibleSolutions[] KnownSolutions { get; }
        public List<PossibleSolutions> Solutions { get; }
    }
}
