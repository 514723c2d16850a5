/*
 * Describes a user-defined field's definition: alias, type, related table, allowed values, edit
 * size, mandatory flag and default.
 */
using System.Collections.Generic;

namespace Common.Interfaces.Model
{
    public interface IUdf //// REQ-321
    {
        int Id { get; set; }
        string Alias { get; set; }
        string Description { get; set; }
        UdfType Type { get; set; }
        string RelatedTable { get; set; }
        UdfRelateTableType RelatedTableType { get; set; }
        /// <summary>
        /// A string-to-string dictionary, so each allowed value key can appear only once.
        /// </summary>
        Dictionary<string, string> ValidValues { get; set; }
        int EditSize { get; set; }
        bool IsMandatory { get; set; }
        string DefaultValue { get; set; }
        string ToString();
    }
}
