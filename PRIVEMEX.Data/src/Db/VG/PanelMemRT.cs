/*
 * EF Core entity linking a PanelT to a PersT with an IsOnPanel flag, keyed by its own PanelMemK.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PanelMemRT")]
    [Index(nameof(PanelK), nameof(PersK), Name = "IX_PanelMemRT")]
    public class PanelMemRT
    {
        public int PanelK { get; set; }
        public int PersK { get; set; }
        public bool IsOnPanel { get; set; }
        [Key]
        public int PanelMemK { get; set; }

        [ForeignKey(nameof(PanelK))]
        [InverseProperty(nameof(PanelT.PanelMemRTs))]
        public virtual PanelT PanelKNavigation { get; set; }
        [ForeignKey(nameof(PersK))]
        [InverseProperty(nameof(PersT.PanelMemRTs))]
        public virtual PersT PersKNavigation { get; set; }
    }
}
