/*
 * Pairs a stored value with the text shown for it.
 */
namespace PRIVEMEX.Data.Models.VG;

public class AgreePanelValueModel
{
        public string Value { get; set; }
        public string Text { get; set; }

}
