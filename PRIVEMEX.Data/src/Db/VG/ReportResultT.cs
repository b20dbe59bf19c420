/*
 * Maps a ReportResultT row storing one report run for a PersT row: its parameters, data and table
 * name, each as unbounded non-Unicode text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("ReportResultT")]
    [Index(nameof(PersK), nameof(RunDateTime), Name = "IX_ReportResultT")]
    public partial class ReportResultT
    {
        [Key]
        public int ReportResultK { get; set; }
        public int PersK { get; set; }
        /// <summary>
        /// Nullable. Together with PersK it forms the IX_ReportResultT index, which supports
        /// finding one PersK's results in run-time order.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? RunDateTime { get; set; }
        [Unicode(false)]
        public string ReportParameters { get; set; }
        [Unicode(false)]
        public string ReportData { get; set; }
        [Unicode(false)]
        public string ReportTableName { get; set; }
        /// <summary>
        /// A string of at most 10 characters with no relationship declared here.
        /// </summary>
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }

        [ForeignKey(nameof(PersK))]
        [InverseProperty("ReportResultTs")]
        public virtual PersT PersKNavigation { get; set; }
    }
}
