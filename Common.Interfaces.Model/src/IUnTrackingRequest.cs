/*
 * Asks one database to stop one tracking entry, given its code.
 */
namespace Common.Interfaces.Model
{
    public interface IUnTrackingRequest : ISingleDatabaseRequest, IRequest
    {
        string TrackingCode { get; set; }
    }
}
