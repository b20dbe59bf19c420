/*
 * Stores an email address together with a description and an active flag.
 */
namespace PRIVEMEX.Data.Models.VgLogs
{
    public class EmailTestAddressModel
    {
        public int EmailTestAddressK { get; set; }
        public string EmailAddress { get; set; }
        public bool IsActive { get; set; }
        public string Description { get; set; }
    }
}
