using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// A person's title; IsStaff marks the titles that staff hold.
    /// </summary>
    [Table("PersTitleN")]
    public class PersTitleN
    {
        [Key]
        public int PersTitleK { get; set; }
        [StringLength(100)]
        public string Text { get; set; }
        public bool? IsStaff { get; set; }
    }
}
