/*
 * Single settings row keyed by a byte. It holds contact email addresses checked by data
 * annotations, password reset and warning numbers, election display and result day counts, alert
 * and disclaimer text, and a multiplier.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG;

public class SingletonModel
{
	[Key]
	public byte TheK { get; set; }
	/// <summary>
	/// EmailAddressAttribute lets null pass, so each address is optional, but an empty string fails
	/// the format check.
	/// </summary>
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailFromAddr { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailDatamaster { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailWebmaster { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailSupportVoter { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailSupportVoterAlt { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailSupportPanelist { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailSecurityNotice { get; set; }
	[EmailAddress(ErrorMessage = "Must be a valid email address.")]
	public string? EmailVolunteerCoordinator { get; set; }
	/// <summary>
	/// Validation rejects an address longer than 200 characters.
	/// </summary>
	[StringLength(200, ErrorMessage = "Address too long. The maximum number of characters is 200.")]
	public string? SpeakerOfHouseAddress { get; set; }
	public int PasswordResetGoodForHours { get; set; }
	public int PasswordEmailWarningsAfter { get; set; }
	public DateTime ElecSuppressDate { get; set; }
	public DateTime PflLastSend { get; set; }
	public string? AllUserAlert { get; set; }
	public string? DisclaimerChar { get; set; }
	public int DefaultElectionDisplayDurationDays { get; set; }
	public int DaysToShowResults { get; set; }
	/// <summary>
	/// Stored as numeric(8, 2), which allows up to six digits before the point and exactly two
	/// after it.
	/// </summary>
	[Column(TypeName = "numeric(8, 2)")]
	public decimal VoterMultiplier { get; set; }
}
