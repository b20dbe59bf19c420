/*
 * EF Core entity whose only column, Marker, is also its primary key, so each Marker value is
 * stored once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PacMarkerT")]
    public class PacMarkerT
    {
        [Key]
        [StringLength(500)]
        [Unicode(false)]
        public string Marker { get; set; }
    }
}
