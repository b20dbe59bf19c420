/*
 * Holds one HowFound option: a byte code, display text, a byte sort position and a nullable active
 * flag.
 */
#nullable disable
namespace PRIVEMEX.Data.Models.PFL
{
    public class HowFoundModel
    {
        public byte HowFoundK { get; set; }

        public string Text { get; set; }

        public byte Sort { get; set; }

        public bool? IsActive { get; set; }
    }
}
