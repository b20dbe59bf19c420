/*
 * Filter values for a ballot measure search by state and election.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureSearchCriteria
    {
        public string? StateK { get; set; }
        public int? ElecK { get; set; }

        /// <summary>
        /// Resets StateK to an empty string rather than null, and ElecK to null.
        /// </summary>
        public void ClearValues()
        {
            StateK = "";
            ElecK = default;
        }
    }
}
