/*
 * Creates or updates one SAP Business One sales opportunity through the DI API. Each call runs
 * inside a company transaction that is committed on success and rolled back on any exception. Both
 * entry points first fill the header and interest rows on one business object, then let
 * SetLineStages store the stages; that step saves and reloads the object by PrimaryKey, and on
 * Create it assigns the key through the first Add. After the main Update, follow-up methods each
 * load a fresh copy by key, change a single concern (ownership, gross profit or status) and save
 * it. Every COM wrapper obtained here is released with FinalReleaseComObject, followed by
 * GC.Collect.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autofac.Extras.CommonServiceLocator;
using Common;
using Common.Interfaces;
using Common.Interfaces.Model;
using Common.Logging;
using Common.Model;
using DI.DataAccess;
using Microsoft.Practices.ServiceLocation;
using SAPbobsCOM;

namespace ServerComponent.Worker.DiApi.Control.SapBusinessObjectController {
    /// <summary>
    /// Serves both the add and the update contract for opportunity transport objects. Per call, the
    /// data lives in the transport object, and Create writes the new PrimaryKey back into it.
    /// </summary>
    public class OpportunityController : IDiApiAddController<ISalesOpportunityTransportObject>, IDiApiUpdateController<ISalesOpportunityTransportObject> {
        /// <summary>
        /// All business objects, services, transactions and error texts in this class come from
        /// this one connection, so every save inside a call joins the transaction that Create or
        /// Update started.
        /// </summary>
        private readonly Company _company;
        private readonly UdfController _udfController;

        public OpportunityController(Company company) {
            this._company = company;
            _udfController = new UdfController();
        }

        /// <summary>
        /// Builds a new opportunity from the transport object and returns the key reported by the
        /// company after the transaction ends. The key is assigned by ForceAddAndUpdatePrimaryKey
        /// when SetLineStages stores the first new stage.
        /// </summary>
        public DiApiCallResult Create(ISalesOpportunityTransportObject transportObject) {
            SalesOpportunities sapObject = null;
            SalesOpportunitiesLines sapSubObject = null;
            SalesOpportunitiesInterests sapInterestsObject = null;
            try {
                // Every Add and Update that follows, including those in the helper methods, runs
                // inside this transaction, so a failure at any step undoes all of them.
                _company.StartTransaction();
                sapObject = (SalesOpportunities)this._company.GetBusinessObject(BoObjectTypes.oOpportunities);
                sapSubObject = sapObject.Lines;
                sapInterestsObject = sapObject.Interests;

                // Header and interests are set before the stages because SetLineStages may reload
                // the object by key, which would drop any values not yet stored.
                this.SetHeaderData(transportObject, sapObject);
                this.SetLineInterestRanges(transportObject, sapInterestsObject);
                this.SetLineStages(transportObject, sapObject, sapSubObject);

                // A nonzero return code means the DI API rejected the save; the exception carries
                // the company's last error text and lands in the catch below, which rolls back.
                if (sapObject.Update() != 0)
                    throw new Exception(this._company.GetLastErrorDescription());

                // Runs on a freshly loaded copy, after everything else is stored, so the owners
                // can be matched against the stage rows as saved.
                SetDataOwnerShipField(transportObject);
                // The status is compared with the copy still held here; for example, if the object
                // reads sos_Open while the transport says won (sos_Sold), a separate status save
                // is made last. An unknown status makes GetSapStatusCode throw, which leads to
                // rollback.
                if (sapObject.Status != GetSapStatusCode(transportObject)) {
                    UpdateStatusAfterAllOtherChanges(transportObject);
                }

                // Committing only while a transaction is open avoids calling EndTransaction when
                // none is active.
                if (_company.InTransaction)
                    this._company.EndTransaction(BoWfTransOpt.wf_Commit);
            }
            catch (Exception ex) {
                // Infos: https://msdn.microsoft.com/de-de/library/system.runtime.exceptionservices.exceptiondispatchinfo.throw(v=vs.110).aspx
                // CA2200
                var edi = ExceptionDispatchInfo.Capture(ex);

                // The rollback happens before the rethrow. The captured dispatch info lets the
                // original stack trace survive the rethrow.
                if (this._company.InTransaction)
                    this._company.EndTransaction(BoWfTransOpt.wf_RollBack);

                edi.Throw();
            }
            finally {
                // Only the wrappers fetched at the start are released here; reloads inside
                // SetLineStages replace only that method's own parameter, not these locals.
                if (sapObject != null)
                    Marshal.FinalReleaseComObject(sapObject);
                if (sapSubObject != null)
                    Marshal.FinalReleaseComObject(sapSubObject);
                if (sapInterestsObject != null)
                    Marshal.FinalReleaseComObject(sapInterestsObject);
                // Collecting right after the release lets the runtime finalize any remaining COM
                // wrappers now rather than at some later point.
                GC.Collect();
            }

            // Reached only when no exception escaped, so the key belongs to a committed
            // opportunity.
            return new DiApiCallResult(this._company.GetNewObjectKey());
        }

        /// <summary>
        /// Changes an existing opportunity identified by transportObject.PrimaryKey. It follows the
        /// same order as Create, then also saves gross profit, and returns an empty result.
        /// </summary>
        public DiApiCallResult Update(ISalesOpportunityTransportObject transportObject) {
            SalesOpportunities sapObject = null;
            SalesOpportunitiesLines sapSubObject = null;
            SalesOpportunitiesInterests sapInterestsObject = null;
            try {
                _company.StartTransaction();
                sapObject = (SalesOpportunities)this._company.GetBusinessObject(BoObjectTypes.oOpportunities);
                // Loads the stored opportunity, so the setters below change its current values
                // instead of starting from a blank object.
                sapObject.GetByKey(transportObject.PrimaryKey);
                sapSubObject = sapObject.Lines;
                sapInterestsObject = sapObject.Interests;

                this.SetHeaderData(transportObject, sapObject);
                this.SetLineInterestRanges(transportObject, sapInterestsObject);
                this.SetLineStages(transportObject, sapObject, sapSubObject);

                if (sapObject.Update() != 0)
                    throw new Exception(this._company.GetLastErrorDescription() + " (Header)");

                // Each gross profit value is written by its own load-and-save after the main
                // Update, so the header save above cannot overwrite it.
                SetGrossProfitPercentage(transportObject);
                SetGrossProfitTotal(transportObject);
                if (sapObject.Status != GetSapStatusCode(transportObject)) {
                    UpdateStatusAfterAllOtherChanges(transportObject);
                }

                if (_company.InTransaction)
                    this._company.EndTransaction(BoWfTransOpt.wf_Commit);
            }
            catch (Exception ex) {
                // Infos: https://msdn.microsoft.com/de-de/library/system.runtime.exceptionservices.exceptiondispatchinfo.throw(v=vs.110).aspx
                // CA2200
                var edi = ExceptionDispatchInfo.Capture(ex);

                if (this._company.InTransaction)
                    this._company.EndTransaction(BoWfTransOpt.wf_RollBack);

                edi.Throw();
            }
            finally {
                if (sapObject != null)
                    Marshal.FinalReleaseComObject(sapObject);
                if (sapSubObject != null)
                    Marshal.FinalReleaseComObject(sapSubObject);
                if (sapInterestsObject != null)
                    Marshal.FinalReleaseComObject(sapInterestsObject);
                GC.Collect();
            }

            return new DiApiCallResult();
        }

        /// <summary>
        /// Stores stage rows in two phases. First, only the last stage that already has a line
        /// number is written. Then each stage marked with -1 is appended one at a time. Every phase
        /// saves and reloads by key, so the row positions, LineNums and the new key are current
        /// before activities are linked.
        /// </summary>
        private void SetLineStages(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject, SalesOpportunitiesLines sapSubObject) {
            var transportObjectLines = transportObject.Stages;
            var lineNumMapping = new Dictionary<int, int>();
            // SetCurrentLine takes a position, while transport stages carry LineNum values, so
            // this map translates them. Example: LineNums 0, 2, 3 map to positions 0, 1, 2. A
            // repeated LineNum would make Add throw.
            for (var i = 0; i < sapSubObject.Count; i++) {
                sapSubObject.SetCurrentLine(i);
                lineNumMapping.Add(sapSubObject.LineNum, i);
            }

            var stageToBeClosed = transportObjectLines.LastOrDefault(x => x.LineNumber != -1);
            if (stageToBeClosed != null) {
                // The stage's LineNumber must exist in the loaded rows; otherwise the dictionary
                // lookup throws and the whole call rolls back.
                sapSubObject.SetCurrentLine(lineNumMapping[stageToBeClosed.LineNumber]); // Don't change

                SetLineStage(stageToBeClosed, sapSubObject);
                // While PrimaryKey is still 0 (during Create), both the save and the reload are
                // skipped, so the edited row stays only in memory until the later Add.
                ForceUpdateInUpdateMode(transportObject, sapObject, "Current Lines");
                ForceGetInUpdateMode(transportObject, sapObject, ref sapSubObject);

                // Only activities flagged as new are linked, and they are linked to the same
                // LineNum that was just written.
                if (stageToBeClosed.RelatedActivitiesAndIfItIsNew.Any(x => x.New)) {
                    LinkActivityToSalesOpportunity(transportObject.PrimaryKey, stageToBeClosed.LineNumber, stageToBeClosed.RelatedActivitiesAndIfItIsNew.Where(x => x.New).ToList());
                }
            }

            // Stages without a start date (DateTime.MinValue) are treated as empty and never
            // appended.
            var newLines = transportObjectLines.Where(x => x.LineNumber == -1 && x.StartDate != DateTime.MinValue).ToList();
            // The reload below would discard header and interest changes that no earlier step
            // stored, so they are stored first when no existing stage was written above.
            if (stageToBeClosed == null && newLines.Count > 0) {
                // When an existing stage was written above, that save already included the header,
                // so this extra save is needed only on the other path.
                ForceUpdateInUpdateMode(transportObject, sapObject, "Header");
            }
            foreach (var transportObjectLine in newLines) {
                // Reloading before each append keeps the collection in step with what was stored
                // for the previous new stage.
                ForceGetInUpdateMode(transportObject, sapObject, ref sapSubObject);

                // A freshly loaded or created opportunity can hold one row with StageKey 0; that
                // row is filled in place. Any other state gets a new row, which becomes the
                // current line.
                if (sapSubObject.Count != 1 || sapSubObject.StageKey != 0) {
                    sapSubObject.Add();
                }

                SetLineStage(transportObjectLine, sapSubObject);
                // A key of 0 means the opportunity has never been stored, so the first new stage
                // stores it through Add; later stages in the same loop see the assigned key and
                // use Update.
                if (transportObject.PrimaryKey == 0) {
                    ForceAddAndUpdatePrimaryKey(transportObject, sapObject);
                } else {
                    ForceUpdateInUpdateMode(transportObject, sapObject, "New Line");
                }

                // Reloading after the save makes the LineNum assigned by the database visible,
                // which GetLastLineNum reads next.
                ForceGetInUpdateMode(transportObject, sapObject, ref sapSubObject);


                if (transportObjectLine.RelatedActivitiesAndIfItIsNew.Any(x => x.New)) {
                    // The appended stage is taken to be the last row after the reload, and its
                    // LineNum becomes the activity's opportunity line.
                    LinkActivityToSalesOpportunity(transportObject.PrimaryKey, GetLastLineNum(sapSubObject), transportObjectLine.RelatedActivitiesAndIfItIsNew.Where(x => x.New).ToList());
                }
            }
        }

        /// <summary>
        /// Stores the whole opportunity for the first time and writes the company's new object key
        /// back into the transport object. Every later step that loads by key depends on this.
        /// </summary>
        private void ForceAddAndUpdatePrimaryKey(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            if (sapObject.Add() != 0) {
                throw new Exception(this._company.GetLastErrorDescription());
            }

            transportObject.PrimaryKey = Convert.ToInt32(this._company.GetNewObjectKey());
        }

        /// <summary>
        /// Moves the cursor to the last row as a side effect, so any later write to the collection
        /// would land on that row.
        /// </summary>
        private int GetLastLineNum(SalesOpportunitiesLines sapSubObject) {
            sapSubObject.SetCurrentLine(sapSubObject.Count - 1);
            return sapSubObject.LineNum;
        }

        //reload data in updatemode
        private void ForceGetInUpdateMode(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject, ref SalesOpportunitiesLines sapSubObject) {
            // A key of 0 means nothing is stored yet, so there is nothing to reload and the
            // caller's wrapper stays as it is.
            if (transportObject.PrimaryKey != 0) {
                sapObject.GetByKey(transportObject.PrimaryKey);
                sapSubObject = sapObject.Lines;
            }
        }

        //after each line adding we need to call update to store it in DB
        private void ForceUpdateInUpdateMode(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject, string source) {
            // The source text is appended to the error so a failed forced save shows which phase
            // it came from, for example "(Force + New Line)".
            if (transportObject.PrimaryKey != 0) {
                if (sapObject.Update() != 0) {
                    throw new Exception(this._company.GetLastErrorDescription() + " (Force + " + source +")");
                }
            }
        }

        /// <summary>
        /// Writes one stage onto whichever row is current in the collection; the caller must
        /// position the cursor first. Dates, remarks and amounts are always assigned, while the
        /// other fields are skipped when their value is 0.
        /// </summary>
        private void SetLineStage(ISalesOpportunityLine line, SalesOpportunitiesLines sapSubObject) {
            sapSubObject.ClosingDate = line.ClosingDate;

            sapSubObject.StartDate = line.StartDate;

            SetLineStageOwner(line, sapSubObject);

            sapSubObject.Remarks = line.Remarks;

            // The invariant culture fixes the number format; for example, if the value is the
            // string "1234.5", it becomes 1234.5 on any machine.
            sapSubObject.MaxLocalTotal = Convert.ToDouble(line.TotalPredictedSalesLocal, CultureInfo.InvariantCulture);

            sapSubObject.PercentageRate = Convert.ToDouble(line.Percentage, CultureInfo.InvariantCulture);

            SetLineStageSalesPerson(line, sapSubObject);

            SetLineStageId(line, sapSubObject);

            SetLineStageDocument(line, sapSubObject);

            SetLineStageUdfs(line, sapSubObject);
        }

        /// <summary>
        /// No UDF call is made for a null or empty list, so the existing user field values stay as
        /// they are.
        /// </summary>
        private void SetLineStageUdfs(ISalesOpportunityLine line, SalesOpportunitiesLines sapSubObject) {
            var udfs = line.Udfs;

            if (udfs != null && udfs.Count > 0) {
                var fields = sapSubObject.UserFields.Fields;
                _udfController.UpdateUdfs(fields, udfs);
            }
        }

        private static void SetLineStageDocument(ISalesOpportunityLine line, SalesOpportunitiesLines sapSubObject) {
            // Both unknown and the raw value -1 mean there is no linked document. A document ID of
            // 0 also skips the link, so the row's document fields keep their values.
            if ((line.DocumentType != DocumentObjectType.unknown) && ((int) line.DocumentType != -1)) {
                if (line.DocumentId != 0) {
                    // A type outside these four cases leaves DocumentType unchanged, but
                    // DocumentNumber is still assigned below.
                    switch (line.DocumentType) {
                        case DocumentObjectType.quotation:
                            sapSubObject.DocumentType = BoAPARDocumentTypes.bodt_Quotation;
                            break;
                        case DocumentObjectType.order:
                            sapSubObject.DocumentType = BoAPARDocumentTypes.bodt_Order;
                            break;
                        case DocumentObjectType.deliveryNote:
                            sapSubObject.DocumentType = BoAPARDocumentTypes.bodt_DeliveryNote;
                            break;
                        case DocumentObjectType.invoice:
                            sapSubObject.DocumentType = BoAPARDocumentTypes.bodt_Invoice;
                            break;
                    }

                    sapSubObject.DocumentNumber = line.DocumentId;
                }
            }
        }

        /// <summary>
        /// A zero StageId keeps the row's current stage key. On a new row this keeps StageKey at 0,
        /// the same value the placeholder check in SetLineStages looks for.
        /// </summary>
        private static void SetLineStageId(ISalesOpportunityLine line, SalesOpportunitiesLines sapSubObject) {
            if (line.StageId != 0) {
                sapSubObject.StageKey = line.StageId;
            }
        }

        private static void SetLineStageSalesPerson(ISalesOpportunityLine line, SalesOpportunitiesLines sapSubObject) {
            if (line.SalesEmployee != 0) {
                sapSubObject.SalesPerson = line.SalesEmployee;
            }
        }

        /// <summary>
        /// This and the similar setters treat 0 as "not provided" and leave the row's value
        /// unchanged instead of writing 0.
        /// </summary>
        private static void SetLineStageOwner(ISalesOpportunityLine line, SalesOpportunitiesLines sapSubObject) {
            if (line.OwnerId != 0) {
                sapSubObject.DataOwnershipfield = line.OwnerId;
            }
        }

        /// <summary>
        /// Copies the header fields onto the current object. Codes, names, dates, remarks, channel
        /// code and name, and project are always assigned, even when empty; numeric lookups are
        /// assigned only when nonzero.
        /// </summary>
        private void SetHeaderData(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            sapObject.CardCode = transportObject.CardCode;
            sapObject.CustomerName = transportObject.CardName;
            sapObject.ContactPerson = transportObject.ContactCode;

            SetHeaderDataLevelOfInterest(transportObject, sapObject);

            sapObject.OpportunityName = transportObject.OpportunityName;
            sapObject.StartDate = transportObject.StartDate;
            sapObject.PredictedClosingDate = transportObject.PredictedClosingDate;

            this.SetHeaderDataSalesPerson(transportObject, sapObject);

            this.SetHeaderDataOwner(transportObject, sapObject);

            this.SetHeaderDataInformationSource(transportObject, sapObject);

            sapObject.Remarks = transportObject.Remarks;

            this.SetHeaderDataIndustry(transportObject, sapObject);

            SetHeaderDataBpChannelData(transportObject, sapObject);

            this.SetHeaderDataProject(transportObject, sapObject);

            this.SetHeaderDataUdfs(transportObject, sapObject);
        }

        /// <summary>
        /// The same null-or-empty guard as the line UDFs, applied to the header's user fields.
        /// </summary>
        private void SetHeaderDataUdfs(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            var udfs = transportObject.Udfs;

            if (udfs != null && udfs.Count > 0) {
                var fields = sapObject.UserFields.Fields;
                _udfController.UpdateUdfs(fields, udfs);
            }
        }

        private void SetHeaderDataIndustry(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            if (transportObject.Industry != 0) {
                sapObject.Industry = transportObject.Industry;
            }
        }

        private void SetHeaderDataInformationSource(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            if (transportObject.InformationSource != 0) {
                sapObject.Source = transportObject.InformationSource;
            }
        }

        private void SetHeaderDataOwner(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            if (transportObject.Owner != 0) {
                sapObject.DataOwnershipfield = transportObject.Owner;
            }
        }

        private void SetHeaderDataSalesPerson(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            if (transportObject.SalesPerson != 0) {
                sapObject.SalesPerson = transportObject.SalesPerson;
            }
        }

        /// <summary>
        /// Maps the transport status to the DI API status. Any value other than open, lost or won
        /// throws, which in Create or Update triggers rollback.
        /// </summary>
        private BoSoOsStatus GetSapStatusCode(ISalesOpportunityTransportObject transportObject) {
            switch (transportObject.Status) {
                case StatusType.open:
                    return BoSoOsStatus.sos_Open;
                case StatusType.lost:
                    return BoSoOsStatus.sos_Missed;
                case StatusType.won:
                    return BoSoOsStatus.sos_Sold;
                default:
                    throw new ArgumentOutOfRangeException("transportObject");
            }
        }

        /// <summary>
        /// Fetches the activities service once per activity, loads each activity by its code,
        /// points it at the opportunity and the given line, and saves it. A failure stops the loop
        /// with the remaining activities unlinked.
        /// </summary>
        private void LinkActivityToSalesOpportunity(int opportunityId, int opportunityLineNumber, List<IRelatedActivity> newActivitiesToBeLinked) {
            try {
                foreach (var relatedActivity in newActivitiesToBeLinked) {
                    var sapActivitiesService = (ActivitiesService) this._company.GetCompanyService().GetBusinessService(ServiceTypes.ActivitiesService);
                    var dataObj = (ActivityParams) sapActivitiesService.GetDataInterface(ActivitiesServiceDataInterfaces.asActivityParams);
                    dataObj.ActivityCode = relatedActivity.ActivityCode;
                    var sapActivity = sapActivitiesService.GetActivity(dataObj);
                    sapActivity.SalesOpportunityId = opportunityId;
                    sapActivity.SalesOpportunityLine = opportunityLineNumber;
                    sapActivitiesService.UpdateActivity(sapActivity);
                }
            }
            catch (Exception ex) {
                // The error is logged here with the method name and then rethrown with its
                // original stack, so the caller's rollback still runs.
                var edi = ExceptionDispatchInfo.Capture(ex);
                var logController = ServiceLocator.Current.GetInstance<ILogController>();
                logController.LogMessage("Unhandled exception (LinkActivityToSalesOpportunity): " + ex, LogEntryType.Error);
                edi.Throw();
            }
        }

        private void SetHeaderDataLevelOfInterest(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            if (transportObject.LevelOfInterest != 0) {
                sapObject.InterestLevel = transportObject.LevelOfInterest;
            }
        }

        /// <summary>
        /// Channel code and name are always overwritten, so a null in the transport object is
        /// written through; the contact is set only when nonzero.
        /// </summary>
        private static void SetHeaderDataBpChannelData(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            sapObject.BPChanelCode = transportObject.BpChannelCode;
            sapObject.BPChanelName = transportObject.BpChannelName;

            if (transportObject.BpChannelContact != 0) {
                sapObject.BPChannelContact = transportObject.BpChannelContact;
            }
        }

        /// <summary>
        /// Loads the stored opportunity again, sets the header owner, and sets each open stage
        /// row's owner from the transport stage that matches it, then saves everything in one
        /// Update.
        /// </summary>
        private void SetDataOwnerShipField(ISalesOpportunityTransportObject transportObject) {
            try {
                SalesOpportunities sapObject = null;

                try {
                    sapObject = (SalesOpportunities) this._company.GetBusinessObject(BoObjectTypes.oOpportunities);
                    sapObject.GetByKey(transportObject.PrimaryKey);

                    if (transportObject.Owner != 0) {
                        sapObject.DataOwnershipfield = transportObject.Owner;
                    }

                    var sapSubObject = sapObject.Lines;
                    for (var i = 0; i < sapSubObject.Count; i++) {
                        sapSubObject.SetCurrentLine(i);

                        // A row matches a transport stage only when start date, closing date and
                        // stage key are equal, the row is open and the stage has an owner. For
                        // example, two transport stages with identical dates and StageId both
                        // match the same row, and the first one's owner is used.
                        var ownerMatchingStage = transportObject.Stages.FirstOrDefault(x => x.StartDate == sapSubObject.StartDate && x.ClosingDate == sapSubObject.ClosingDate
                                                                                            && x.StageId == sapSubObject.StageKey && sapSubObject.Status == BoSoStatus.so_Open && x.OwnerId != 0);
                        if (ownerMatchingStage != null) {
                            sapSubObject.DataOwnershipfield = ownerMatchingStage.OwnerId;
                        }
                    }

                    if (sapObject.Update() != 0)
                        throw new Exception(this._company.GetLastErrorDescription() + " (Data Ownership)");
                }
                finally {
                    if (sapObject != null)
                        Marshal.FinalReleaseComObject(sapObject);
                    GC.Collect();
                }
            }
            catch (Exception ex) {
                var edi = ExceptionDispatchInfo.Capture(ex);
                var logController = ServiceLocator.Current.GetInstance<ILogController>();
                logController.LogMessage("Unhandled exception (SetDataOwnerShipField): " + ex, LogEntryType.Error);
                edi.Throw();
            }
        }

        /// <summary>
        /// Writes GrossProfit on a fresh copy; the decimal-to-double cast may lose precision beyond
        /// the double's range of exact digits.
        /// </summary>
        private void SetGrossProfitPercentage(ISalesOpportunityTransportObject transportObject) {
            try {
                SalesOpportunities sapObject = null;

                try {
                    sapObject = (SalesOpportunities) this._company.GetBusinessObject(BoObjectTypes.oOpportunities);
                    sapObject.GetByKey(transportObject.PrimaryKey);

                    sapObject.GrossProfit = (double) transportObject.GrossProfitPercentage;

                    if (sapObject.Update() != 0) {
                        throw new Exception(this._company.GetLastErrorDescription() + " (Gross Profit Percentage)");
                    }
                }
                finally {
                    if (sapObject != null)
                        Marshal.FinalReleaseComObject(sapObject);
                    GC.Collect();
                }
            }
            catch (Exception ex) {
                var edi = ExceptionDispatchInfo.Capture(ex);
                var logController = ServiceLocator.Current.GetInstance<ILogController>();
                logController.LogMessage("Unhandled exception (SetGrossProfitPercentage): " + ex, LogEntryType.Error);
                edi.Throw();
            }
        }

        private void SetGrossProfitTotal(ISalesOpportunityTransportObject transportObject) {
            // With a key of 0 there is no stored opportunity to load, so nothing is written.
            if (transportObject.PrimaryKey != 0) {
                try {
                    SalesOpportunities sapObject = null;

                    try {
                        sapObject = (SalesOpportunities) this._company.GetBusinessObject(BoObjectTypes.oOpportunities);
                        sapObject.GetByKey(transportObject.PrimaryKey);

                        sapObject.GrossProfitTotalLocal = (double) transportObject.GrossProfitTotalLocal;
                        if (sapObject.Update() != 0) {
                            throw new Exception(this._company.GetLastErrorDescription() + " (Gross Profit Total)");
                        }
                    }
                    finally {
                        if (sapObject != null)
                            Marshal.FinalReleaseComObject(sapObject);
                        GC.Collect();
                    }
                }
                catch (Exception ex) {
                    var edi = ExceptionDispatchInfo.Capture(ex);
                    var logController = ServiceLocator.Current.GetInstance<ILogController>();
                    logController.LogMessage("Unhandled exception (SetGrossProfitTotal): " + ex, LogEntryType.Error);
                    edi.Throw();
                }
            }
        }

        /// <summary>
        /// Sets the final status on a freshly loaded copy after all other changes are stored.
        /// </summary>
        private void UpdateStatusAfterAllOtherChanges(ISalesOpportunityTransportObject transportObject) {
            try {
                SalesOpportunities sapObject = null;

                try {
                    sapObject = (SalesOpportunities) this._company.GetBusinessObject(BoObjectTypes.oOpportunities);
                    sapObject.GetByKey(transportObject.PrimaryKey);

                    // Only lost and won are written; for open the loaded status stays as it is,
                    // and the object is still saved.
                    switch (transportObject.Status) {
                        case StatusType.lost:
                            sapObject.Status = BoSoOsStatus.sos_Missed;
                            break;
                        case StatusType.won:
                            sapObject.Status = BoSoOsStatus.sos_Sold;
                            break;
                    }

                    if (sapObject.Update() != 0) {
                        throw new Exception(this._company.GetLastErrorDescription() + " (Status)");
                    }
                }
                finally {
                    if (sapObject != null)
                        Marshal.FinalReleaseComObject(sapObject);
                    GC.Collect();
                }
            }
            catch (Exception ex) {
                var edi = ExceptionDispatchInfo.Capture(ex);
                var logController = ServiceLocator.Current.GetInstance<ILogController>();
                logController.LogMessage("Unhandled exception (UpdateStatusAfterAllOtherChanges): " + ex, LogEntryType.Error);
                edi.Throw();
            }
        }

        /// <summary>
        /// Maps the interest rows by RowNo to their positions, then applies each transport interest
        /// with a nonzero InterestId: it updates the row it names, or appends a row when the row
        /// number is -1 or unknown.
        /// </summary>
        private void SetLineInterestRanges(ISalesOpportunityTransportObject transportObject, SalesOpportunitiesInterests sapSubObject) {
            var transportObjectLines = transportObject.B1InterestRanges;
            var lineNumMapping = new Dictionary<int, int>();
            for (var i = 0; i < sapSubObject.Count; i++) {
                sapSubObject.SetCurrentLine(i);
                lineNumMapping.Add(sapSubObject.RowNo, i);
            }

            // Entries with InterestId 0 are skipped entirely, so they never create or change a
            // row.
            foreach (var transportObjectLine in transportObjectLines.Where(x => x.InterestId != 0)) {
                if (transportObjectLine.LineNumber == -1) {
                    // As with stages, a single row with InterestId 0 is treated as an empty
                    // placeholder and filled in place instead of adding a row.
                    if (sapSubObject.Count != 1 || sapSubObject.InterestId != 0) {
                        sapSubObject.Add();
                    }
                }
                else {
                    // Example: RowNos 1 and 3 sit at positions 0 and 1, so a transport line
                    // numbered 3 selects position 1, while a line numbered 5 appends a new row.
                    if (lineNumMapping.ContainsKey(transportObjectLine.LineNumber)) {
                        sapSubObject.SetCurrentLine(lineNumMapping[transportObjectLine.LineNumber]);
                    }
                    else {
                        sapSubObject.Add();
                    }
                }

                sapSubObject.InterestId = transportObjectLine.InterestId;
                sapSubObject.PrimaryInterest = transportObjectLine.IsPrimaryInterest ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

                var udfs = transportObjectLine.Udfs;

                if (udfs != null && udfs.Count > 0) {
                    var fields = sapSubObject.UserFields.Fields;
                    _udfController.UpdateUdfs(fields, udfs);
                }
            }
        }

        /// <summary>
        /// Always assigned, so an empty or null project in the transport object replaces the stored
        /// project.
        /// </summary>
        private void SetHeaderDataProject(ISalesOpportunityTransportObject transportObject, SalesOpportunities sapObject) {
            sapObject.ProjectCode = transportObject.Project;
        }
    }
}
