using System.Runtime.Serialization;

namespace SBO.KnownError.Model
{
    /// <summary>
    /// A text that recognises an error message; a cause given no compare type must equal the
    /// whole message.
    /// </summary>
    [DataContract]
    public class Cause
    {
        public Cause(string causeString, CompareType compareType = CompareType.Exact)
        {
            CauseString = causeString;
            CompareType = compareType;
        }

        [DataMember]
        public string CauseString { get; private set; }

        [DataMember]
        public CompareType CompareType { get; private set; }
    }

    public enum CompareType
    {
        Exact,
        Contains,
        RegEx
    }
}
