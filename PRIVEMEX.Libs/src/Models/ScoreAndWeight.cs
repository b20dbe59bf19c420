/*
 * Pairs a panelist's PersT record with an optional Score and an integer WeightK.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Libs.Models;

public class ScoreAndWeight
{
    public PersT PanelistPersT { get; set; }
    public Int32? Score { get; set; }
    public int WeightK { get; set; }


}
