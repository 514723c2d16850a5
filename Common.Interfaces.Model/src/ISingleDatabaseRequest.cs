/*
 * Marks a request aimed at one database, named by DatabaseToWorkWith.
 */
namespace Common.Interfaces.Model
{
    public interface ISingleDatabaseRequest : IRequest
    {
        string DatabaseToWorkWith { get; set; }
    }
}
