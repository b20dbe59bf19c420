/*
 * Groups races under one office level, identified by a byte key and its display text.
 */
namespace PRIVEMEX.Data.Records.VGFinal;

public record VgFinalOfficeLevelRecord
{
    #region Properties

    public byte OfficeLevelK { get; set; }

    public string Text { get; set; }

    public List<VgFinalRaceRecord> Races { get; set; }

    #endregion
}
