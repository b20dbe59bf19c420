/*
 * Holds the filters for a donor match search; ClearValues empties the name and state filters and
 * turns off all three option flags.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class DonorMatchSearchCriteria {
        public string SearchName { get; set; }
        public string StateK { get; set; }
        public bool IncludeMatchedRecords { get; set; }
        public bool ShowOnlyPACs { get; set; }
        public bool IncludeAddressSearch { get; set; }

        public void ClearValues() {
            SearchName = "";
            StateK = "";
            IncludeMatchedRecords = false;
            ShowOnlyPACs = false;
            IncludeAddressSearch = false;
        }
    }
}
