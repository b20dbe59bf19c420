/*
 * Maps cached translations from a source language to a target language, with optional context and
 * nullable created and updated times.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache;

[Microsoft.EntityFrameworkCore.Index(nameof(SourceLanguage), Name = "idx_SourceLanguage")]
[Microsoft.EntityFrameworkCore.Index(nameof(SourceTextHash), nameof(SourceTextTruncated), Name = "idx_SourceTextHash_Truncated")]
[Microsoft.EntityFrameworkCore.Index(nameof(TargetLanguage), Name = "idx_TargetLanguage")]
[Table("CacheTranslationT")]
public class CacheTranslationT
{
    [Key]
    public int CacheTranslationK { get; set; }

    [Required]
    public string SourceText { get; set; }

    [Required]
    public string TargetText { get; set; }

    /// <summary>
    /// Language codes hold at most five non-Unicode characters; for example, "en-US" fills the
    /// limit exactly.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string SourceLanguage { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string TargetLanguage { get; set; }

    public string Context { get; set; }

    /// <summary>
    /// Holds up to 32 bytes. The index pairs this hash with SourceTextTruncated, so lookups can
    /// narrow on those two columns instead of comparing the unbounded SourceText.
    /// </summary>
    [Required]
    [MaxLength(32)]
    public byte[] SourceTextHash { get; set; }

    [Required]
    public string SourceTextTruncated { get; set; }

    /// <summary>
    /// Both timestamps are nullable, so a row may exist with neither set.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? CreatedAt { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? UpdatedAt { get; set; }
}
