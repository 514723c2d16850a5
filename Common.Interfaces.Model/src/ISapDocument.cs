/*
 * Describes a sales or purchase document as a transport object. Header fields such as partner,
 * dates, numbering, project and currencies are settable. Totals, tax, freight and balance are
 * get-only, so the implementer computes them from Lines and the header discount. A set of get-only
 * flags tells an editor which parts may be changed.
 */
using System;
using System.Collections.Generic;

namespace Common.Interfaces.Model
{
    public interface ISapDocument : ITransportObject //// REQ-821
    {
        ObjectType ObjectType { get; set; }
        ItemOrService ItemOrService { get; set; }
        int DocEntry { get; set; }
        int DocNum { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        int ContactPersonCode { get; set; }
        string ReferenceNumber { get; set; }
        INumberingSeries NumberingSeries { get; set; }
        string StatusCode { get; set; }
        DateTime DocDate { get; set; }
        DateTime DocDueDate { get; set; }
        DateTime TaxDate { get; set; }
        int SalesEmployeeCode { get; set; }
        int EmployeeOwnerId { get; set; }
        string Remarks { get; set; }
        decimal HeaderLevelDiscountPercentage { get; set; }
        /// <summary>
        /// The amount has no setter. Callers store the percentage, and
        /// CalculateHeaderLevelDiscountPercentage turns an amount the user entered back into that
        /// percentage.
        /// </summary>
        decimal HeaderLevelDiscountAmount { get; }
        int PaymentTermsCode { get; set; }
        string ProjectCode { get; set; }
        /// <summary>
        /// CurrencySource and SystemCurrencyRate match the first two parameters of
        /// ISapDocumentLine.CalculateLineTotal. Line totals therefore depend on these header
        /// values.
        /// </summary>
        CurrencySource CurrencySource { get; set; }
        string DocumentCurrency { get; set; }
        decimal DocumentCurrencyRate { get; set; }
        string SystemCurrency { get; set; }
        decimal SystemCurrencyRate { get; set; }
        string LocalCurrency { get; set; }
        decimal DocumentTotal { get; }
        decimal TaxSum { get; }
        decimal Freight { get; }
        decimal PaidSum { get; }
        decimal BalanceDue { get; }
        IDocumentAddress ShipToAddress { get; set; }
        IDocumentAddress BillToAddress { get; set; }
        /// <summary>
        /// Lines and Udfs are plain mutable lists, so any caller holding the document can add or
        /// remove entries.
        /// </summary>
        List<ISapDocumentLine> Lines { get; set; }
        List<IUdfEx> Udfs { get; set; }
        decimal CalculateHeaderLevelDiscountPercentage(decimal headerLevelDiscountAmount);
        bool IsMultiCurrency { get; }
        decimal TotalBeforeDiscount { get; }
        string Title { get; }
        /// <summary>
        /// Gives its answer as a CurrencyValidationResult value rather than a bool.
        /// </summary>
        CurrencyValidationResult ValidateIfNeededCurrenciesAreThere(); //// REQ-850
        /// <summary>
        /// All editability flags below are get-only apart from IsCustomerSelectionEnabled, which
        /// can be switched from outside.
        /// </summary>
        bool IsCustomerReadOnly { get; }
        bool IsCustomerSelectionEnabled { get; set; }
        bool IsCustomerSelectionReadOnly { get; }
        bool IsPostingDateEditable { get; }
        bool IsDueDateEditable { get; }
        bool IsDocDateEditable { get; }
        bool IsPaymentTermsEditable { get; }
        bool IsShipToAddressEditable { get; }
        bool IsBillToAddressEditable { get; }
        bool IsLinesEditable { get; }
        bool IsSalesDocument { get; }
        bool IsPurchaseDocument { get; }
        bool IsDiscountEditable { get; }
        bool IsDocumentOpen { get; }
    }
}
