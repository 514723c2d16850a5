using System.Collections.Generic;
using System.Linq;

namespace SBO.DiApiErrorHelper.Model
{
    public class DiApiErrorDetails
    {
        public string ErrorCode { get; }
        /// <summary>
        /// Only this property is settable, and the constructor leaves it null until the caller
        /// assigns it.
        /// </summary>
        public string ErrorDescription { get; set; }
        public string MoreInfoUrl { get; }
        public List<PossibleSolutions> Solutions { get; }

        public DiApiErrorDetails(string errorCode, string moreInfoUrl, params PossibleSolutions[] solutions)
        {
            ErrorCode = errorCode;
            MoreInfoUrl = moreInfoUrl;
            // Passing no solutions gives an empty list, but passing an explicit null array throws;
            // the list is a new copy of the argument array.
            Solutions = solutions.ToList();
        }
    }
}
