/*
 * A PartyFN row is keyed by the string PartyK, up to 20 characters. CanF refers to it through
 * PartyKNavigation, and RaceF through PrimaryPartyKNavigation.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("PartyFN")]
    public partial class PartyFN
    {
        public PartyFN()
        {
            CanFs = new HashSet<CanF>();
            RaceFs = new HashSet<RaceF>();
        }

        [Key]
        [StringLength(20)]
        [Unicode(false)]
        public string PartyK { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// Required makes the column non-nullable even though the property is bool?, so IsActive
        /// must be true or false when the row is saved.
        /// </summary>
        [Required]
        public bool? IsActive { get; set; }

        [InverseProperty(nameof(CanF.PartyKNavigation))]
        public virtual ICollection<CanF> CanFs { get; set; }
        [InverseProperty(nameof(RaceF.PrimaryPartyKNavigation))]
        public virtual ICollection<RaceF> RaceFs { get; set; }
    }
}
