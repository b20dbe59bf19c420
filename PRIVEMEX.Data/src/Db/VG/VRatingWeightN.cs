/*
 * A lookup table of rating weights that is shared by two entities: endorsers and rating
 * organizations both point at a row here.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("VRatingWeightN")]
    public class VRatingWeightN
    {
        /// <summary>
        /// Both collections start empty so they can be used before Entity Framework populates them.
        /// </summary>
        public VRatingWeightN()
        {
            EndorserTs = new HashSet<EndorserT>();
            VRatingOrgTs = new HashSet<VRatingOrgT>();
        }

        [Key]
        public int WeightK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// Seq is a byte, so it holds only values 0 through 255.
        /// </summary>
        public byte Seq { get; set; }

        /// <summary>
        /// Each inverse property must name the matching navigation on the dependent type, or Entity
        /// Framework cannot pair the two ends.
        /// </summary>
        [InverseProperty(nameof(EndorserT.WeightKNavigation))]
        public virtual ICollection<EndorserT> EndorserTs { get; set; }
        [InverseProperty(nameof(VRatingOrgT.WeightKNavigation))]
        public virtual ICollection<VRatingOrgT> VRatingOrgTs { get; set; }
    }
}
