/*
 * Wraps a DiApiErrorDetails in an exception whose ToString gives the error code, a dash and the
 * description, which stays empty unless set.
 */
using System;

namespace SBO.DiApiErrorHelper.Model
{
    public class DiApiErrorException : Exception
    {
        public DiApiErrorDetails ErrorDetails { get; }
        public DiApiErrorException(DiApiErrorDetails errorDetails)
        {
            ErrorDetails = errorDetails;
        }
        public override string ToString() => ErrorDetails.ErrorCode + " - " + ErrorDetails.ErrorDescription;
    }
}
