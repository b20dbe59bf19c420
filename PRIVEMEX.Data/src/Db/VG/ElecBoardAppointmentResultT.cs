using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// A partner's endorser appointing a candidate; IneligibleFlag marks appointments that do not
    /// count.
    /// </summary>
    [Table("ElecBoardAppointmentResultT")]
    public class ElecBoardAppointmentResultT
    {
        [Key]
        public int ElecBoardAppointmentResultK { get; set; }
        [StringLength(50)]
        public string PartnerK { get; set; }
        public int? EndorserK { get; set; }
        public int? AppointedCanK { get; set; }
        public bool? IneligibleFlag { get; set; }
    }
}
