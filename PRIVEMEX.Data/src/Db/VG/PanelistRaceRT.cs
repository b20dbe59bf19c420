using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// A panelist assigned to a race.
    /// </summary>
    [Table("PanelistRaceRT")]
    [PrimaryKey(nameof(PanelistK), nameof(RaceK))]
    public class PanelistRaceRT
    {
        public int PanelistK { get; set; }
        public int RaceK { get; set; }
    }
}
