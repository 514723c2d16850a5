/*
 * Carries one tracked e-mail to a single database: addresses, dates, subject, body, partner and
 * contact, and an activity to record.
 */
using System;

namespace Common.Interfaces.Model
{
    public interface ITrackingRequest : ISingleDatabaseRequest, IRequest
    {
        string UserEmail { get; set; }
        string EmailGuid { get; set; }
        DateTime TrackedDate { get; set; }
        DateTime Recieved { get; set; }
        string BpCode { get; set; }
        int ContactCode { get; set; }
        string ContactEmail { get; set; }
        string Subject { get; set; }
        string EmailBody { get; set; }
        IActivityTransportObject ActivityTransportObject { get; set; }
        /// <summary>
        /// Type and key together identify the linked object. The key is a string whatever the type.
        /// </summary>
        ObjectType LinkedObjectType { get; set; }  //// REQ-884  BO+ related
        string LinkedObjectPrimaryKey { get; set; }  //// REQ-884  BO+ related
    }
}
