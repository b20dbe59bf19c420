/*
 * EF Core entity for the MostRecentlyViewedT table: each row ties a SignedInK PersT row to a
 * WorkingOnK PersT row and records the LookupTime, under its own integer surrogate key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("MostRecentlyViewedT")]
    [Index(nameof(SignedInK), Name = "IX_MostRecentlyViewedT_SignedInK")]
    public class MostRecentlyViewedT
    {
        [Key]
        public int MostRecentlyViewedK { get; set; }
        public int SignedInK { get; set; }
        public int WorkingOnK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime LookupTime { get; set; }

        /// <summary>
        /// Two navigations point at PersT, so the InverseProperty names are what pair each foreign
        /// key with its own PersT collection.
        /// </summary>
        [ForeignKey(nameof(SignedInK))]
        [InverseProperty("MostRecentlyViewedTSignedInKNavigations")]
        public virtual PersT SignedInKNavigation { get; set; }
        [ForeignKey(nameof(WorkingOnK))]
        [InverseProperty("MostRecentlyViewedTWorkingOnKNavigations")]
        public virtual PersT WorkingOnKNavigation { get; set; }
    }
}
