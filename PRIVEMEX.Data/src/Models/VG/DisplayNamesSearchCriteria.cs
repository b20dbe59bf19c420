/*
 * Holds the filters for a display-name search; ClearValues resets the text filters to empty,
 * ShowDonType to zero and ShowMatchType to "MU".
 */
namespace PRIVEMEX.Data.Models.VG {
    public class DisplayNamesSearchCriteria {
        public string SearchName { get; set; }
        public string AlphaStartLetter { get; set; }
        public string StateK { get; set; }
        public int ShowDonType { get; set; }
        public string ShowMatchType { get; set; }

        public void ClearValues() {
            SearchName = "";
            AlphaStartLetter = "";
            StateK = "";
            ShowDonType = 0;
            ShowMatchType = "MU";
        }

    }
}
