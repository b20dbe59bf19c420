/*
 * Holds a donor weight with its integer key and text.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class DonorWeightModel {
        public int DonWeightK { get; set; }
        public string Text { get; set; }
    }
}
