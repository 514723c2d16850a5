namespace Common.Interfaces.Model
{
    /// <summary>
    /// Wraps a TimeSpan2 and exposes it as ticks, minutes and a display string.
    /// </summary>
    public interface ITimeSpanObject
    {
        TimeSpan2 TimeSpan { get; set; }
        /// <summary>
        /// Output text is matched by alias elsewhere, so its format cannot change alone.
        /// </summary>
        string Output { get; }  //// If output changes, add valid Alias in TimeTransformer. Also see Crm020PortableLib.Helpers.TimeTransformer.
        long Ticks { get; set; }
        double TotalMinutes { get; }
    }
}
