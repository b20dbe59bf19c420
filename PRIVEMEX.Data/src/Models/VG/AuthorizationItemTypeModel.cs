/*
 * Entity for an authorization item type row: a key, two required non-Unicode strings of up to ten
 * characters, and the list of access levels this type makes available.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class AuthorizationItemTypeModel
    {
        [Key]
        public int AuthorizationItemTypeK { get; set; }
        [Required, StringLength(10), Unicode(false)]
        public string Text { get; set; }
        [Required, StringLength(10), Unicode(false)]
        public string Enum { get; set; }

        public List<AuthorizationItemTypeAccessLevelModel> AccessLevelsAvailable { get; set; }
    }
}
