/*
 * Stores one culture's question, answer and annotations for a candidate question, keyed by a
 * culture code of at most five characters and linked to its parent through CanQuesK.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateQuestionLanguageModel : ILanguageModel
    {

        [Key]
        public int CanQuestLanguageK { get; set; }

        [Required][Unicode(false)][StringLength(5)]
        public string CultureInfoK { get; set; } = null!;
        public int CanQuesK { get; set; }

        [Required][Unicode(false)]
        public string Question { get; set; } = null!;

        [Required][Unicode(false)]
        public string Answer { get; set; } = null!;

        [Unicode(false)]
        public string Annotations { get; set; } = null!;
        public int TranslatableTableK { get; set; }

        /// <summary>
        /// This explicit ILanguageModel member maps ObjectIntK onto the row key, so code working
        /// through the interface reads and sets CanQuestLanguageK.
        /// </summary>
        int ILanguageModel.ObjectIntK { get => CanQuestLanguageK; set { CanQuestLanguageK = value; } }
    }
}
