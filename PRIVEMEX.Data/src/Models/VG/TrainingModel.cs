/*
 * Scheduled training meeting with a host, name, time, meeting link, seat limit, a
 * panelist-training flag defaulting to true, and two reminder-sent flags.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Libs.Attributes;
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Models.VG;

public class TrainingModel
{
	public int TrainingK { get; set; }
	/// <summary>
	/// A Range starting at 1 makes the unset value 0 fail validation.
	/// </summary>
	[Required(ErrorMessage = "It is required to select a host.")]
	[Range(1, int.MaxValue, ErrorMessage = "It is required to select a host.")]
	public int HostPersK { get; set; }
	[Required(ErrorMessage = "The Type of the meeting is required.")]
	[StringLength(1000, MinimumLength = 3, ErrorMessage = "The name must be between 3 and 1,000 characters.")]
	public string Text { get; set; } = null!;
	[Required]
	[DateRange(ErrorMessage = "The meeting can't be scheduled before now and not more than a year out.")]
	public DateTime Time { get; set; }
	public string? MeetingUrl { get; set; }
	[Range(1, 100, ErrorMessage = "Please set the maximum number of seats.")]
	public int MaxNum { get; set; }
	public bool IsPanTraining { get; set; } = true;
	public bool SentRemind1 { get; set; }
	public bool SentRemind2 { get; set; }
	/// <summary>
	/// Formats Time as a short weekday, month/day and 12-hour clock, labels it Central, and adds
	/// the DaylightOrStandard word. Time is shown as stored, without zone conversion.
	/// </summary>
	public string SessionString => $"'{Text}' on {Time:ddd M/d} at {Time:h:mm tt} Central {Time.DaylightOrStandard()} Time";
}
