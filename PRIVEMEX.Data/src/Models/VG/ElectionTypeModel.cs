/*
 * Holds an election type with its key, sequence number, primary, within-party and runoff flags,
 * and text.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class ElectionTypeModel {
        public string ElecTypeK { get; set; }
        public byte Seq { get; set; }
        public bool IsPrimary { get; set; }
        public bool IsWithinParty { get; set; }
        public bool IsRunoff { get; set; }
        public string Text { get; set; }
    }
}
