/*
 * Holds one row for a warnings and errors list: an already formatted days-ago label, the message
 * text and the entry type as strings.
 */
namespace RendaTo.Model
{
    public class LatestWarningsAndErrorsViewModel
    {
        public LatestWarningsAndErrorsViewModel(string numberOfDaysAgo, string message, string type)
        {
            NumberOfDaysAgo = numberOfDaysAgo;
            Message = message;
            Type = type;
        }

        public string NumberOfDaysAgo { get; set; }
        public string Message { get; set; }
        public string Type { get; set; }
    }

}
