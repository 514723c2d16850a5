/*
 * Asks one database for UDF definitions of the table named in Table.
 */
namespace Common.Interfaces.Model
{
    public interface IUdfsRequest : ISingleDatabaseRequest, IRequest//// REQ-321
    {
        string Table { get; set; }
    }
}
