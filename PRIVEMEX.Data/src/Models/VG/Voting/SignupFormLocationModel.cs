/*
 * Place where signup forms appear, with optional English and Spanish form keys of up to 16
 * characters and navigations to those forms.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class SignupFormLocationModel
{
	[Key]
	public int SignupFormLocationK { get; set; }
	[Required]
	[StringLength(50)]
	public string Name { get; set; } = null!;
	[StringLength(2000)]
	public string? Description { get; set; }
	[StringLength(16)]
	[Unicode(false)]
	public string? EnSignupFormK { get; set; }
	[StringLength(16)]
	[Unicode(false)]
	public string? EsSignupFormK { get; set; }

	public SignupFormModel? SignupFormEn { get; set; }
	/// <summary>
	/// Reading either name needs its form navigation loaded, since a null form throws
	/// NullReferenceException.
	/// </summary>
	public string? SignupFormNameEn => SignupFormEn!.Name;
	public SignupFormModel? SignupFormEs { get; set; }
	public string? SignupFormNameEs => SignupFormEs!.Name;
}
