/*
 * Records one page view within a visit: the page, state, optional election, candidate and article
 * keys, donation and source details and the time. It links to its VisitModel and WebPageModel.
 */
using System;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VisitPageModel
    {
        public int VisitPageK { get; set; }

        public int VisitK { get; set; }

        public int WebPageK { get; set; }

        public string StateK { get; set; }

        /// <summary>
        /// These three keys are nullable, so a page view can be saved without an election,
        /// candidate or article.
        /// </summary>
        public int? ElecK { get; set; }

        public int? CandidateK { get; set; }

        public int? ArticleK { get; set; }

        public string DonationPageName { get; set; }

        public string AcquisitionSource { get; set; }

        public string ExtraInformation { get; set; }

        public DateTime PageVisitDateTime { get; set; }

        public bool IsPersistentVoter { get; set; }

        /// <summary>
        /// Both navigations mirror the VisitK and WebPageK keys above.
        /// </summary>
        public VisitModel Visit { get; set; }

        public WebPageModel WebPage { get; set; }
    }
}
