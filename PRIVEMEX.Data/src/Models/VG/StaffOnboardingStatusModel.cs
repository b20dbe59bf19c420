/*
 * Lookup row for a staff onboarding status. Its text and enum name are required, non-Unicode and
 * at most 50 characters, and its description is optional.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class StaffOnboardingStatusModel
{
	[Key]
	public int StaffOnboardingStatusK { get; set; }
	[Required]
	[StringLength(50)]
	[Unicode(false)]
	public string Text { get; set; } = null!;
	[Required]
	[StringLength(50)]
	[Unicode(false)]
	public string Enum { get; set; } = null!;
	[Unicode(false)]
	public string? Description { get; set; }
}
