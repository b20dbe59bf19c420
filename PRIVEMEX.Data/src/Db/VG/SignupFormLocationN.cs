/*
 * Maps a SignupFormLocationN row that names a location and points to up to two SignupFormT forms,
 * one through EnSignupFormK and one through EsSignupFormK.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("SignupFormLocationN")]
    public partial class SignupFormLocationN
    {
        [Key]
        public int SignupFormLocationK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Name { get; set; }
        [StringLength(2000)]
        [Unicode(false)]
        public string Description { get; set; }
        /// <summary>
        /// Not Required, so either key may be null, and its navigation then stays null. Both keys
        /// match the 16-character SignupFormT key.
        /// </summary>
        [StringLength(16)]
        [Unicode(false)]
        public string EnSignupFormK { get; set; }
        [StringLength(16)]
        [Unicode(false)]
        public string EsSignupFormK { get; set; }

        /// <summary>
        /// Two relationships reach SignupFormT, so each InverseProperty names its own collection
        /// there.
        /// </summary>
        [ForeignKey(nameof(EnSignupFormK))]
        [InverseProperty(nameof(SignupFormT.SignupFormLocationNEnSignupFormKNavigations))]
        public virtual SignupFormT EnSignupFormKNavigation { get; set; }
        [ForeignKey(nameof(EsSignupFormK))]
        [InverseProperty(nameof(SignupFormT.SignupFormLocationNEsSignupFormKNavigations))]
        public virtual SignupFormT EsSignupFormKNavigation { get; set; }
    }
}
