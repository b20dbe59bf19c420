/*
 * Holds an email category with its key, text, sort order and the substitution code types it
 * allows.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EmailCategoryModel {
        public string EmailCatK { get; set; }
        public string Text { get; set; }
        public byte Sort { get; set; }
        public string SubsCodeTypes { get; set; }
    }
}
