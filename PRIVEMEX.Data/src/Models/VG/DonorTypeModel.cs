/*
 * Holds a donor type with its byte key, text and a display flag.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class DonorTypeModel {
        public byte DonTypeK { get; set; }
        public string Text { get; set; }

        public bool DisplayVG { get; set; }

    }
}
