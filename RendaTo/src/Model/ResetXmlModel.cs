/*
 * Pairs a display label with the ResetXmlMode that OverviewController.ResetXml acts on;
 * CurrentUser clears cached data, and AllUsers rewrites the version identifier.
 */
namespace RendaTo.Model
{
    public class ResetXmlModel
    {
        public ResetXmlModel(string name, ResetXmlMode mode)
        {
            Name = name;
            Mode = mode;
        }

        public string Name { get; set; }
        public ResetXmlMode Mode { get; set; }
    }

    public enum ResetXmlMode
    {
        CurrentUser,
        AllUsers
    }
}
