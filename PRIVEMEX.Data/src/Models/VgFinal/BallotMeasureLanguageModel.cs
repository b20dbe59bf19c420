/*
 * Holds the text of one ballot measure in one culture: the ballot wording, its meaning, what
 * accepting or rejecting means, the terms for each choice and an alert. It serves as an
 * ILanguageModel, whose ObjectIntK maps onto this row's own key.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class BallotMeasureLanguageModel : ILanguageModel
    {
        [Key]
        public int BallotMeasureLanguageK { get; set; }

        /// <summary>
        /// Five characters fit a culture code such as "en-US"; Unicode(false) asks EF Core for a
        /// non-Unicode column.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }

        public int BallotMeasureK { get; set; }

        public int ElecK { get; set; }

        [Required]
        [Unicode(false)]
        public string BallotLanguage { get; set; }

        [Required]
        [Unicode(false)]
        public string WhatItMeans { get; set; }

        [Required]
        [Unicode(false)]
        public string WhatItMeansAccept { get; set; }

        [Required]
        [Unicode(false)]
        public string WhatItMeansReject { get; set; }

        /// <summary>
        /// The accept and reject terms are limited to 10 characters each.
        /// </summary>
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string TermForAccept { get; set; }

        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string TermForReject { get; set; }

        [Required]
        [Unicode(false)]
        public string Alert { get; set; }


        /// <summary>
        /// Explicit interface member, so ObjectIntK is reachable only through ILanguageModel; reads
        /// and writes pass straight to BallotMeasureLanguageK.
        /// </summary>
        int ILanguageModel.ObjectIntK
        {
            get
            {
                return this.BallotMeasureLanguageK;
            }
            set
            {
                BallotMeasureLanguageK = value;
            }
        }

        public int TranslatableTableK { get; set; }
    }
}
