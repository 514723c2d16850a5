/*
 * Base for transport objects: each names its database and yields a display value.
 */
namespace Common.Interfaces.Model
{
    public interface ITransportObject
    {
        string Database { get; set; }
        string GetPrimaryDisplayedValue();
    }
}
