/*
 * Configures one signup form keyed by a 16-character non-Unicode code. It holds the form's name,
 * optional email templates for new and updating subscribers, and switches for showing mailing
 * lists and phone. It also holds the confirmation, request and button texts for each subscriber
 * step.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class SignupFormModel
{
	[Key]
	[StringLength(16)]
	[Unicode(false)]
	public string SignupFormK { get; set; } = null!;

	[Required]
	[StringLength(100)]
	public string Name { get; set; } = null!;
	public int? NewSubscriberEmailTemplateK { get; set; }
	[StringLength(50)]
	public int? UpdateSubscriberEmailTemplateK { get; set; }
	[StringLength(50)]
	public string? PremiumUrl { get; set; }
	/// <summary>
	/// Both display switches default to false.
	/// </summary>
	public bool ShowMailingLists { get; set; }
	public bool ShowPhone { get; set; }
	[Unicode(false)]
	public string? NewSubscriberSubmitConfirmation { get; set; }
	[Unicode(false)]
	public string? NewSubscriberSignupConfirmation { get; set; }
	[StringLength(50)]
	[Unicode(false)]
	public string? NewSubscriberButtonText { get; set; }
	[Unicode(false)]
	public string? OldSubscriberSubmitConfirmation { get; set; }
	[Unicode(false)]
	public string? UpdateSubscriberRequest { get; set; }
	[Unicode(false)]
	public string? UpdateSubscriberSubmitConfirmation { get; set; }
	[Unicode(false)]
	public string? UpdateSubscriberUpdateConfirmation { get; set; }
	[StringLength(50)]
	[Unicode(false)]
	public string? UpdateSubscriberButtonText { get; set; }

	/// <summary>
	/// Navigations for the two nullable template keys. They are virtual, so Entity Framework can
	/// supply lazy-loading proxies when that feature is enabled.
	/// </summary>
	public virtual EmailTemplateModel? NewSubscriberEmailTemplate { get; set; }
	public virtual EmailTemplateModel? UpdateSubscriberEmailTemplate { get; set; }
}
