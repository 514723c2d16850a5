/*
 * Identifies a selected activity user or employee by UserType and numeric id.
 */
namespace Common.Interfaces.Model
{
    public interface ISelectedActivityUserTypeAndId
    {
        //// REQ-894
        UserType UserType { get; set; }
        int Id { get; set; }
        string UniqueId { get; set; }
    }
}
