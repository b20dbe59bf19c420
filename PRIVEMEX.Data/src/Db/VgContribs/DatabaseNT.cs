namespace PRIVEMEX.Data.Db.VgContribs;
/// <summary>
/// One row per state data source, with its freshness dates.
/// </summary>
public class DatabaseNT
{
    public string StateK { get; set; }

    /// <summary>
    /// state name
    /// </summary>
    public string Text { get; set; }

    public string Notes { get; set; }

    /// <summary>
    /// The date/time through which the state's data is accurate (inclusive).
    /// </summary>
    public DateTime? CurrentAsOf { get; set; }

    /// <summary>
    /// When the state is scheduled to deliver its next update.
    /// </summary>
    public DateTime? NextUpdate { get; set; }

    /// <summary>
    /// Specific information about the schedule where the order or time may vary.
    /// </summary>
    public string ScheduleNotes { get; set; }

    /// <summary>
    /// Contribution summaries are linked to a state through StateK.
    /// </summary>
    public virtual ICollection<ExContribSummaryT> ExContribSummaryTs { get; set; } = new HashSet<ExContribSummaryT>();
}
