/*
 * Pairs a DayOfWeek with an integer Offset.
 */
using System;

namespace Common.Interfaces.Model
{
    public interface IWeekday
    {
        int Offset { get; set; }
        DayOfWeek DayOfWeek { get; set; }
    }

}
