/*
 * Asks one database to stop all tracking tied to one e-mail GUID.
 */
namespace Common.Interfaces.Model
{
    public interface IUnTrackAllRequest : ISingleDatabaseRequest, IRequest
    {
        string EmailGuid { get; set; }
    }
}
