/*
 * One address for a person, typed by AddrTypeK with the type details attached.
 */
namespace PRIVEMEX.Data.Models.VG;

public class AddrModel
{
        public int PersK { get; set; }
        public string AddrTypeK { get; set; }
        public int IdentityK { get; set; }
        public string Text { get; set; }

        public AddrTypeModel AddressType { get; set; }
}
