/*
 * Holds one embedded image as a Base64 string with its name, description and content type.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EmbeddedImageModel {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Base64String { get; set; }
        public string ContentType { get; set; }
    }
}
