/*
 * Entity for one authorization area: an int key, required non-Unicode text up to 1000 characters,
 * a required non-Unicode Enum name up to 50, and an optional description.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;


namespace PRIVEMEX.Data.Models.VG;

    public class AuthorizationAreaModel
    {

        [Key]
        public int AuthorizationAreaK { get; set; }

        [Required]
        [StringLength(1000)]
        [Unicode(unicode: false)]
        public string Text { get; set; } = null!;

        [Required]
        [StringLength(50)]
        [Unicode(unicode: false)]
        public string Enum { get; set; } = null!;

        [Unicode(unicode: false)]
        public string? Description { get; set; }

    }
