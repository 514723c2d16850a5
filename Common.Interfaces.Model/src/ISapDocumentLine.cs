/*
 * Describes one line of a document: item or G/L account, quantities, price, discount, tax,
 * warehouse and currency, with line UDFs through ILineUdfs. The line has no link to its document,
 * so header values it needs are passed in as arguments.
 */
using System;

namespace Common.Interfaces.Model
{
    public interface ISapDocumentLine : ILineUdfs
    {
        int LineNum { get; set; }
        string ItemCode { get; set; }
        string Description { get; set; }  //// REQ-883
        decimal Quantity { get; set; }
        string GlAccount { get; set; }
        decimal OpenQuantity { get; set; }
        string Currency { get; set; }
        decimal UnitPrice { get; set; }
        decimal DiscountPercentage { get; set; }
        string TaxOrVatCode { get; set; }
        decimal TaxOrVatPercentage { get; set; }
        string Warehouse { get; set; }
        string Project { get; set; }
        DateTime DeliveryDate { get; set; }
        decimal InStock { get; set; }
        decimal LineTotal { get; set; }
        bool ExistingLine { get; set; }  //// REQ-57
        decimal LineRate { get; set; }  //// REQ-609
        /// <summary>
        /// Currency source and both rates are arguments rather than state. After the header
        /// currency or rates change, run this again on each line.
        /// </summary>
        void CalculateLineTotal(CurrencySource currencySource, decimal systemCurrencyRate, decimal bpCurrencyRate);
        bool SpecialPriceSet { get; set; }  //// REQ-600
        /// <summary>
        /// Takes the header discount percentage, so the line's tax reflects the document-level
        /// discount as well as its own.
        /// </summary>
        decimal GetTaxSum(decimal headerLevelDiscountPercentage);
        bool IsPartiallyPaid { get; }
        bool IsEmptyLine { get; }
        bool CanBeDeleted { get; }
        //// For Incoming payment credit method. Base document line.
        //// REQ-907
        int BaseEntry { get; set; }
        int BaseRef { get; set; }
        int BaseLine { get; set; }
        int BaseType { get; set; }
        //// For Incoming payment credit method. Base document line.
        bool IsLineClosed { get; set; }
    }
}
