/*
 * Describes one selectable DI API connection choice: the method, its label, and the FileLocation
 * that decides whether it applies per user or for all users. ActiveSelection starts false and is
 * set by callers.
 */
using RendaTo.Control;

namespace RendaTo.Model
{
    public class DiApiConnectionMethodModel
    {
        public DiApiConnectionMethodModel(DiApiConnectionMethod method, string name, FileLocation location)
        {
            Method = method;
            Name = name;
            Location = location;
            ActiveSelection = false;
        }

        public DiApiConnectionMethod Method { get; set; }
        public FileLocation Location { get; set; }
        public string Name { get; set; }
        public bool ActiveSelection { get; set; }
    }
    public enum DiApiConnectionMethod
    {
        Cookie,
        CompanySetApplication,
        ApplicationGetCompany
    }
}
