/*
 * Maps the CrmSyncStatusN lookup table: each row pairs an int key with a required short code, an
 * optional label and a description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("CrmSyncStatusN")]
    public partial class CrmSyncStatusN
    {
        [Key]
        public int CrmSyncStatusK { get; set; }
        /// <summary>
        /// Required makes the column non-null, so a row cannot be saved without a code of at most
        /// 16 non-Unicode characters.
        /// </summary>
        [Required]
        [StringLength(16)]
        [Unicode(false)]
        public string Enum { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// No length is declared, so the description has no size limit in the model.
        /// </summary>
        [Unicode(false)]
        public string Description { get; set; }
    }
}
