/*
 * Maps OfficeTypeImpactN, one row per office type and web page pair with an impact flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("OfficeTypeImpactN")]
    public partial class OfficeTypeImpactN
    {
        [Key]
        public int OfficeTypeImpactK { get; set; }
        public int OfficeTypeK { get; set; }
        public int WebPageK { get; set; }
        /// <summary>
        /// Required makes the column non-null even though the CLR type is bool?, so null cannot be
        /// stored.
        /// </summary>
        [Required]
        public bool? DoesImpact { get; set; }
    }
}
