/*
 * Defines the placeholder tokens that email text can contain, each a constant string of the form
 * [[token-name]]. They cover donations, contact details, elections, leaders, meetings, sign-in and
 * password links, and voter details. The class holds no state and no logic. Each token's text is
 * its field name with underscores turned into hyphens and wrapped in double square brackets.
 * Because these are const fields, their values are copied into every referencing assembly at
 * compile time, so changing a token's text requires rebuilding those assemblies.
 */
namespace PRIVEMEX.Data.Db.VG {
    public static class EmailSubsCode {
        /// <summary>
        /// Field names keep the token's lowercase wording rather than C# casing, so a name reads
        /// straight back to its token, for example donation_all_info to [[donation-all-info]].
        /// </summary>
        public const string donation_all_info = "[[donation-all-info]]";
        public const string donation_amount = "[[donation-amount]]";
        public const string donor_email = "[[donor-email]]";
        public const string donor_name = "[[donor-name]]";
        public const string privemex_logo = "[[privemex-logo]]";
        public const string password_email_good_for_hours = "[[password-email-good-for-hours]]";
        public const string signed_in_person = "[[signed-in-person]]";
        public const string year = "[[year]]";
        public const string privemex_contact_email = "[[privemex-contact-email]]";
        public const string privemex_contact_name = "[[privemex-contact-name]]";
        public const string privemex_contact_phone = "[[privemex-contact-phone]]";
        public const string marketing_event_name = "[[marketing-event-name]]";
        public const string candidate_preview_link = "[[candidate-preview-link]]";
        public const string election_day = "[[election-day]]";
        public const string facebook = "[[facebook]]";
        public const string phone_permanent = "[[phone-permanent]]";
        public const string release_date = "[[release-date]]";
        public const string survey_deadline = "[[survey-deadline]]";
        public const string twitter = "[[twitter]]";
        public const string website = "[[website]]";
        public const string election_preview_link = "[[election-preview-link]]";
        public const string election_state = "[[election-state]]";
        public const string election_date = "[[election-date]]";
        public const string election_release_date = "[[election-release-date]]";
        public const string publication_date = "[[publication-date]]";
        public const string election_name = "[[election-name]]";
        public const string signup_premium_link = "[[signup-premium-link]]";
        public const string leader_address = "[[leader-address]]";
        public const string leader_contact_form = "[[leader-contact-form]]";
        public const string leader_devotional_name = "[[leader-devotional-name]]";
        public const string leader_devotional_url = "[[leader-devotional-url]]";
        public const string leader_name = "[[leader-name]]";
        public const string leader_office = "[[leader-office]]";
        public const string leader_phone = "[[leader-phone]]";
        public const string leader_photo_url = "[[leader-photo-url]]";
        public const string leader_prayer = "[[leader-prayer]]";
        public const string leader_scripture = "[[leader-scripture]]";
        public const string leader_spouse = "[[leader-spouse]]";
        public const string leader_websites = "[[leader-websites]]";
        /// <summary>
        /// The closing brackets keep [[leader]] distinct from the longer leader tokens above: the
        /// text [[leader]] does not occur inside [[leader-name]], so a plain search for one never
        /// matches the other.
        /// </summary>
        public const string leader = "[[leader]]";
        public const string meeting_host_email = "[[meeting-host-email]]";
        public const string meeting_host = "[[meeting-host]]";
        public const string meeting_url = "[[meeting-url]]";
        public const string meeting = "[[meeting]]";
        /// <summary>
        /// district_th differs from district only by its -th suffix, and for the same bracket
        /// reason neither token's text contains the other.
        /// </summary>
        public const string district_th = "[[district-th]]";
        public const string district = "[[district]]";
        public const string place = "[[place]]";
        public const string partner_all_info = "[[partner-all-info]]";
        public const string partner_code = "[[partner-code]]";
        public const string all_contact_info = "[[all-contact-info]]";
        /// <summary>
        /// The generic [[email]] and [[name]] tokens sit alongside prefixed ones such as
        /// [[voter-email]] and [[donor-name]]; each is its own exact string, so replacing [[email]]
        /// in a text leaves [[voter-email]] unchanged.
        /// </summary>
        public const string email = "[[email]]";
        public const string name = "[[name]]";
        public const string phone_to_use = "[[phone-to-use]]";
        /// <summary>
        /// Sign-in tokens come in four variants: quest and plain, each with a separate email-link
        /// form.
        /// </summary>
        public const string quest_signin_email_link = "[[quest-signin-email-link]]";
        public const string quest_signin_link = "[[quest-signin-link]]";
        public const string reset_password_link = "[[reset-password-link]]";
        public const string signin_email_link = "[[signin-email-link]]";
        public const string signin_link = "[[signin-link]]";
        public const string state_info = "[[state-info]]";
        public const string state = "[[state]]";
        public const string sender_email = "[[sender-email]]";
        public const string sender_name = "[[sender-name]]";
        public const string sender_phone = "[[sender-phone]]";
        public const string voter_confirm_link = "[[voter-confirm-link]]";
        public const string voter_confirm_update_link = "[[voter-confirm-update-link]]";
        public const string voter_email = "[[voter-email]]";
        public const string voter_firstname = "[[voter-firstname]]";
        /// <summary>
        /// Each _new token pairs with the field above it, giving a second, distinct token with the
        /// same stem plus a -new suffix.
        /// </summary>
        public const string voter_firstname_new = "[[voter-firstname-new]]";
        public const string voter_lastname = "[[voter-lastname]]";
        public const string voter_lastname_new = "[[voter-lastname-new]]";
        public const string voter_fulladdress = "[[voter-fulladdress]]";
        public const string voter_fulladdress_new = "[[voter-fulladdress-new]]";
        /// <summary>
        /// These two tokens share one stem and differ only in their final start or end word.
        /// </summary>
        public const string voter_display_if_election_start = "[[voter-display-if-election-start]]";
        public const string voter_display_if_election_end = "[[voter-display-if-election-end]]";
        public const string voterguide_link = "[[voterguide-link]]";
        /// <summary>
        /// A token added after this one stays distinct from the rest as long as its value is unique
        /// and keeps the same [[...]] format.
        /// </summary>
        public const string collaborator = "[[collaborator]]";
    }
}
