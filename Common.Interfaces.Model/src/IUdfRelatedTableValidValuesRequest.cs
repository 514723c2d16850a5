/*
 * Asks one database for the allowed values of a UDF's related table.
 */
namespace Common.Interfaces.Model
{
    public interface IUdfRelatedTableValidValuesRequest : ISingleDatabaseRequest, IRequest //// REQ-327
    {
        string RelatedTable { get; set; }
        UdfRelateTableType RelateTableType { get; set; }
    }
}
