/*
 * Carries four string fields declared non-nullable but left unset until assigned.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Db.talraRiaMobile
{
    public class User
    {
		public string apiKey { get; set; } = null!;
        public string email { get; set; } = null!;
        public string zip { get; set; } = null!;
        public string uuid { get; set; } = null!;
}
}
