/*
 * Entity for a cached translation from a source text to a target text between two codes of up to 5
 * characters, with optional context. Besides the full source text, each row stores a SHA-256 hash
 * of it and a shortened copy. Both are [Required], and the two static helpers derive them from a
 * string.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class CacheTranslationModel
    {
        [Key]
        public int CacheTranslationK { get; set; }

        [Required]
        public string SourceText { get; set; }

        [Required]
        public string TargetText { get; set; }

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
        /// MaxLength(32) matches the 32-byte output of ComputeHash.
        /// </summary>
        [Required]
        [MaxLength(32)]
        public byte[] SourceTextHash { get; set; }

        [Required]
        public string SourceTextTruncated { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? CreatedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// Encodes input as UTF-8 and hashes it with SHA-256, so equal strings always give the same
        /// 32 bytes; a null input throws from GetBytes.
        /// </summary>
        public static byte[] ComputeHash(string input)
        {
            using var sha256 = SHA256.Create();
            return sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
        }

        /// <summary>
        /// Returns text unchanged when it has at most maxLength chars, else its first maxLength
        /// chars; e.g. 500 chars with the default 450 keeps chars 0 to 449. A null text throws on
        /// Length, and a negative maxLength makes Substring throw.
        /// </summary>
        public static string TruncateText(string text, int maxLength = 450)
        {
            if (text.Length <= maxLength)
                return text;
            return text.Substring(0, maxLength);
        }
    }
}
