/*
 * Holds three ids for one user: user, employee and sales person.
 */
namespace Common.Interfaces.Model
{
    public interface IUserIdentificationObject
    {
        int UserId { get; set; }
        int EmployeeId { get; set; }
        int SalesPersonId { get; set; }
    }
}
