namespace Common.Interfaces.Model
{
    /// <summary>
    /// Types that the interfaces of this library name; they are declared here with nothing beyond
    /// what those interfaces need.
    /// </summary>
    public interface IRequest
    {
    }

    public interface IResponse
    {
    }

    public interface IB1Activity
    {
    }

    public interface INumberingSeries
    {
    }

    public interface IDocumentAddress
    {
    }

    public interface ILineUdfs
    {
    }

    public interface IActivityTransportObject
    {
    }

    public enum CurrencySource
    {
    }

    public class CurrencyValidationResult
    {
    }

    public class TimeSpan2
    {
    }
}
