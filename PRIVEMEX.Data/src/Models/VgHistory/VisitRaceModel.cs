/*
 * Records which race in which election a visit looked at, with a persistent voter flag.
 */
namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VisitRaceModel
    {
        public int VisitRaceK { get; set; }

        public int VisitK { get; set; }

        public int ElecK { get; set; }

        public int RaceK { get; set; }

        public bool IsPersistentVoter { get; set; }

        public VisitModel Visit { get; set; }
    }
}
