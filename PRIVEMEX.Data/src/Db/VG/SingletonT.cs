/*
 * Maps the SingletonT table of settings: eight required email strings, two password-related
 * integers, an alert text, two dates, two day counts and a multiplier. Its key is a byte, TheK, so
 * the table can hold at most 256 distinct keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("SingletonT")]
    public partial class SingletonT
    {
        [Key]
        public byte TheK { get; set; }
        /// <summary>
        /// Each email column is required and limited to 2000 non-Unicode characters.
        /// </summary>
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailFromAddr { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailDatamaster { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailWebmaster { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailSupportVoter { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailSupportVoterAlt { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailSupportPanelist { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailSecurityNotice { get; set; }
        [Required]
        [StringLength(2000)]
        [Unicode(false)]
        public string EmailVolunteerCoordinator { get; set; }
        public int PasswordResetGoodForHours { get; set; }
        public int PasswordEmailWarningsAfter { get; set; }
        [Required]
        [StringLength(5000)]
        [Unicode(false)]
        public string AllUserAlert { get; set; }
        /// <summary>
        /// ElecSuppressDate maps to datetime and keeps the time of day. PflLastSend maps to date
        /// and drops it, so 14:30 on a day is stored as that day.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime ElecSuppressDate { get; set; }
        [Column(TypeName = "date")]
        public DateTime PflLastSend { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string SpeakerOfHouseAddress { get; set; }
        /// <summary>
        /// At most one character, stored as a one-character varchar.
        /// </summary>
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string DisclaimerChar { get; set; }
        public int DefaultElectionDisplayDurationDays { get; set; }
        public int DaysToShowResults { get; set; }
        /// <summary>
        /// numeric(18, 2) keeps two decimal places, so 1.25 is stored as is, while the third
        /// decimal of 1.255 is not kept.
        /// </summary>
        [Column(TypeName = "numeric(18, 2)")]
        public decimal VoterMultiplier { get; set; }
    }
}
