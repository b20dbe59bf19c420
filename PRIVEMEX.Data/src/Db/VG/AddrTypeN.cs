/*
 * Lookup entity for table AddrTypeN, keyed by a string of at most four characters rather than a
 * number. Besides the AddrT rows that use it, it is the target of four separate references from
 * PersT. Each InverseProperty pairs one collection with its matching PersT navigation, because EF
 * Core cannot tell the four apart without it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AddrTypeN")]
public class AddrTypeN
{
    [Key]
    [StringLength(4)]
    [Unicode(false)]
    public string AddrTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }

    [InverseProperty("AddrTypeKNavigation")]
    public virtual ICollection<AddrT> AddrTs { get; set; } = new HashSet<AddrT>();

    /// <summary>
    /// These four collections are filled from four different PersT foreign keys, so one person
    /// whose email and phone type columns hold the same type shows up in several of them.
    /// </summary>
    [InverseProperty("EmailPermanentTypeKNavigation")]
    public virtual ICollection<PersT> PersTEmailPermanentTypeKNavigations { get; set; } = new HashSet<PersT>();

    [InverseProperty("EmailToUseTypeKNavigation")]
    public virtual ICollection<PersT> PersTEmailToUseTypeKNavigations { get; set; } = new HashSet<PersT>();

    [InverseProperty("PhonePermanentTypeKNavigation")]
    public virtual ICollection<PersT> PersTPhonePermanentTypeKNavigations { get; set; } = new HashSet<PersT>();

    [InverseProperty("PhoneToUseTypeKNavigation")]
    public virtual ICollection<PersT> PersTPhoneToUseTypeKNavigations { get; set; } = new HashSet<PersT>();
}
