/*
 * A plain, unmapped record of one donor's maximum amount within an election cycle and source.
 */
namespace PRIVEMEX.Data.Db.VG;

public class MajorDonor
{
    public string ElectionCycle { get; set; }
    public string Source { get; set; }
    public decimal MaxAmount { get; set; }
    public string Donor { get; set; }
}
