using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SBO.KnownError.Model
{
    /// <summary>
    /// One known error: the causes that recognise its message and the solutions that may apply.
    /// </summary>
    [DataContract]
    public class KnownError
    {
        public KnownError(string id)
        {
            Id = id;
        }

        public KnownError(string id, List<Cause> causes, List<Solution> solutions) : this(id)
        {
            Causes.AddRange(causes);
            Solutions.AddRange(solutions);
        }

        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public List<Cause> Causes { get; private set; } = new List<Cause>();

        [DataMember]
        public List<Solution> Solutions { get; private set; } = new List<Solution>();

        public void AddCause(Cause cause)
        {
            Causes.Add(cause);
        }

        public void AddSolution(Solution solution)
        {
            Solutions.Add(solution);
        }
    }
}
