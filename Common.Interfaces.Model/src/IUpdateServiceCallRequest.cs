/*
 * Sends a whole service call transport object to one database for update.
 */
namespace Common.Interfaces.Model
{
    public interface IUpdateServiceCallRequest : ISingleDatabaseRequest, IRequest
    {
        IServiceCallTransportObject ServiceCallTransportObject { get; set; }
    }
}
