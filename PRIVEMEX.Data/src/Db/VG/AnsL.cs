/*
 * Per-culture translation row for an AnsT answer in table AnsL, indexed on AnsK so the
 * translations of one answer can be looked up by it. It links to AnsT and to CultureInfoN by
 * foreign key, while TranslatableTableK and AnsTextK are plain integers with no foreign-key
 * attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AnsL")]
[Index("AnsK", Name = "IX_AnsL_AnsK")]
public class AnsL
{
    [Key]
    public int AnsTranslationK { get; set; }

    public int AnsK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; }

    public int AnsTextK { get; set; }

    [ForeignKey("AnsK")]
    [InverseProperty("AnsLs")]
    public virtual AnsT AnsKNavigation { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("AnsLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    public virtual TranslationDataT TranslationDataT { get; set; }
}
