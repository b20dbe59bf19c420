/*
 * Holds one recipient condition with its byte mask, key, text and short text.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EmailIfPersonIsModel {
        public byte Mask { get; set; }
        public string IfPersIsK { get; set; }
        public string Text { get; set; }
        public string TextShort { get; set; }
    }
}
