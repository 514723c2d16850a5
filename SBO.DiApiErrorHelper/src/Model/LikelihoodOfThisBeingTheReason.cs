/*
 * Ranks how likely a reason is, in steps of ten from 10 to 50.
 */
namespace SBO.DiApiErrorHelper.Model
{
    public enum LikelihoodOfThisBeingTheReason
    {
        VeryUnlikely = 10,
        Unlikely = 20,
        FiftyFifty = 30,
        Likely = 40,
        VeryLikely = 50
    }
}
