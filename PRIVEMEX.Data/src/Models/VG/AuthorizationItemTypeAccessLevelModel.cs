/*
 * Entity linking an authorization item type to an access level by their two keys, with an access
 * level navigation that may be loaded alongside.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace PRIVEMEX.Data.Models.VG;

    public class AuthorizationItemTypeAccessLevelModel
    {
        [Key]
        public int AuthorizationItemTypeAccessLevelK { get; set; }

        public int AuthorizationItemTypeK { get; set; }
        public int AccessLevelK { get; set; }


        public AccessLevelModel? AccessLevel { get; set; } = null!;

    }
