namespace Common.Interfaces.Model
{
    /// <summary>
    /// Numeric codes are stored and sent, so existing values must not change.
    /// </summary>
    public enum ItemOrService  //// REQ-620
    {
        Item = 1,
        Service = 2
    }

    /// <summary>
    /// Values are the ERP object type codes and are sent over the wire; never renumber them.
    /// </summary>
    public enum ObjectType
    {
        None = 0, 
        BusinessPartner = 2,
        SalesOpportunity = 97,
        SalesQuotation = 23,
        SalesOrders = 17,
        SalesInvoice = 13,
        PurchaseQuotation = 540000006,
        PurchaseOrder = 22,
        PurchaseInvoice = 18,
        Activity = 33,
        ServiceCall = 191, //// REQ-752
        VendorPayment = 46,
        IncomingPayment = 24,
        Delivery = 15, //// REQ-71
        ContactEmployees = 11, //// REQ-161
        Return = 16,  //// REQ-168
        SalesCreditMemo = 14,  //// REQ-168
        SalesDownPayment = 203,  //// REQ-168
        PurchaseRequest = 1470000113,  //// REQ-168
        GoodsReceiptPo = 20,  //// REQ-168
        GoodsReturn = 21,  //// REQ-168
        PurchaseCreditMemo = 19,  //// REQ-168
        PurchaseDownPayment = 204,  //// REQ-168  
        /// <summary>
        /// Same code as VendorPayment, 46, so the two names are interchangeable and a switch cannot
        /// have cases for both.
        /// </summary>
        OutgoingPayment = 46, //// Not supported by Crm0200WcfServiceLib yet. Only for client. 
        ProductionOrder = 202, //// REQ-640
        ItemMasterData = 4 //// REQ-932
    }

    /// <summary>
    /// Subset of ObjectType for payments, with the same codes 24 and 46.
    /// </summary>
    public enum PaymentDocumentObjectType
    {
        IncomingPayment = 24,
        OutgoingPayment = 46, //// Not supported by Crm0200WcfServiceLib yet. Only for client. 
    }

    public enum PriorityType //// REQ-744
    {
        Low = 0,
        Medium = 1,
        High = 2
    }

    /// <summary>
    /// Codes are stored; MonthNth and AnnualNth repeat on an ordinal weekday, not a date.
    /// </summary>
    public enum RecurrenceType
    {
        None = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        MonthNth = 4,
        Annually = 5,
        AnnualNth = 6
    }

    public enum ReminderType
    {
        Minutes = 0,
        Hours = 1,
        Days = 2
    }

    /// <summary>
    /// Codes start at 1, so 0 is not a valid status.
    /// </summary>
    public enum StatusType
    {
        Open = 1,
        Won = 2,
        Lost = 3
    }

    /// <summary>
    /// Codes start at 1, unlike PriorityType which starts at 0.
    /// </summary>
    public enum ThreatLevel
    {
        Low = 1,
        Medium = 2,
        High = 3
    }

    /// <summary>
    /// Request kind codes shared by client and servers; gaps are retired codes and must not be
    /// reused, as old senders may still use them.
    /// </summary>
    public enum TransferDataType
    {
        PreCache = 1,
        //// Crm020PortableLib
        BpLinkRequest = 5,
        VersionRequest = 6,
        TrackingRequest = 7,
        AllTrackingRequest = 9, //// REQ-73: Just added to enable DISTINCT query. This code was used for 'Top 10'. Not used anymore.
        UnTrackingRequest = 10,
        BpUpdateRequest = 12,
        ContactUpdateRequest = 13,
        NewActivityRequest = 19,
        NewServiceCallRequest = 20,
        UnTrackAllRequest = 21,
        LateTrackingRequest = 22,
        SingleTrackingDataRequest = 24, //// REQ-336
        ContactInformationRequest = 25, //// REQ-648
        TestUserInformationRequest = 33, //// REQ-845
        AddSalesOpportunityRequest = 38,
        UpdateSalesOpportunityRequest = 39,
        NewActivityRequestToForm = 41, //// REQ-638
        TopTrackingRequestEx = 45, //// REQ-623
        TimelineRequestEx = 46, //// REQ-624
        PerformanceDataRequestEx = 47, //// REQ-625
        UdfUpdateRequest = 48, //// REQ-320
        UdfRelatedTableValidValues = 49, //// REQ-327
        MailChimpConfigurationRequest = 50, //// REQ-608
        ExistingActivityRequest = 51, //// REQ-631
        UpdateActivity = 52, //// REQ-632
        NewBusinessPartnerRequest = 53, //// REQ-616
        NumberingSeriesRequest = 54, //// REQ-619
        NumberingSeriesNextNumberRequest = 55, //// REQ-628
        FeatureRequest = 59, //// REQ-649
        NewAbsenceRegistrationRequest = 62, //// REQ-691
        UpdateAbsenceRegistrationRequest = 63, //// REQ-692
        ExistingServiceCallRequest = 69, //// REQ-755
        UpdateServiceCallRequest = 70, //// REQ-757     
        ServiceCallSolutionsRequest = 73, //// REQ-954
        UniversalFunctionSqlReportAvailableRequest = 74, //// REQ-981
        UniversalFunctionSqlReportRequest = 75, //// REQ-981
        ExistingSalesOpportunityRequest = 78, //// REQ-1075
        BusinessPartnerInformationRequest = 79, //// REQ-810
        ContactPersonRequest = 80, //// REQ-1155
        NewContactRequest = 81, //// REQ-1156
        Test = 999, //// To test the server infrastructure

        //// Crm020ServiceLib
        BusinessPartnerMatch = 1,
        OpenObject = 44,

        //// WCF Service
        CompanyInfoAndValidValues = 100,
        B1User = 101,
        B1Employee = 102,
        BusinessPartner = 103,
        BusinessPartnerValidValues = 104,
        ActivityValidValues = 105,
        AbsenceReasons = 106,
        ServiceCallValidValues = 107,
        OpportunityValidValues = 108,
        ExchangeRate = 109,
        AttachmentDownload = 110,
        Absence = 111,
        Activity = 112,
        Settings = 113,
        ChooseFromList = 114,
        Udf = 115,
        GetCalendarEntries = 116,
        UpdateDateAndTimeActivityRequest = 117,
        AddDocument = 118,
        UpdateDocument = 119,
        GetDocument = 120,
        GetDocumentAddress = 121,
        SpecialPrices = 122,
        CurrencyRates = 123,
        DeleteActivityRequest = 124,
        MyOpenServiceCallsRequest = 125,
        CalendarActivitiesRequest = 126,
        GetNewDocument = 127,
        GetNewActivity = 128,
        GetNewBusinessPartner = 129,
        GetNewContactPerson = 130,
        GetNewOpportunity = 131,
        RelatedActivities = 132,
        GetOpportunityDocumentInfo = 133,

        //// Crm0200.WCF.Service
        DataExplorerList = 300 //// REQ-850 (Reserved. Not currently in use.)
    }

    /// <summary>
    /// Kind of table a UDF's allowed values come from.
    /// </summary>
    public enum UdfRelateTableType  //// REQ-327
    {
        NoObject = 0,
        MasterData = 1,
        MasterDataRows = 2,
        Document = 3,
        DocumentRows = 4,
        NoObjectAutoNumber = 5,
    }

    /// <summary>
    /// Refines how a UDF's value is shown and checked within its UdfType.
    /// </summary>
    public enum UdfStructure
    {
        Numeric = 0,
        Regular = 1,
        Address = 2,
        Telephone = 3,
        Text = 4,
        Date = 5,
        Hour = 6,
        Rate = 7,
        Amount = 8,
        Price = 9,
        Quantity = 10,
        Percents = 11,
        Measure = 12,
        Link = 13,
        Image = 14
    }

    /// <summary>
    /// Codes start at 1; 0 is not a valid type.
    /// </summary>
    public enum UdfType
    {
        AlphaNumeric = 1,
        Numeric = 2,
        UnitsAndTotals = 3,
        Date = 4,
        Memo = 5
    }

    //// The order of this enum is IMPORTANT as it determines how the udf object and the related udf value can be deserialized to the correct and expected type (which is anything stored in SAP).
    public enum UdfValueType
    {
        Date = 0,
        Integer = 1,
        Decimal = 2,
        Alpha = 3,
        Text = 4
    }

    /// <summary>
    /// Codes are non-contiguous, so they cannot be treated as a range or index.
    /// </summary>
    public enum UserPropertyType
    {
        None = 0,
        String = 1,
        Double = 3,
        DateTime = 5,
        Boolean = 6,
        Decimal = 14,
        Integer = 20
    }

    /// <summary>
    /// Negative values keep these kinds apart from positive user and employee ids.
    /// </summary>
    public enum UserType //// REQ-894
    {
        User = -5,
        Employee = -10
    }
}
