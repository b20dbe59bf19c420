/*
 * Lookup entity keyed by PersActiveTypeK. The EF Core and data annotation attributes make Text and
 * Enum required, at most 50 characters and non-Unicode, and make Description non-Unicode with no
 * length attribute.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG
{
    public class PersActiveTypeModel
    {
        [Key]
        public int PersActiveTypeK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Unicode(false)]
        public string Description { get; set; }
    }
}
