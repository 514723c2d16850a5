/*
 * Asks one database for solutions, given a service call number and a search term.
 */
namespace Common.Interfaces.Model
{
    public interface IServiceCallSolutionsRequest : ISingleDatabaseRequest, IRequest //// REQ-954
    {
        int ServiceCall { get; set; }
        string SearchTerm { get; set; }
    }
}
