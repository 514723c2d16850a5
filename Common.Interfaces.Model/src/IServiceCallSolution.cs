/*
 * Describes one service call solution found in a named database: status, subject, symptom, cause
 * and description.
 */
namespace Common.Interfaces.Model
{
    public interface IServiceCallSolution //// REQ-954
    {
        /// <summary>
        /// Names the database this solution belongs to.
        /// </summary>
        string Database { get; set; }
        int SolutionCode { get; set; }
        string ItemCode { get; set; }
        string StatusDescription { get; set; }
        int StatusNumber { get; set; }
        string SolutionSubject { get; set; }
        string SolutionSymptom { get; set; }
        string Cause { get; set; }
        string Description { get; set; }
    }
}
