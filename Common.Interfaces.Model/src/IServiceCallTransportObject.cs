/*
 * Carries a service call between layers: partner and contact, numbering, status, assignee or
 * queue, priority, classification ids, start date, UDFs, linked activities and solutions.
 */
using System;
using System.Collections.Generic;

namespace Common.Interfaces.Model
{
    public interface IServiceCallTransportObject
    {
        string Database { get; set; }
        string CardCode { get; set; } //// REQ-796
        string CardName { get; set; } //// REQ-796
        int ContactCode { get; set; }
        /// <summary>
        /// UdfUpdateRequests carries field changes to apply, while UdfValues holds the values as
        /// read. The two lists are separate and are not kept in step here.
        /// </summary>
        List<IUdfUpdateRequest> UdfUpdateRequests { get; set; } //// REQ-320
        List<IUdfValue> UdfValues { get; set; }  //// REQ-336
        INumberingSeries NumberingSeries { get; set; }
        int ServiceCallCallId { get; set; }
        int StatusId { get; set; }
        int DocNum { get; set; }
        int AssigneeUserId { get; set; }
        string Queue { get; set; }
        int TechnicianEmployeeId { get; set; }
        string Subject { get; set; }
        string Remarks { get; set; }
        PriorityType Priority { get; set; }
        int OriginId { get; set; }
        int ProblemTypeId { get; set; }
        int ProblemSubTypeId { get; set; }
        int CallTypeId { get; set; }
        DateTime StartDate { get; set; }
        /// <summary>
        /// Activities is the full list. AddedActivities and RemovedActivities are separate lists,
        /// so a change set can travel alongside it.
        /// </summary>
        List<IB1Activity> Activities { get; set; } //// REQ-894
        List<IB1Activity> AddedActivities { get; set; } //// REQ-894
        List<IB1Activity> RemovedActivities { get; set; } //// REQ-894
        List<IServiceCallSolution> ServiceCallSolutions { get; set; } //// REQ-954
        bool IsQueue { get; set; } //// REQ-830
    }
}
