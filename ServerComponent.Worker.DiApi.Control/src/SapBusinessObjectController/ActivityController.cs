/*
 * Writes activities into the company database through its activities service: creates, updates,
 * closes or deletes them, and changes the start of an existing one. Create and the full Update
 * both copy the incoming transport object onto a service activity in SetProperties. That step also
 * stores new attachment files in the company attachment folder and saves their attachment record
 * before the activity itself is saved. Every public method fetches a fresh service from the
 * company held since construction. A calendar-sync update copies only times and texts, and first
 * checks that the activity is still handled by the same user or employee.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Interfaces.Exceptions;
using Common.Interfaces.Model;
using Common.Logging;
using Common.Model;
using Microsoft.Practices.ServiceLocation;
using SAPbobsCOM;
using Activity = SAPbobsCOM.Activity;
using Attachments2 = SAPbobsCOM.Attachments2;

namespace ServerComponent.Worker.DiApi.Control.SapBusinessObjectController
{
    /// <summary>
    /// Implements both the add and the update controller contracts for activity transport objects,
    /// keeping the company connection it is given and one UdfController for user fields.
    /// </summary>
    public class ActivityController : IDiApiAddController<IActivityTransportObject>, IDiApiUpdateController<IActivityTransportObject>
    {

        #region Methods

        /// <summary>
        /// Used to reach the company service, to create attachment records, and to read the
        /// attachment folder, the last error text and new object keys.
        /// </summary>
        private readonly SAPbobsCOM.Company _company;
        private readonly UdfController _udfController;

        public ActivityController(SAPbobsCOM.Company company)
        {
            _company = company;
            _udfController = new UdfController();
        }

        /// <summary>
        /// Returns the new activity code. If SetProperties throws ElderixPathNotFoundException, the
        /// activity is still added with whatever properties were set before the failure. Its code
        /// is put in the exception's ReturnData and the same exception is rethrown, so the caller
        /// gets both the error and the saved key.
        /// </summary>
        public DiApiCallResult Create(IActivityTransportObject transportObject)
        {
            var activitiesService = GetService();
            var activity = GetActivityObject(activitiesService);

            try
            {
                SetProperties(activity, transportObject);
            }
            catch (ElderixPathNotFoundException exception)
            {
                // The previous activity link is set on both paths before AddActivity, so the sales
                // opportunity copied from it applies even to the partly filled activity.
                SetPreviousActivity(transportObject, activity, activitiesService);
                exception.ReturnData = activitiesService.AddActivity(activity).ActivityCode;

                throw;
            }

            SetPreviousActivity(transportObject, activity, activitiesService);

            return new DiApiCallResult(activitiesService.AddActivity(activity).ActivityCode);
          
        }

        

        /// <summary>
        /// Loads the stored activity by its code, changes it and saves it back; the result carries
        /// no key. The ownership guard runs before any field is changed, so a rejected calendar
        /// sync leaves the record untouched.
        /// </summary>
        public DiApiCallResult Update(IActivityTransportObject transportObject)
        {
            var activitiesService = GetService();
            var activity = GetActivityObject(activitiesService, transportObject.ActivityCode);
            CalendarSyncNotOwnedAnymoreGuard(transportObject,activity);
            // Any source other than calendar sync goes through the full property copy, including
            // attachments, recurrence and flags.
            if (transportObject.UpdateSource != ActivityUpdateSource.CalendarSync)
            {
                SetProperties(activity, transportObject);
            }
            else
            {
                // Calendar sync touches only these six fields; start and end keep their time of
                // day in StartTime and EndTime, while the date fields get the date part alone.
                activity.StartDate = transportObject.Start.Date;
                activity.StartTime = transportObject.Start;
                activity.EndDuedate = transportObject.End.Date;
                activity.EndTime = transportObject.End;
                activity.Details = transportObject.Remarks;
                activity.Notes = transportObject.Content;
            }
            activitiesService.UpdateActivity(activity);
            return new DiApiCallResult();
        }

        /// <summary>
        /// Applies only to calendar-sync updates that name a user. It throws when the stored
        /// handler no longer matches that user or employee id, and throws
        /// ArgumentOutOfRangeException for any other user type.
        /// </summary>
        private static void CalendarSyncNotOwnedAnymoreGuard(IActivityTransportObject transportObject, Activity activity)
        {
            if (transportObject.UpdateSource == ActivityUpdateSource.CalendarSync && transportObject.SelectedActivityUserTypeAndId != null)
            {
                var id = transportObject.SelectedActivityUserTypeAndId.Id;
                var userType = transportObject.SelectedActivityUserTypeAndId.UserType;
                switch (userType)
                {
                    case UserType.User:
                        if (activity.HandledBy != id)
                            throw new Exception(@"NOT_OWNED_BY_USER_ANYMORE");
                        break;
                    case UserType.Employee:
                        if (activity.HandledByEmployee != id)
                            throw new Exception(@"NOT_OWNED_BY_USER_ANYMORE");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Tries a real delete first. If the service throws for any reason, it logs the exception
        /// at debug level and instead marks the activity closed and saves it. Either way it returns
        /// DiApiCallResult.Empty, so callers cannot tell which of the two happened.
        /// </summary>
        public DiApiCallResult Delete(int key)
        {
            var activitiesService = GetService();
            try
            {
                var parameters = (ActivityParams)activitiesService.GetDataInterface(ActivitiesServiceDataInterfaces.asActivityParams);
                parameters.ActivityCode = key;
                activitiesService.DeleteActivity(parameters);
            }
            catch (Exception e)
            {
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage("Could not delete activity: " + e, LogEntryType.Debug);
                // Reloading by the same key can itself throw if the activity does not exist, and
                // that exception is not caught here.
                var activity = GetActivityObject(activitiesService, key);
                activity.Closed = BoYesNoEnum.tYES;
                activitiesService.UpdateActivity(activity);
            }
           

            return DiApiCallResult.Empty;
        }

        /// <summary>
        /// Fetches the activity list and discards it, returning nothing.
        /// </summary>
        public void Get()
        {
            var activitiesService = GetService();
            activitiesService.GetActivityList();
        }

        /// <summary>
        /// With a code, the activity is read from the database, so its current values are kept
        /// wherever SetProperties skips a field. Without a code, a blank activity data object is
        /// returned for adding.
        /// </summary>
        private Activity GetActivityObject(ActivitiesService businessService, int? activityCode = null)
        {
            var activityParams = (ActivityParams)businessService.GetDataInterface(ActivitiesServiceDataInterfaces.asActivityParams);
            if (activityCode != null)
            {
                activityParams.ActivityCode = activityCode.Value;
                return businessService.GetActivity(activityParams);
            }

            return (Activity)businessService.GetDataInterface(ActivitiesServiceDataInterfaces.asActivity);
        }

        /// <summary>
        /// Builds the activities service anew from the company service on each call; no service
        /// instance is cached in the controller.
        /// </summary>
        private ActivitiesService GetService()
        {
            var companyService = (CompanyService)_company.GetCompanyService();
            return (ActivitiesService)companyService.GetBusinessService(ServiceTypes.ActivitiesService);
        }

        private static void SetPreviousActivity(IActivityTransportObject activityTransportObject, Activity activity, ActivitiesService service)
        {
            var previousActivityNumber = activityTransportObject.PreviousActivityNumber;
            if (previousActivityNumber != 0)
            {
                activity.PreviousActivity = previousActivityNumber;

                var parameters = (ActivityParams)service.GetDataInterface(ActivitiesServiceDataInterfaces.asActivityParams);
                parameters.ActivityCode = previousActivityNumber;

                var previousActivity = service.GetActivity(parameters);
                if (previousActivity != null)
                {
                    if (previousActivity.SalesOpportunityId != 0)
                    {
                        activity.SalesOpportunityId = previousActivity.SalesOpportunityId;
                        activity.SalesOpportunityLine = previousActivity.SalesOpportunityLine;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the transport object onto the activity in a fixed order. The attachment step can
        /// throw partway through, after earlier fields are already set, which Create relies on.
        /// Null or zero inputs such as CardCode, ContactCode, Type and Subject are skipped, so on
        /// update they keep their stored values rather than being cleared.
        /// </summary>
        private void SetProperties(Activity activity, IActivityTransportObject transportObject)
        {
            if (transportObject.CardCode != null)
            {
                activity.CardCode = transportObject.CardCode;
            }

            if (transportObject.ContactCode != 0)
            {
                activity.ContactPersonCode = transportObject.ContactCode;
            }

            // Unlisted activity types leave the activity kind unchanged. For a meeting, a null
            // MeetingAddress sets all five address fields to null.
            var activityType = transportObject.Activity;
            switch (activityType)
            {
                case ActivityTypes.Phone:
                    activity.Activity = BoActivities.cn_Conversation;
                    break;
                case ActivityTypes.Meeting:
                    activity.Activity = BoActivities.cn_Meeting;
                    activity.Street = transportObject.MeetingAddress?.Street;
                    activity.City = transportObject.MeetingAddress?.City;
                    activity.Room = transportObject.MeetingAddress?.Room;
                    activity.Country = transportObject.MeetingAddress?.Country;
                    activity.State = transportObject.MeetingAddress?.State;
                    break;
                case ActivityTypes.Task:
                    activity.Activity = BoActivities.cn_Task;
                    break;
                case ActivityTypes.Note:
                    activity.Activity = BoActivities.cn_Note;
                    break;
                case ActivityTypes.Campaign:
                    activity.Activity = BoActivities.cn_Campaign;
                    break;
                case ActivityTypes.Other:
                    activity.Activity = BoActivities.cn_Other;
                    break;
            }

            // Dates, times, phone and texts are always overwritten, even with null or default
            // values.
            activity.Phone = transportObject.Phone;
            activity.StartDate = transportObject.Start.Date;
            activity.StartTime = transportObject.Start;
            activity.EndDuedate = transportObject.End.Date;
            activity.EndTime = transportObject.End;
            activity.Details = transportObject.Remarks;
            activity.Notes = transportObject.Content;

            if (transportObject.Type != 0)
            {
                activity.ActivityType = transportObject.Type;
            }

            if (transportObject.Subject != 0)
            {
                activity.Subject = transportObject.Subject;
            }

            // A null selection or an id of 0 leaves the handler unchanged; an unknown user type
            // throws ArgumentOutOfRangeException.
            var activityUserTypeAndId = transportObject.SelectedActivityUserTypeAndId;
            if (activityUserTypeAndId != null && activityUserTypeAndId.Id != 0)
            {
                var userType = activityUserTypeAndId.UserType;
                switch (userType)
                {
                    case UserType.User:
                        activity.HandledBy = activityUserTypeAndId.Id;
                        break;
                    case UserType.Employee:
                        activity.HandledByEmployee = activityUserTypeAndId.Id;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            if (transportObject.Reminder)
            {
                activity.Reminder = BoYesNoEnum.tYES;
                // The reminder is stored as whole minutes of the reminder time span, for example
                // one hour thirty gives a period of 90 minutes.
                activity.ReminderPeriod = transportObject.ReminderTime.TimeSpan.TotalMinutes;
                activity.ReminderType = BoDurations.du_Minuts;
            }
            else
            {
                activity.Reminder = BoYesNoEnum.tNO;
            }

            // Only 0, 1 and 2 are mapped; any other priority value leaves the stored priority as
            // it was.
            switch (transportObject.Priority)
            {
                case 0:
                    activity.Priority = BoMsgPriorities.pr_Low;
                    break;
                case 1:
                    activity.Priority = BoMsgPriorities.pr_Normal;
                    break;
                case 2:
                    activity.Priority = BoMsgPriorities.pr_High;
                    break;
            }

            // The parent type is compared as text with the integer value of
            // ObjectType.SalesOpportunity, and a line of -1 means no line, so the opportunity is
            // linked only when a real line is given.
            if (transportObject.LinkedParentType == Convert.ToInt32(ObjectType.SalesOpportunity).ToString() && transportObject.LinkedParentLine != -1)
            {
                activity.SalesOpportunityId = transportObject.LinkedParentNumber;
                activity.SalesOpportunityLine = transportObject.LinkedParentLine;
            }

            // Format "D" writes the enum as its decimal integer value, which is the form DocTypeEx
            // is given here.
            activity.DocTypeEx = transportObject.LinkedDocType.ToString("D");
            activity.DocEntry = transportObject.LinkedDocEntry;

            var udfs = transportObject.Udfs;
            // User fields are passed on only when at least one is supplied; an empty or null
            // collection leaves them untouched.
            if (udfs != null && udfs.Count > 0)
            {
                _udfController.UpdateUdfs(activity.UserFields, udfs);
            }

            // Only the first attachment's path is checked for content; when it is blank, the whole
            // attachment step is skipped even if later items have paths.
            if (transportObject.Attachments?.Count > 0 && !string.IsNullOrWhiteSpace(transportObject.Attachments.First().AttachmentPath))
            {
                var attachments2 = (Attachments2)_company.GetBusinessObject(BoObjectTypes.oAttachments2);

                var currentlyListedAttachments = new List<string>();

                // For an activity that already has an attachment record, that record is loaded and
                // its file names are collected, so files already listed are not added twice.
                if (activity.AttachmentEntry != 0)
                {
                    attachments2.GetByKey(activity.AttachmentEntry);

                    for (int i = 0; i < attachments2.Lines.Count; i++)
                    {
                        attachments2.Lines.SetCurrentLine(i);
                        currentlyListedAttachments.Add(attachments2.Lines.FileName);
                    }
                }

                // Only items flagged New are considered, and a file is skipped when its Filename
                // already appears in the record, compared with exact case.
                foreach (var file in transportObject.Attachments.Where(x => x.New))
                {
                    if (!currentlyListedAttachments.Contains(file.Filename))
                    {
                        // Drops the final character of the company attachment path, so a folder
                        // given as "D:\Att\" becomes "D:\Att". The check below throws
                        // ElderixPathNotFoundException when that folder does not exist, and Create
                        // catches it.
                        var outlookAttachmentPath = _company.AttachMentPath.Remove(_company.AttachMentPath.Length - 1);

                        if (!Directory.Exists(outlookAttachmentPath))
                        {
                            throw new ElderixPathNotFoundException(outlookAttachmentPath);
                        }

                        // Both the full file name and the plain file name must resolve inside the
                        // attachment folder; a name such as "..\x.txt" resolves outside it and is
                        // rejected with ArgumentException.
                        var attachmentPath = Path.Combine(outlookAttachmentPath, file.FullFilename);

                        if (!IsInsideFolder(outlookAttachmentPath, attachmentPath) ||
                            !IsInsideFolder(outlookAttachmentPath, Path.Combine(outlookAttachmentPath, file.Filename)))
                        {
                            throw new ArgumentException("Attachment file name is not valid: " + file.FullFilename);
                        }

                        // A missing file is created empty and its handle released at once, so the
                        // attachment line points at an existing file. Any failure to create it is
                        // rethrown as ElderixPathNotFoundException with the original exception
                        // inside.
                        if (!File.Exists(attachmentPath))
                        {
                            try
                            {
                                File.Create(attachmentPath).Dispose();
                            }
                            catch (Exception exception)
                            {
                                throw new ElderixPathNotFoundException(attachmentPath, exception);
                            }
                        }

                        // A fresh attachment record already holds one empty line, which is filled
                        // first; a further file gets a line of its own.
                        if (!string.IsNullOrEmpty(attachments2.Lines.FileName))
                        {
                            attachments2.Lines.Add();
                        }
                        attachments2.Lines.FileName = file.Filename;
                        // Lines point at the trimmed attachment folder as their source and are
                        // marked to override, so a same-named file already stored there is
                        // replaced.
                        attachments2.Lines.SourcePath = outlookAttachmentPath;
                        attachments2.Lines.FileExtension = file.FileExtension;
                        attachments2.Lines.Override = BoYesNoEnum.tYES;
                    }
                }

                // An existing record is updated, and a new one is added. A non-zero return code is
                // turned into an exception carrying the company's last error description.
                var retCode = activity.AttachmentEntry != 0
                    ? attachments2.Update()
                    : attachments2.Add();

                if (retCode != 0)
                {
                    throw new Exception(_company.GetLastErrorDescription());
                }


                // Only Add makes a new key: the AttachmentEntry of a new record is set from the
                // company's last new object key, parsed as an int, and an updated record keeps its own.
                if (activity.AttachmentEntry == 0)
                {
                    activity.AttachmentEntry = int.Parse(_company.GetNewObjectKey());
                }
            }

            var recurrencePattern = transportObject.RecurrencePattern;
            // A missing pattern or RecurrenceType.None leaves every recurrence field unchanged; an
            // unknown recurrence type throws ArgumentOutOfRangeException.
            if (recurrencePattern != null && recurrencePattern.RecurrenceType != RecurrenceType.None)
            {
                switch (recurrencePattern.RecurrenceType)
                {
                    case RecurrenceType.Daily:
                        activity.RecurrencePattern = RecurrencePatternEnum.rpDaily;
                        // A daily interval of 0 sets no interval at all; it switches to the
                        // by-weekday repeat option with rdowDay instead.
                        if (recurrencePattern.Interval == 0)
                        {
                            activity.RepeatOption = RepeatOptionEnum.roByWeekDay;
                            activity.RecurrenceDayOfWeek = RecurrenceDayOfWeekEnum.rdowDay;
                        }
                        else
                        {
                            activity.Interval = recurrencePattern.Interval;
                        }
                        break;
                    case RecurrenceType.Weekly:
                        activity.RecurrencePattern = RecurrencePatternEnum.rpWeekly;
                        activity.Interval = recurrencePattern.Interval;
                        activity.Monday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Monday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        activity.Tuesday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Tuesday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        activity.Wednesday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Wednesday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        activity.Thursday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Thursday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        activity.Friday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Friday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        activity.Saturday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Saturday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        activity.Sunday = recurrencePattern.DayOfWeekMask.HasFlag(DaysOfWeek.Sunday) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                        break;
                    case RecurrenceType.Monthly:
                        activity.RecurrencePattern = RecurrencePatternEnum.rpMonthly;
                        // Monthly uses a fixed day of the month, while MonthlyNth below uses an
                        // ordinal day of the week, such as instance 2 with Tuesday for the second
                        // Tuesday.
                        activity.RecurrenceDayInMonth = recurrencePattern.DayOfMonth;
                        break;
                    case RecurrenceType.MonthlyNth:
                        activity.RecurrencePattern = RecurrencePatternEnum.rpMonthly;
                        activity.RecurrenceSequenceSpecifier = ActivityRecurrenceSequenceSpecifier(recurrencePattern.Instance);
                        activity.RecurrenceDayOfWeek = GetDayOfWeek(recurrencePattern.DayOfWeekMask);
                        break;
                    case RecurrenceType.Yearly:
                        activity.RecurrencePattern = RecurrencePatternEnum.rpAnnually;
                        activity.RecurrenceDayInMonth = recurrencePattern.DayOfMonth;
                        activity.RecurrenceMonth = recurrencePattern.MonthOfYear;
                        break;
                    case RecurrenceType.YearlyNth:
                        activity.RecurrencePattern = RecurrencePatternEnum.rpAnnually;
                        activity.RecurrenceSequenceSpecifier = ActivityRecurrenceSequenceSpecifier(recurrencePattern.Instance);
                        activity.RecurrenceDayOfWeek = GetDayOfWeek(recurrencePattern.DayOfWeekMask);
                        activity.RecurrenceMonth = recurrencePattern.MonthOfYear;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The end rule is chosen in order: no end date wins, then a positive occurrence
                // count, then the pattern end date. For example, NoEndDate false with Occurrences
                // 5 ends after five occurrences, and Occurrences 0 falls through to the end date.
                if (recurrencePattern.NoEndDate)
                {
                    activity.endType = EndTypeEnum.etNoEndDate;
                }
                else if (recurrencePattern.Occurrences > 0)
                {
                    activity.endType = EndTypeEnum.etByCounter;
                    activity.MaxOccurrence = recurrencePattern.Occurrences;
                }
                else
                {
                    activity.endType = EndTypeEnum.etByDate;
                    activity.SeriesEndDate = recurrencePattern.PatternEndDate;
                }
            }

            // The closed, personal and inactive flags are always written from the transport
            // object, so an update can also reopen or reactivate an activity.
            if (transportObject.Closed)
            {
                activity.Closed = BoYesNoEnum.tYES;
            }
            else
            {
                activity.Closed = BoYesNoEnum.tNO;
            }

            if (transportObject.Personal)
            {
                activity.Personalflag = BoYesNoEnum.tYES;
            }
            else
            {
                activity.Personalflag = BoYesNoEnum.tNO;
            }

            if (transportObject.Inactive)
            {
                activity.Inactiveflag = BoYesNoEnum.tYES;
            }
            else
            {
                activity.Inactiveflag = BoYesNoEnum.tNO;
            }
        }

        /// <summary>
        /// Accepts exactly one day flag, or one of the whole masks: 62 for any weekday, 65 for any
        /// weekend day and 127 for any day. Other combined masks throw ArgumentOutOfRangeException.
        /// </summary>
        private static RecurrenceDayOfWeekEnum GetDayOfWeek(DaysOfWeek daysOfWeek)
        {
            switch (daysOfWeek)
            {
                case DaysOfWeek.Sunday:
                    return RecurrenceDayOfWeekEnum.rdowSun;
                case DaysOfWeek.Monday:
                    return RecurrenceDayOfWeekEnum.rdowMon;
                case DaysOfWeek.Tuesday:
                    return RecurrenceDayOfWeekEnum.rdowTue;
                case DaysOfWeek.Wednesday:
                    return RecurrenceDayOfWeekEnum.rdowWed;
                case DaysOfWeek.Thursday:
                    return RecurrenceDayOfWeekEnum.rdowThu;
                case DaysOfWeek.Friday:
                    return RecurrenceDayOfWeekEnum.rdowFri;
                case DaysOfWeek.Saturday:
                    return RecurrenceDayOfWeekEnum.rdowSat;
                case (DaysOfWeek)62:
                    return RecurrenceDayOfWeekEnum.rdowWeekDay;
                case (DaysOfWeek)65:
                    return RecurrenceDayOfWeekEnum.rdowWeekendDay;
                case (DaysOfWeek)127:
                    return RecurrenceDayOfWeekEnum.rdowDay;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Instances 1 to 4 map to first through fourth; any other value, including 0, 5 or a
        /// negative number, is treated as the last occurrence.
        /// </summary>
        private static RecurrenceSequenceSpecifierEnum ActivityRecurrenceSequenceSpecifier(int instance)
        {
            switch (instance)
            {
                case 1:
                    return RecurrenceSequenceSpecifierEnum.rsFirst;
                case 2:
                    return RecurrenceSequenceSpecifierEnum.rsSecond;
                case 3:
                    return RecurrenceSequenceSpecifierEnum.rsThird;
                case 4:
                    return RecurrenceSequenceSpecifierEnum.rsFourth;
                default:
                    return RecurrenceSequenceSpecifierEnum.rsLast;
            }
        }

        /// <summary>
        /// Both paths are resolved to full paths first, so ".." segments are collapsed before
        /// comparing. The folder gets exactly one trailing separator, so "D:\Att" does not match
        /// "D:\Attic\a.txt". The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        /// <summary>
        /// Loads the activity by code and sets both the start date and the start time from the same
        /// DateTime value, then saves it. The end date and time are not changed, and the result
        /// carries no key.
        /// </summary>
        public void UpdateActivityDateAndTime(UpdateDateAndTimeActivityRequest request)
        {
            var activitiesService = GetService();
            var activity = GetActivityObject(activitiesService, request.ActivityCode);

            activity.StartDate = request.NewDateAndTime;
            activity.StartTime = request.NewDateAndTime;

            activitiesService.UpdateActivity(activity);
        }

    }
}
