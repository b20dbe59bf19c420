/*
 * Lookup row for one kind of questionnaire agreement term, holding a display text, an enum name
 * kept as a string of up to 50 characters, and an active flag.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireAgreementTermTypeModel
    {
        [Key]
        public int QuestionnaireAgreementTermTypeK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        public bool IsActive { get; set; }
    }
}
