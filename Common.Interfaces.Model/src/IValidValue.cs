/*
 * A value and display pair for a list, both typed as object.
 */
namespace Common.Interfaces.Model
{
    public interface IValidValue
    {
        object ValueMember { get; set; }
        object DisplayMember { get; set; }
        string ToString();
    }
}
