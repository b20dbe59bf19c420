/*
 * Maps one row of the QuestionnaireContentT table. The row holds the questionnaire heading, the
 * agreement title and several required text columns, along with who created and last changed it
 * and when. It declares no navigation properties, so QuestionnaireAgreementTermTypeK is a plain
 * integer with no relationship set up here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("QuestionnaireContentT")]
    public partial class QuestionnaireContentT
    {
        [Key]
        public int QuestionnaireContentK { get; set; }
        public int QuestionnaireAgreementTermTypeK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string QuestionnaireHeading { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string AgreementTitle { get; set; }
        [Required]
        [Unicode(false)]
        public string AgreementPreludeBlurb { get; set; }
        [Required]
        [Unicode(false)]
        public string InstructionGreeting { get; set; }
        [Required]
        [Unicode(false)]
        public string InstructionGreetingReadOnly { get; set; }
        [Required]
        [Unicode(false)]
        public string InstructionAgreementReminderTitle { get; set; }
        [Required]
        [Unicode(false)]
        public string InstructionPreludeBlurb { get; set; }
        /// <summary>
        /// Both timestamps map to SQL Server datetime, whose range starts in 1753. A DateTime left
        /// at its default of year 1 is therefore rejected on save, so set both before inserting.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CreatedDateTime { get; set; }
        public int CreatedBy { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime ModifiedDateTime { get; set; }
        public int ModifiedBy { get; set; }
    }
}
