/*
 * Requests that one UDF, named by alias and type, be set to Value for a partner or contact person.
 */
namespace Common.Interfaces.Model
{
    public interface IUdfUpdateRequest : ISingleDatabaseRequest, IRequest
    {
        string CardCode { get; set; } //// REQ-320
        int ContactPersonCode { get; set; }//// REQ-320
        UdfType Type { get; set; }
        string Alias { get; set; }
        object Value { get; set; }
    }
}
