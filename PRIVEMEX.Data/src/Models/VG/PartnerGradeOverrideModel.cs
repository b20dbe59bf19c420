/*
 * Records a grade override for one candidate in one election by one partner: keys ElecK and CanK,
 * a PartnerK string of up to 10 characters, and a GradeK byte, plus virtual navigations to each.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class PartnerGradeOverrideModel
{
    [Key]
    public int PartnerGrOverK { get; set; }

    public int ElecK { get; set; }

    public int CanK { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string PartnerK { get; set; }

    public byte GradeK { get; set; }

    public virtual PersonModel Candidate { get; set; }

    public virtual ElectionModel Election { get; set; }

    public virtual CandidateGradeModel CandidateGrade { get; set; }

    public virtual PartnerModel Partner { get; set; }
}
