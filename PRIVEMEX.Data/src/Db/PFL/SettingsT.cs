/*
 * Maps a settings row identified by a short string key. It holds mail sender details, notice and
 * blind-copy addresses, and SendGrid credentials and template IDs, all as required strings.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("SettingsT")]
    public class SettingsT
    {
        /// <summary>
        /// Lacks Unicode(false), so unlike every other column here it maps as Unicode text. It is
        /// limited to 10 characters.
        /// </summary>
        [Key]
        [StringLength(10)]
        public string SettingsK { get; set; } = null!;
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string SpeakerOfHouseAddress { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string EmailFromAddress { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string EmailFromName { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string EmailNewSubscriberNotice { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string EmailNewSubscriberBCC { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string SendGridAPIKey { get; set; } = null!;
        /// <summary>
        /// There are two template IDs, a general one and a school one, and both are required
        /// strings.
        /// </summary>
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string SendGridTemplateID { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string SendGridSchoolTemplateID { get; set; } = null!;
    }
}
