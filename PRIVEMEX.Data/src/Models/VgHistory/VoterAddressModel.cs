/*
 * Stores one matched address for a voter, with the lookup time and a two-character state code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VoterAddressModel
    {
        [Key]
        public int VoterAddrK { get; set; }

        public int VoterK { get; set; }

        /// <summary>
        /// Required, with up to 500 non-Unicode characters.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string MatchedAddr { get; set; }

        /// <summary>
        /// Unlike VisitAddressModel.LookupTime, no column type is set here.
        /// </summary>
        public DateTime LookupTime { get; set; }

        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }

    }
}
