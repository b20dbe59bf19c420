/*
 * Holds one send-to choice with its byte mask, key, text, short text and enum name.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EmailSendToModel {
        public byte Mask { get; set; }
        public string SendToK { get; set; }
        public string Text { get; set; }
        public string TextShort { get; set; }
        public string Enum { get; set; }
    }
}
