using System.Collections.Generic;

namespace Common.Interfaces.Model
{
    /// <summary>
    /// UDF definition together with its value, used on documents.
    /// </summary>
    public interface IUdfEx //// REQ-327
    {
        //// ValueType must always be first property due to Protobuf deserialization bug: https://github.com/mgravell/protobuf-net/issues/547
        //// I.e. These two declarations must be the first two.
        UdfValueType ValueType { get; set; }
        /// <summary>
        /// Value's runtime type is chosen from ValueType, so ValueType must be known before Value
        /// is read.
        /// </summary>
        object Value { get; set; }
        int Id { get; set; }
        string Alias { get; set; }
        string Description { get; set; }
        UdfType Type { get; set; }
        UdfStructure Structure { get; set; }
        string RelatedTable { get; set; }
        UdfRelateTableType RelateTableType { get; set; }
        List<IValidValue> ValidValues { get; set; }
        int EditSize { get; set; }
        bool Mandatory { get; set; }
        string DefaultValue { get; set; }
        /// <summary>
        /// Holds either an int or a string, depending on the related table.
        /// </summary>
        object RelatedTableDisplayValue { get; set; }  //// REQ-750: in this case object can be either int or string.
        bool Visible { get; set; }  //// REQ-749
        int SortOrder { get; set; }  //// REQ-749
        string ToString();
        /// <summary>
        /// Copy used so edits do not touch the shared definition.
        /// </summary>
        IUdfEx Clone();
    }
}
