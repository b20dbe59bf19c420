/*
 * Holds the filters for a vote-rating search. ClearValues resets the text filters to empty strings
 * rather than null and turns ShowInactive off.
 */
namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingsSearchCriteria
    {
        public string SearchName { get; set; }
        public string StateK { get; set; }
        public bool ShowInactive { get; set; }

        public void ClearValues()
        {
            SearchName = "";
            StateK = "";
            ShowInactive = false;
        }
    }
}
