/*
 * Stores one culture's note and caption for a candidate question note, identified by a culture
 * code of up to five characters and linked to the note through CanQuestNoteK.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateQuestionNoteLanguageModel : ILanguageModel
    {

        [Key]
        public int CanQuestNoteLanguageK { get; set; }

        [Required][Unicode(false)][StringLength(5)]
        public string CultureInfoK { get; set; } = null!;
        public int CanQuestNoteK { get; set; }

        [Required][Unicode(false)]
        public string Note { get; set; } = null!;

        [Required][Unicode(false)]
        public string NoteCaption { get; set; } = null!;
        public int TranslatableTableK { get; set; }

        /// <summary>
        /// ObjectIntK is implemented explicitly and reads and writes CanQuestNoteLanguageK, so code
        /// that works through ILanguageModel can handle the key.
        /// </summary>
        int ILanguageModel.ObjectIntK { get => CanQuestNoteLanguageK; set { CanQuestNoteLanguageK = value; } }
    }
}
