/*
 * Stores one culture's race alert and office-level alert for a race. It is identified by election,
 * race and primary party keys together with a culture code of up to five characters.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class RaceLanguageModel : ILanguageModel
    {

        [Key]
        public int RaceLanguageK { get; set; }

        [Required][Unicode(false)][StringLength(5)]
        public string CultureInfoK { get; set; } = null!;
        public int ElecK { get; set; }
        public int RaceK { get; set; }

        [Required][Unicode(false)][StringLength(20)]
        public string PrimaryPartyK { get; set; } = null!;

        /// <summary>
        /// These are nullable but initialised with null!, so both alerts start as null.
        /// </summary>
        [Unicode(false)]
        public string? RaceAlert { get; set; } = null!;

        [Unicode(false)]
        public string? OfficeLevelAlert { get; set; } = null!;
        public int TranslatableTableK { get; set; }

        /// <summary>
        /// ObjectIntK is an explicit ILanguageModel member that reads and writes RaceLanguageK.
        /// </summary>
        int ILanguageModel.ObjectIntK { get => RaceLanguageK; set { RaceLanguageK = value; } }
    }
}
