using System;
using System.Xml.Serialization;

namespace RendaTo.Model
{
    /// <summary>
    /// Represents one log entry as XmlSerializer maps it: every property except Message is read
    /// from an attribute of the Event element, and Message from a child element. Date is parsed as
    /// an XML dateTime, while Time stays plain text.
    /// </summary>
    public class Event
    {
        [XmlAttribute]
        public string User { get; set; }
        [XmlAttribute]
        public string Database { get; set; }
        [XmlAttribute]
        public int Category { get; set; }
        [XmlAttribute]
        public int EventId { get; set; }
        [XmlAttribute]
        public string Source { get; set; }
        [XmlAttribute]
        public string Type { get; set; }
        [XmlAttribute]
        public DateTime Date { get; set; }
        [XmlAttribute]
        public string Time { get; set; }
        [XmlElement]
        public string Message { get; set; }
    }
}
