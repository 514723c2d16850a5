/*
 * Describes one candidate cause of an error with its fix, how likely it is and an identifier
 * string; every value is fixed at construction.
 */
using System;

namespace SBO.DiApiErrorHelper.Model
{
    public class PossibleSolutions
    {
        public string Guid { get; }
        public string Reason { get; }
        public LikelihoodOfThisBeingTheReason LikelihoodOfThisBeingTheReason { get; }
        public string ReasonDetails { get; }
        public string Solution { get; }

        /// <summary>
        /// Argument order differs from property order: the guid is passed last here.
        /// </summary>
        public PossibleSolutions(string reason, string reasonDetails, string solution, LikelihoodOfThisBeingTheReason likelihoodOfThisBeingTheReason, string guid)
        {
            Guid = guid;
            Reason = reason;
            LikelihoodOfThisBeingTheReason = likelihoodOfThisBeingTheReason;
            ReasonDetails = reasonDetails;
            Solution = solution;
        }
    }
}
