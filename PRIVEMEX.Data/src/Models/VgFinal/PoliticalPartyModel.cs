/*
 * Holds a party's key, display name and an optional active flag, where null leaves activity
 * unstated.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class PoliticalPartyModel
    {
        public string PartyK { get; set; }
        public string Text { get; set; }
        public bool? IsActive { get; set; }
    }
}
