/*
 * A lookup table of rating types, each with a code-style Enum and display Text, referenced by
 * rating organization rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("VRatingTypeN")]
    public class VRatingTypeN
    {
        /// <summary>
        /// The collection starts empty so code can add to or enumerate it before Entity Framework
        /// loads any related rows.
        /// </summary>
        public VRatingTypeN()
        {
            VRatingOrgTs = new HashSet<VRatingOrgT>();
        }

        /// <summary>
        /// A byte key limits this table to 256 distinct rating types (0 to 255).
        /// </summary>
        [Key]
        public byte VRatingTypeK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }

        /// <summary>
        /// This pairs with VRatingOrgT.VRatingTypeKNavigation; changing either side's name without
        /// the other breaks the relationship mapping.
        /// </summary>
        [InverseProperty(nameof(VRatingOrgT.VRatingTypeKNavigation))]
        public virtual ICollection<VRatingOrgT> VRatingOrgTs { get; set; }
    }
}
