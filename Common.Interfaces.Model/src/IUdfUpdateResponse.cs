/*
 * Answers a UDF update and returns a contact person code.
 */
namespace Common.Interfaces.Model
{
    public interface IUdfUpdateResponse : IResponse
    {
        int ContactPersonCode { get; set; }
    }
}
