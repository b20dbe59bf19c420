/*
 * Carries one partner's settings and links, renders a labelled subset as HTML text, and builds
 * logo image addresses from a partner code and a host prefix. The logo helpers rely on
 * IsPrivemexK: the home partner, including a null code, gets relative local SVG banner paths
 * chosen by culture. Every other partner gets an absolute PNG address under its own code folder.
 * PartnerSearchCriteria separately holds search filter values and has a reset method.
 */
using PRIVEMEX.Data.Libs;
using System;
using System.Web;

namespace PRIVEMEX.Data.Models.VG
{
    public class PartnerModel
    {
        public string PartnerK { get; set; }
        public string Text { get; set; }
        public string StateK { get; set; }
        public byte PartnerTypeK { get; set; }
        public bool? IsActive { get; set; }
        public bool BallotMeasureSup { get; set; }
        public bool? ShowPanelEvals { get; set; }
        public bool ShowUnoppDetails { get; set; }
        public bool HaCanUseNames { get; set; }
        public string HomeUrl { get; set; }
        public string PrivPolicyUrl { get; set; }
        public string DonationUrl { get; set; }
        public string PrivateNotes { get; set; }
        public string PartnerBlurb { get; set; }
        public string ReferFriendsUrl { get; set; }        
        public string SocialTitle { get; set; }
        public string SocialDescr { get; set; }
        public string TwitterText { get; set; }
        public int OptInTemplateK { get; set; }
        public string CdLinkUrl { get; set; }
        public string CdLinkText { get; set; }
        public string LogText { get; set; }
        public DateTime DownloadFrom { get; set; }
        public DateTime DownloadTo { get; set; }
        public decimal PayPerUU { get; set; }
        public byte PartnerDownloadType { get; set; }

        /// <summary>
        /// Nothing in this class fills these related objects. ToHtml prints StateK rather than
        /// USState, so it still works when they are null.
        /// </summary>
        public PartnerTypeModel PartnerType { get; set; }
        public USStateModel USState { get; set; }

        public PartnerModel()
        {
        }

        /// <summary>
        /// Each line is "&lt;b&gt;label:&lt;/b&gt; value" ending in CRLF, not an HTML break. Text
        /// and URL fields pass through HtmlEncode, while PartnerK and StateK are inserted
        /// unencoded. The three flags go through Util.YesNo, which also accepts the nullable
        /// ShowPanelEvals.
        /// </summary>
        public string ToHtml()
        {
            return $"<b>Partner Code:</b> {PartnerK}\r\n" + 
                $"<b>Partner Name:</b> {HttpUtility.HtmlEncode(Text)}\r\n" +
                $"<b>State:</b> {StateK}\r\n" +
                $"<b>BallotMeasure Support:</b> {Util.YesNo(BallotMeasureSup)}\r\n" +
                $"<b>Show Panel Evaluations:</b> {Util.YesNo(ShowPanelEvals)}\r\n" +
                $"<b>Show Details of Unopposed Candidates:</b> {Util.YesNo(ShowUnoppDetails)} (Extra charge for 'Yes')\r\n" +
                $"<b>Donation URL:</b> {HttpUtility.HtmlEncode(DonationUrl)}\r\n" +
                $"<b>Home URL:</b> {HttpUtility.HtmlEncode(HomeUrl)}\r\n" +
                $"<b>Refer Friends URL:</b> {HttpUtility.HtmlEncode(ReferFriendsUrl)}\r\n" +
                $"<b>Social Title:</b> {HttpUtility.HtmlEncode(SocialTitle)}\r\n" +
                $"<b>Social Description:</b> {HttpUtility.HtmlEncode(SocialDescr)}\r\n" +
                $"<b>Twitter Text:</b> {HttpUtility.HtmlEncode(TwitterText)}\r\n";
        }

        /// <summary>
        /// A null code counts as the home partner. The match ignores case, so "PRIVEMEX" and null
        /// both return true and "abc" returns false.
        /// </summary>
        public static bool IsPrivemexK(string partnerK) => (partnerK?.ToLower() ?? "privemex") == "privemex";
  
        public static string LogoBwUrl(string partnerK, string testPrefix) => $"https://{testPrefix}images.ballotinfo.example/Partners/{partnerK}/bw-logo.png";
        public static string LogoColorUrl(string partnerK, string testPrefix) => $"https://{testPrefix}images.ballotinfo.example/Partners/{partnerK}/color-logo.png";
        public static string LogoLargeUrl(string partnerK, string testPrefix) => $"https://{testPrefix}images.ballotinfo.example/Partners/{partnerK}/large-logo.png";
        /// <summary>
        /// Unlike the three methods above, this checks for the home partner first and ignores
        /// testPrefix in that case.
        /// </summary>
        public static string LogoBannerUrl(string partnerK, string testPrefix, string cultureInfoK) {
            if (IsPrivemexK(partnerK)) {
                // en-US uses the unsuffixed file. Other cultures append the code as given, so
                // "es-MX" gives images/privemex-logo-banner_es-MX.svg. The comparison is
                // case-sensitive.
                if (cultureInfoK == "en-US") return $"images/privemex-logo-banner.svg";
                return $"images/privemex-logo-banner_{cultureInfoK}.svg";
            } 
            // Reached only for a non-null code other than the home one, since IsPrivemexK treats
            // null as home.
            return $"https://{testPrefix}images.ballotinfo.example/partners/{partnerK}/banner-logo.png";
        }
        /// <summary>
        /// For the home partner this returns the same banner SVG as LogoBannerUrl; only other
        /// partners get a separate attribution-logo.png.
        /// </summary>
        public static string LogoAttributionUrl(string partnerK, string testPrefix, string cultureInfoK)
        {
            if (IsPrivemexK(partnerK))
            {
                if (cultureInfoK == "en-US") return $"images/privemex-logo-banner.svg";
                return $"images/privemex-logo-banner_{cultureInfoK}.svg";
            } 
            return $"https://{testPrefix}images.ballotinfo.example/partners/{partnerK}/attribution-logo.png";
        }
    }

    public class PartnerSearchCriteria
    {
        public string SearchName { get; set; }
        public string StateK { get; set; }
        public int? PartnerTypeK { get; set; }
        public bool ShowInactive { get; set; }

        /// <summary>
        /// Sets the strings to empty rather than null, so a cleared instance differs from a new
        /// one, whose strings start as null.
        /// </summary>
        public void ClearValues()
        {
            SearchName = "";
            StateK= "";
            PartnerTypeK = null;
            ShowInactive = false;
        }
    }
}
