/*
 * Holds a state's election-office details and builds link output from them. ImportantLinks writes
 * HTML anchor markup for the voter URLs that are set, passing each one through ImportantLink.
 * GetWebsiteList collects label and URL pairs for reference sites through AddToWebsiteList, which
 * drops blank entries. Each public method creates its own builder or list and hands it to its
 * private helper, so the output order follows the call order.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;

namespace PRIVEMEX.Data.Models.VG
{
    public class USStateModel
    {
        public string StateK { get; set; }
        public string Text { get; set; }
        public string Abbrev { get; set; }
        public byte FipsCode { get; set; }
        public string ElecInfoText { get; set; }
        public string ElecPollingPlaceUrl { get; set; }
        public string ElecAbsenteeBallotUrl { get; set; }
        public string ElecAbsenteeBallotName { get; set; }
        public string ElecRegStatusUrl { get; set; }
        public string ElecDistrictInfoUrl { get; set; }
        public string ElecVoterRegUrl { get; set; }
        public string ElecInfoUrl { get; set; }
        public string ElecContribInfoUrl { get; set; }
        public string ElecOtherSiteName { get; set; }
        public string ElecOtherUrl { get; set; }
        public string ElecNightResultsUrl { get; set; }
        public string ElecPriName { get; set; }
        public string ElecGenName { get; set; }
        public string FinanceRecByIdUrl { get; set; }
        public string IncumbLegInfoUrl { get; set; }
        public string CanListUrl { get; set; }
        public string CanFilingInfoUrl { get; set; }
        public string Notes { get; set; }
        public string CanEMailInfo { get; set; }
        public DateTime LastPub { get; set; }
        public string SampleAddr { get; set; }
        public string SampleCity { get; set; }
        public string SampleZip { get; set; }
        public int PriveMexContactK { get; set; }
        public int? SchoolBoardContactK { get; set; }
        public int? LocalContactK { get; set; }
        public int? GrassrootsContactK { get; set; }
        public int? EstNumCanFed { get; set; }
        public int? EstNumCanSt { get; set; }
        public string ElecRunoffName { get; set; }
        public bool? MayFundraise { get; set; }

        public int? GovernorPersK { get; set; }
        public int? SeniorSenatorPersK { get; set; }
        public int? JuniorSenatorPersK { get; set; }

        /// <summary>
        /// The first four links are always considered, and the last three only when showAll is
        /// true. A link whose URL is null or empty is left out, so the result can be an empty
        /// string. For example, with only ElecVoterRegUrl set and the default arguments, the output
        /// is one h6 element holding a "Register to Vote" anchor that opens in a new tab.
        /// </summary>
        public string ImportantLinks(string css_classes = "", string css_style = "", string css_tag = "h6", bool showAll = true)
        {
            StringBuilder sb = new System.Text.StringBuilder(2000);

            ImportantLink(sb, "Register to Vote", ElecVoterRegUrl, css_classes, css_style, css_tag);
            ImportantLink(sb, "Check Voter Registration Status", ElecRegStatusUrl, css_classes, css_style, css_tag);
            ImportantLink(sb, "Find Your District", ElecDistrictInfoUrl, css_classes, css_style, css_tag);
            // The label uses ElecAbsenteeBallotName as it is, so a null name gives the label "Get
            // ".
            ImportantLink(sb, "Get " + ElecAbsenteeBallotName, ElecAbsenteeBallotUrl, css_classes, css_style, css_tag);

            if (showAll)
            {
                ImportantLink(sb, "Filing for Candidacy", CanFilingInfoUrl, css_classes, css_style, css_tag);
                ImportantLink(sb, "Find Your Polling Location", ElecPollingPlaceUrl, css_classes, css_style, css_tag);
                ImportantLink(sb, "Election Results", ElecNightResultsUrl, css_classes, css_style, css_tag);
            }

            return sb.ToString();
        }

        /// <summary>
        /// A whitespace-only link passes the IsNullOrEmpty check and is written out.
        /// </summary>
        private void ImportantLink(StringBuilder sb, string text, string link, string css_classes, string css_style = "", string css_tag = "h6")
        {
            if (string.IsNullOrEmpty(link)) 
                return;

            sb.Append($"<{css_tag} class='{css_classes}' style='{css_style}'><a href='{link}' target='_blank'>{text}</a></{css_tag}>");
        }

        public List<(string, string)> GetWebsiteList()
        {
            List<(string, string)> websiteList = new List<(string, string)>();

            AddToWebsiteList(websiteList, "BallotPedia", $"http://ballotpedia.org/{Text.Trim().Replace(" ", "_")}");
            AddToWebsiteList(websiteList, "VoteSmart", $"https://justfacts.votesmart.org/officials/{StateK}");
            // The first two entries always have a non-blank URL and label. Only these last two can
            // be dropped, and only when their URL property is blank.
            AddToWebsiteList(websiteList, StateK + " Contribs", ElecContribInfoUrl);
            AddToWebsiteList(websiteList, "Incumbent Info", IncumbLegInfoUrl);

            return websiteList;
        }

        private void AddToWebsiteList(List<(string, string)> websiteList, string text, string url)
        {
            if (string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(url)) return;

            websiteList.Add((text, url));
        }
    }


}
