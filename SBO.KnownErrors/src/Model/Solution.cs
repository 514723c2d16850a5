using System.Runtime.Serialization;

namespace SBO.KnownError.Model
{
    /// <summary>
    /// A possible reason for a known error and what to do about it; a solution given no database
    /// type applies to any database.
    /// </summary>
    [DataContract]
    public class Solution
    {
        public Solution(DatabaseType databaseType, string reason, string reasonDetails, string possibleSolution, string moreInfo = null)
        {
            DatabaseType = databaseType;
            Reason = reason;
            ReasonDetails = reasonDetails;
            PossibleSolution = possibleSolution;
            MoreInfo = moreInfo;
        }

        public Solution(string reason, string possibleSolution, string moreInfo = null)
            : this(DatabaseType.None, reason, string.Empty, possibleSolution, moreInfo)
        {
        }

        [DataMember]
        public DatabaseType DatabaseType { get; private set; }

        [DataMember]
        public string Reason { get; private set; }

        [DataMember]
        public string ReasonDetails { get; private set; }

        [DataMember]
        public string PossibleSolution { get; private set; }

        [DataMember]
        public string MoreInfo { get; set; }

        public Solution Clone()
        {
            return (Solution)MemberwiseClone();
        }
    }

    /// <summary>
    /// None and Unknown solutions apply to every database.
    /// </summary>
    public enum DatabaseType
    {
        None,
        Unknown,
        MSSql,
        HANA
    }
}
