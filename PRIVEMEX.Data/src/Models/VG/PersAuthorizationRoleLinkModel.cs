/*
 * Links a PersK to an AuthorizationRoleK under its own PersAuthorizationRoleK, with an optional
 * creation date and creator. CreatedDate maps to a SQL datetime column, and AuthorizationRole is
 * the navigation to the role object.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG
{
    public class PersAuthorizationRoleLinkModel
    {
        public int PersAuthorizationRoleK { get; set; }
        public int PersK { get; set; }
        public int AuthorizationRoleK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? CreatedDate { get; set; }
        public int? CreatedBy { get; set; }

        public AuthorizationRoleModel AuthorizationRole { get; set; }
    }
}
