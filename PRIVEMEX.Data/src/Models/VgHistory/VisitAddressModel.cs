/*
 * Links a visit to a voter address found for it, with the lookup time kept in a SQL Server
 * smalldatetime column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VisitAddressModel
    {
        [Key]
        public int VisitK { get; set; }

        [Key]
        public int VoterAddrK { get; set; }

        /// <summary>
        /// smalldatetime rounds to the minute, so seconds are lost.
        /// </summary>
        [Column(TypeName = "smalldatetime")]
        public DateTime LookupTime { get; set; }
    }
}
