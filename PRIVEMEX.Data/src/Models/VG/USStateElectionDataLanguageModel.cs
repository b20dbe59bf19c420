/*
 * Per-culture language row for state election data, exposing its coverage blurb through a linked
 * translation record.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class USStateElectionDataLanguageModel : ILanguageModel
{
	/// <summary>
	/// Defaults tie the row to the StateElectionData table entry and to field key 1.
	/// </summary>
	public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.StateElectionData;
	public int StateCoverageBlurbK { get; set; } = 1;
	[Key]
	public int StateElectionDataTranslationK { get; set; }
	public int StateElectionDataK { get; set; }
	[Required]
	[StringLength(5)]
	[Unicode(false)]
	public string CultureInfoK { get; set; } = null!;
	public virtual TranslationDataModel? TranslationStateCoverageBlurbData { get; set; }

	/// <summary>
	/// Maps the interface's generic object key onto StateElectionDataK.
	/// </summary>
	int ILanguageModel.ObjectIntK { get => StateElectionDataK; set => StateElectionDataK = value; }

	/// <summary>
	/// Returns an empty string when the translation record or its value is missing.
	/// </summary>
	public string StateCoverageBlurbText => TranslationStateCoverageBlurbData?.Value ?? "";
}
