using System.Collections.Generic;
using System.Xml.Serialization;

namespace RendaTo.Model
{
    /// <summary>
    /// Represents the root of an event log document: the LogName attribute, plus every repeated
    /// Event child element collected into a list. The constructor creates the list, so it is empty,
    /// not null, when there are no entries.
    /// </summary>
    [XmlType(AnonymousType =true)]
    public class Events
    {
        [XmlAttribute]
        public string LogName { get; set; }

        [XmlElement("Event")]
        public List<Event> Event { get; set; }

        public Events()
        {
            Event = new List<Event>();
        }
    }
}
