/*
 * Stores one culture's alert, note and presidential note for an election, keyed by a culture code
 * of up to five characters and linked to the election by ElecK.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class ElectionLanguageModel : ILanguageModel
    {

        [Key]
        public int ElecLanguageK { get; set; }

        [Required][Unicode(false)][StringLength(5)]
        public string CultureInfoK { get; set; } = null!;
        public int ElecK { get; set; }

        /// <summary>
        /// These are declared nullable but initialised with null!, so each text starts as null.
        /// ElectionModel turns a null Spanish value into an empty string.
        /// </summary>
        [Unicode(false)]
        public string? ElecAlert { get; set; } = null!;

        [Unicode(false)]
        public string? ElecNote { get; set; } = null!;

        [Unicode(false)]
        public string? ElecPresidentialNote { get; set; } = null!;
        public int TranslatableTableK { get; set; }

        /// <summary>
        /// ObjectIntK maps explicitly to ElecLanguageK for code that uses ILanguageModel.
        /// </summary>
        int ILanguageModel.ObjectIntK { get => ElecLanguageK; set { ElecLanguageK = value; } }
    }
}
