/*
 * Holds one UDF value with separate typed slots for date, integer, double and string, alongside
 * its Type.
 */
using System;

namespace Common.Interfaces.Model
{
    public interface IUdfValue
    {
        string Alias { get; set; }
        string Description { get; set; }
        UdfType Type { get; set; }
        DateTime ValueAsDateTime { get; set; }
        int ValueAsInteger { get; set; }
        double ValueAsDouble { get; set; }
        string ValueAsString { get; set; }
        string RelatedTableDisplayValue { get; set; }  //// REQ-750
        IUdfValue Clone();
        /// <summary>
        /// Needs the matching IUdf definition to turn the stored value into display text.
        /// </summary>
        string GetDisplayValue(IUdf relatedUdf);
    }
}
