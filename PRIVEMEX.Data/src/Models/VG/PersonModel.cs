/*
 * Models one person row with validation attributes, then derives display labels, legacy type codes
 * and permission answers from its status keys. The keys PersRecordTypeK, PersActiveTypeK,
 * StaffOnboardingStatusK, StaffPositionK and CandidateTypeK drive the derived members:
 * UpdateLegacyStatus folds them into PersTypeK, the Display methods turn them into labels, and the
 * Is properties test them one at a time. Permission checks walk AuthorizationRoles and their
 * nested Authorizations, so those navigations must be loaded before IsAuthorized or any Can method
 * is called. Each Display method uses the loaded lookup model's Text when that navigation is
 * present and falls back to built-in names only when it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Person entity whose strings start empty and whose type keys start at placeholder values, so
/// Required checks see non-null data on a fresh object.
/// </summary>
public class PersonModel
{
    /// <summary>
    /// Sets the contact, note and background strings to empty rather than null, because Required
    /// with AllowEmptyStrings = true still rejects null. The status keys start at record type None,
    /// active type Prospect, onboarding Prospect, position None and candidate type None, so
    /// UpdateLegacyStatus on a fresh object takes the None branch.
    /// </summary>
    public PersonModel()
    {
        Title = "";
        First = "";
        Last = "";
        Suffix = "";
        OtherNames = "";
        ContactNameTitle = "";
        PhoneToUse = "";
        // The "--" placeholders fit the four-character StringLength on the type keys; on StateK
        // the same "--" satisfies both StringLength(2) and MinLength(2), so an unselected state
        // still passes length checks.
        PhoneToUseTypeK = "--";
        PhonePermanent = "";
        PhonePermanentTypeK = "--";
        Email = "";
        EmailToUseTypeK = "--";
        EmailDupNotices = "";
        EmailPermanent = "";
        EmailPermanentTypeK = "--";
        Address = "";
        City = "";
        StateK = "--";
        Zip = "";
        OfficeHeldNow = "";
        PartyK = "-";
        NotesFromCandidate = "";
        NotesFromOrg = "";
        NotesContactLog = "";
        PublicEmail = "";
        PublicPhone = "";
        OfficeEmail = "";
        OfficePhone = "";
        BgEduc = "";
        BgVocation = "";
        BgEndorse = "";
        BgPolHeld = "";
        BgPolSought = "";
        BgAffilOrgs = "";
        BgRefs = "";
        Password = 0;
        ResetCode = 0;
        // DateTime fields start at DateTime.MinValue, which DeadlineExtNullable reads back as no
        // deadline.
        ResetExpires = DateTime.MinValue;
        PwConsecResetEmails = 0;
        DeadlineExt = DateTime.MinValue;
        LastSignedIn = DateTime.MinValue;
        LastAnswered = DateTime.MinValue;
        LastScored = DateTime.MinValue;
        FirstScored = DateTime.MinValue;
        WasResearcherYear = default(int?);
        WasPanelistYear = default(int?);
        WasPanelChairYear = default(int?);
        WasOversightYear = default(int?);
        RaceK = default(int?);
        RaceSecK = default(int?);
        RaceIncumbK = default(int?);
        RaceWonK = default(int?);
        GradeFinalK = 0;
        // PartnerK starts null, so IsPartnerContact is false and CanManagePartners depends only on
        // the PARTNER_Partner_Edit authorization until a key is assigned.
        PartnerK = null;
        TrainingK = default(int?);
        AgreedToBePanelist = "";
        ShowDisclaimer = 0;
        ShowQuestionnaireBlurb = default(bool?);
        // With an empty role list, AccessLevel returns NA and IsAuthorized answers true only for
        // HOME and REPORTS_SiteStats; position None does not trigger the panelist training gate.
        AuthorizationRoles = new List<PersAuthorizationRoleLinkModel>();
        PersRecordTypeK = (int)DbEnums.PersRecordType.None;
        PersActiveTypeK = (int)DbEnums.PersActiveType.Prospect;
        StaffOnboardingStatusK = (int)DbEnums.StaffOnboardingStatus.Prospect;
        StaffPositionK = (int)DbEnums.StaffPosition.None;
        CandidateTypeK = (int)DbEnums.CandidateType.None;
        IsRunningMate = false;
        RunningMateCanK = 0;
    }

    /// <summary>
    /// Backing store for FullName; null until FullName is set or first read.
    /// </summary>
    private string _fullname;

    /// <summary>
    /// Primary key, also used for the six-digit photo file names and for the own-record check in
    /// CanModifyProfile.
    /// </summary>
    [Key] [Required] public int PersK { get; set; }

    /// <summary>
    /// Legacy type code written by UpdateLegacyStatus and read by DisplayPersType when PersonType
    /// is not loaded.
    /// </summary>
    [Required] public byte PersTypeK { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string Title { get; set; }

    [Required]
    [StringLength(250)]
    public string First { get; set; }

    [Required]
    [StringLength(250)]
    public string Last { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string Suffix { get; set; }

    /// <summary>
    /// Length 1003 holds four 250-character name parts plus the three spaces that join them.
    /// </summary>
    [StringLength(1003)]
    public string FullName
    {
        // Composes the name on first read when none is stored and keeps it, so later edits to
        // Title, First, Last or Suffix are not reflected until FullName is cleared. Example: Title
        // "", First "Ann", Last "Lee", Suffix "" gives " Ann Lee " trimmed to "Ann Lee"; with
        // Title "Dr", First "" and Last "Lee" the inner double space survives as "Dr  Lee".
        get
        {
            if (_fullname.IsNullOrEmpty())
                _fullname = $"{Title} {First} {Last} {Suffix}".Trim();

            return _fullname;
        }
        // Assigning an empty string makes the next read compose the name again from its parts.
        set => _fullname = value;
    }

    [StringLength(502)]
    public string LastFirst { get; set; }

    [StringLength(2)]
    public string Initials { get; set; }


    [Required(AllowEmptyStrings = true)]
    [StringLength(500)]
    [DisplayFormat(ConvertEmptyStringToNull = false)]
    public string OtherNames { get; set; }


    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string ContactNameTitle { get; set; }


    [Required(AllowEmptyStrings = true)]
    public string PhoneToUse { get; set; }

    [Required]
    [StringLength(4)]
    public string PhoneToUseTypeK { get; set; }

    [Required(AllowEmptyStrings = true)]
    public string PhonePermanent { get; set; }

    [Required]
    public string PhonePermanentTypeK { get; set; }


    /// <summary>
    /// Besides validation, Email appears in PersInfo and in the copy-notice label of
    /// ContactInfoAsHtml.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    [CustomValidators.UniquePersonValidation("PersK")]
    public string Email { get; set; }

    [Required]
    [StringLength(4)]
    public string EmailToUseTypeK { get; set; }

    [Required(AllowEmptyStrings = true)]
    public string EmailDupNotices { get; set; }


    [Required(AllowEmptyStrings = true)]
    public string EmailPermanent { get; set; }

    [Required]
    [StringLength(4)]
    public string EmailPermanentTypeK { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string Address { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string City { get; set; }

    /// <summary>
    /// Must be exactly two non-empty characters; CanModifyProfile compares it with the target's
    /// state for same-state editors.
    /// </summary>
    [Required(AllowEmptyStrings = false, ErrorMessage = "Please select a state")]
    [StringLength(2)]
    [MinLength(2)]
    public string StateK { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string Zip { get; set; }


    [Required(AllowEmptyStrings = true)]
    [StringLength(250)]
    public string OfficeHeldNow { get; set; }

    /// <summary>
    /// Required without AllowEmptyStrings, so an empty party key fails validation; the
    /// constructor's "-" passes.
    /// </summary>
    [Required]
    [StringLength(250)]
    public string PartyK { get; set; }


    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string NotesFromCandidate { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string NotesFromOrg { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string NotesContactLog { get; set; }


    [Required(AllowEmptyStrings = true)]
    [StringLength(1000)]
    public string PublicEmail { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(1000)]
    public string PublicPhone { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(1000)]
    public string OfficeEmail { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(1000)]
    public string OfficePhone { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgEduc { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgVocation { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgEndorse { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgPolHeld { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgPolSought { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgAffilOrgs { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(5000)]
    public string BgRefs { get; set; }

    [Required] public int Password { get; set; }

    [Required] public int ResetCode { get; set; }

    [Required] public DateTime ResetExpires { get; set; }

    [Required] public int PwConsecResetEmails { get; set; }

    [Required] public DateTime DeadlineExt { get; set; }

    /// <summary>
    /// Exposes DeadlineExt as a nullable value for forms that treat "no extension" as empty.
    /// </summary>
    public DateTime? DeadlineExtNullable
    {
        get
        {
            // Both sentinels count as unset, so a value written by the setter
            // (DateTimeUtil.MinDate) and the constructor default (DateTime.MinValue) both read
            // back as null.
            if (DeadlineExt == DateTimeUtil.MinDate || DeadlineExt == DateTime.MinValue)
                return null;

            return DeadlineExt;
        }
        set
        {
            // Null is stored as DateTimeUtil.MinDate because DeadlineExt is a non-nullable
            // Required column.
            if (value == null)
                DeadlineExt = DateTimeUtil.MinDate;
            else
                DeadlineExt = value.Value;
        }
    }

    [Required] public DateTime LastSignedIn { get; set; }

    [Required] public DateTime LastAnswered { get; set; }

    [Required] public DateTime LastScored { get; set; }

    [Required] public DateTime FirstScored { get; set; }

    public int? WasResearcherYear { get; set; }

    public int? WasPanelistYear { get; set; }

    public int? WasPanelChairYear { get; set; }

    public int? WasOversightYear { get; set; }

    /// <summary>
    /// RaceK and RaceSecK feed the "Not on Ballot" test in DisplayStatus and the incumbent
    /// comparisons further down.
    /// </summary>
    public int? RaceK { get; set; }

    public int? RaceSecK { get; set; }

    public int? RaceIncumbK { get; set; }

    public int? RaceWonK { get; set; }

    [Required] public int GradeFinalK { get; set; }

    [StringLength(10)] public string PartnerK { get; set; }

    public int? TrainingK { get; set; }

    [Required(AllowEmptyStrings = true)]
    [StringLength(50)]
    public string AgreedToBePanelist { get; set; }

    public int? ShowDisclaimer { get; set; }
    public bool? ShowQuestionnaireBlurb { get; set; }

    public bool NeverContactAgain { get; set; }
    /// <summary>
    /// A null Deceased is treated as false by DisplayStatus.
    /// </summary>
    public bool? Deceased { get; set; }
    /// <summary>
    /// In UpdateLegacyStatus a null CandidateOnBallot counts as not on the ballot.
    /// </summary>
    public bool? CandidateOnBallot { get; set; }

    /// <summary>
    /// Nullable, yet UpdateLegacyStatus and DisplayStatus cast it straight to the enum, which
    /// throws when it is null; the constructor sets it to None so a new object is safe to pass
    /// through them.
    /// </summary>
    public int? PersRecordTypeK { get; set; }
    public int? PersActiveTypeK { get; set; }

    public int? StaffPositionK { get; set; }
    public int? StaffOnboardingStatusK { get; set; }

    public int? CandidateTypeK { get; set; }

    public bool IsRunningMate { get; set; }
    public int? RunningMateCanK { get; set; }

    /// <summary>
    /// When loaded, DisplayPersType returns this model's Text instead of its built-in names.
    /// </summary>
    public PersonTypeModel PersonType { get; set; }

    /// <summary>
    /// The three collections start as empty lists, so ContactInfoAsHtml can loop over Addresses
    /// without a null check on a new object.
    /// </summary>
    public ICollection<AddrModel> Addresses { get; set; } = new List<AddrModel>();
    public ICollection<PersonQuestionnaireLinkModel> PersonQuestionnaireLinks { get; set; } = new List<PersonQuestionnaireLinkModel>();
    public ICollection<QuestionnaireAnswerModel> QuestionnaireAnswers { get; set; } = new List<QuestionnaireAnswerModel>();

    public PersActiveTypeModel PersActiveType { get; set; }
    public PersRecordTypeModel PersRecordType { get; set; }
    public StaffPositionModel StaffPosition { get; set; }
    public StaffOnboardingStatusModel StaffOnboardingStatus { get; set; }
    public CandidateTypeModel CandidateType { get; set; }
    /// <summary>
    /// No initializer, so PersUrlTypes is null until assigned.
    /// </summary>
    public List<PersUrlTypeLinkModel> PersUrlTypes { get; set; }
    public string ProfileImageUrl { get; set; }
    public bool IsSelected { get; set; }

    /// <summary>
    /// Recomputes the legacy PersTypeK from the newer status keys; call it after changing any of
    /// them so PersTypeK stays in step. Example: Staff, Active, Trained, Panelist gives
    /// StaffMember_ApprovedPanelist, while Candidate with type Withdrawn and CandidateOnBallot null
    /// gives Candidate_WithdrawnDeceasedNotOnBallot.
    /// </summary>
    public void UpdateLegacyStatus()
    {
        switch ((DbEnums.PersRecordType)PersRecordTypeK)
        {
            case DbEnums.PersRecordType.Staff:
                // Evaluated for every staff record before the active-type switch, so
                // StaffOnboardingStatusK must be non-null for staff even in branches that never
                // read statusK.
                DbEnums.StaffOnboardingStatus statusK = (DbEnums.StaffOnboardingStatus)StaffOnboardingStatusK;
                // Active types not listed here leave PersTypeK as it was.
                switch ((DbEnums.PersActiveType)PersActiveTypeK)
                {
                    case DbEnums.PersActiveType.Prospect:
                        PersTypeK = (int)DbEnums.PersType.StaffMember_ProspectiveNotInvited;
                        break;

                    case DbEnums.PersActiveType.Pending:
                        PersTypeK = (int)DbEnums.PersType.StaffMember_InvitedSurveyNotComplete;
                        break;

                    // For active staff the onboarding status decides; Approved and Accepted both
                    // map to StaffMember_ApprovedButNotTrained.
                    case DbEnums.PersActiveType.Active:
                        switch (statusK)
                        {
                            case DbEnums.StaffOnboardingStatus.Prospect:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_ProspectiveNotInvited;
                                break;

                            case DbEnums.StaffOnboardingStatus.Invited:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_InvitedSurveyNotComplete;
                                break;

                            case DbEnums.StaffOnboardingStatus.QuestionnaireCompleted:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_InvitedSurveyComplete;
                                break;

                            case DbEnums.StaffOnboardingStatus.Approved:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_ApprovedButNotTrained;
                                break;

                            case DbEnums.StaffOnboardingStatus.Disapproved:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_Disapproved;
                                break;

                            case DbEnums.StaffOnboardingStatus.Declined:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_DeclinedToBeStaff;
                                break;

                            case DbEnums.StaffOnboardingStatus.Accepted:
                                PersTypeK = (int)DbEnums.PersType.StaffMember_ApprovedButNotTrained;
                                break;

                            // Trained staff are mapped by position. Grassroots and None leave
                            // PersTypeK unchanged, as do positions not listed; Researcher and
                            // Employee share StaffMember_ApprovedTrained.
                            case DbEnums.StaffOnboardingStatus.Trained:
                                DbEnums.StaffPosition sp = (DbEnums.StaffPosition)StaffPositionK;
                                switch (sp)
                                {
                                    case DbEnums.StaffPosition.Grassroots:
                                    case DbEnums.StaffPosition.None:
                                        break;

                                    case DbEnums.StaffPosition.Panelist:
                                        PersTypeK = (int)DbEnums.PersType.StaffMember_ApprovedPanelist;
                                        break;

                                    case DbEnums.StaffPosition.OversightPanelist:
                                        PersTypeK = (int)DbEnums.PersType.StaffMember_OversightPanelist;
                                        break;

                                    case DbEnums.StaffPosition.Researcher:
                                        PersTypeK = (int)DbEnums.PersType.StaffMember_ApprovedTrained;
                                        break;

                                    case DbEnums.StaffPosition.Employee:
                                        PersTypeK = (int)DbEnums.PersType.StaffMember_ApprovedTrained;
                                        break;

                                    case DbEnums.StaffPosition.Manager:
                                        PersTypeK = (int)DbEnums.PersType.Administrator;
                                        break;

                                    case DbEnums.StaffPosition.Administrator:
                                        PersTypeK = (int)DbEnums.PersType.SuperAdministrator;
                                        break;

                                    case DbEnums.StaffPosition.Programmer:
                                        PersTypeK = (int)DbEnums.PersType.Programmer;
                                        break;
                                }

                                break;
                        }

                        break;

                    // Archived staff always become StaffMember_VeteranNotTrained, regardless of
                    // onboarding status or position.
                    case DbEnums.PersActiveType.Archive:
                        PersTypeK = (int)DbEnums.PersType.StaffMember_VeteranNotTrained;
                        break;
                }

                break;

            case DbEnums.PersRecordType.Candidate:
                DbEnums.CandidateType candidateType = (DbEnums.CandidateType)CandidateTypeK;
                switch (candidateType)
                {
                    // A candidate with no type yet is treated the same as a prospective one.
                    case DbEnums.CandidateType.None:
                    case DbEnums.CandidateType.Prospective:
                        PersTypeK = (int)DbEnums.PersType.Candidate_Prospective;
                        break;

                    case DbEnums.CandidateType.Announced:
                        PersTypeK = (int)DbEnums.PersType.Candidate_Announced;
                        break;

                    case DbEnums.CandidateType.Filed:
                        PersTypeK = (int)DbEnums.PersType.Candidate_Filed;
                        break;

                    // The conditional branches cast to byte because a conditional expression is
                    // not a constant and gets no implicit int-to-byte conversion; the plain (int)
                    // assignments elsewhere compile because each is a constant in byte range.
                    case DbEnums.CandidateType.Withdrawn:
                        PersTypeK = (CandidateOnBallot ?? false)
                            ? (byte)DbEnums.PersType.Candidate_WithdrawnStillOnBallot
                            : (byte)DbEnums.PersType.Candidate_WithdrawnDeceasedNotOnBallot;
                        break;

                    // Only an active record that is not running becomes Candidate_Former; any
                    // other active type maps to the withdrawn-or-deceased code.
                    case DbEnums.CandidateType.NotRunning:
                        PersTypeK = PersActiveTypeK == (int)DbEnums.PersActiveType.Active
                            ? (byte)DbEnums.PersType.Candidate_Former
                            : (byte)DbEnums.PersType.Candidate_WithdrawnDeceasedNotOnBallot;
                        break;

                    default:
                        PersTypeK = (int)DbEnums.PersType.Candidate_Prospective;
                        break;
                }

                break;

            case DbEnums.PersRecordType.Investor:
                PersTypeK = (int)DbEnums.PersType.Investor;
                break;

            // Record type None and any unlisted record type get the fixed code 11.
            case DbEnums.PersRecordType.None:
            default:
                PersTypeK = 11;
                break;
        }
    }

    /// <summary>
    /// sitePrefix is inserted as given in front of the host name; the file name is PersK padded to
    /// six digits, so PersK 42 gives 000042.jpg, while keys above 999999 keep all their digits.
    /// </summary>
    public string LegacyPhotoUrl(string sitePrefix)
        => $"https://{sitePrefix}images.candidate-photos.example/candidates/{PersK:D6}.jpg";

    public string PhotoFilePath
    {
        get
        {
            // An unset local folder yields "" rather than a bare relative file name.
            if (SystemUtil.ProfileImageLocalFolder.IsNullOrEmpty())
                return "";

            return $"{Path.Combine(SystemUtil.ProfileImageLocalFolder, $"{PersK:D6}.jpg")}";
        }
    }

    /// <summary>
    /// Same as PhotoFilePath but with a .png extension, for callers that check both forms.
    /// </summary>
    public string PhotoFilePathPng
    {
        get
        {
            if (SystemUtil.ProfileImageLocalFolder.IsNullOrEmpty())
                return "";

            return $"{Path.Combine(SystemUtil.ProfileImageLocalFolder, $"{PersK:D6}.png")}";
        }
    }

    /// <summary>
    /// Short log-style identity: LastFirst, then key and email in parentheses, ending in a space.
    /// </summary>
    public string PersInfo => $"{LastFirst} ({PersK}, {Email}) ";

    /// <summary>
    /// Builds an HTML fragment of three bold-headed lists: current contact details, permanent
    /// contact details and the other stored addresses. Each entry goes through the AppendItem
    /// extension with a value and a label; the 1000 passed to StringBuilder is only the starting
    /// capacity.
    /// </summary>
    public string ContactInfoAsHtml()
    {
        var sb = new StringBuilder(1000);
        sb.AppendFormat("<div style=font-weight:bold;>{0}</div>\r\n", "Primary Contact Info (to contact you now)");
        sb.Append("<ul>\r\n");
        sb.AppendItem(ContactNameTitle, "Contact Name & Title");
        // Labels come from the loaded AddrTypeModel navigations; when one is null the interpolated
        // label is an empty string.
        sb.AppendItem(PhoneToUse, $"{PhoneToUseType?.Text}");
        sb.AppendItem(Email, $"{EmailToUseType?.Text}");
        sb.AppendItem(EmailDupNotices, "Send copies of emails to " + Email);
        sb.Append("</ul>\r\n");
        sb.AppendFormat("<div style=font-weight:bold;>{0}</div>\r\n", "Permanent Contact Info (Primarily for future elections)");
        sb.Append("<ul>\r\n");
        sb.AppendItem(PhonePermanent, $"{PhonePermanentType?.Text}");
        sb.AppendItem(EmailPermanent, $"{EmailPermanentType?.Text}");
        // The postal parts are joined before the call, so an empty record still yields a value
        // such as ", , -- " built from the defaults.
        sb.AppendItem($"{Address}, {City}, {StateK} {Zip}", "(Select)");
        sb.Append("</ul>\r\n");
        sb.AppendFormat("<div style=font-weight:bold;>{0}</div>\r\n", "Other");
        sb.Append("<ul>\r\n");
        // Addresses whose type key begins with "x" or "--" are left out; AddrTypeK must be
        // non-null on each entry because StartsWith is called on it.
        foreach (var addrVM in Addresses)
            if (!addrVM.AddrTypeK.StartsWith("x") && !addrVM.AddrTypeK.StartsWith("--"))
                sb.AppendItem(addrVM.Text, $"{addrVM.AddressType?.Text}");

        sb.Append("</ul>\r\n");
        return sb.ToString();
    }

    #region Authorization

    /// <summary>
    /// Role links whose AuthorizationRole and its Authorizations must be loaded for the checks
    /// below.
    /// </summary>
    public List<PersAuthorizationRoleLinkModel> AuthorizationRoles { get; set; }

    /// <summary>
    /// Gathers the AccessLevelK of every authorization for the item across all roles and returns
    /// the numerically highest one, or NA when no role mentions the item. Example: one role grants
    /// level 1 and another level 2, so the result is the enum value 2.
    /// </summary>
    public DbEnums.AccessLevel AccessLevel(DbEnums.AuthorizationItem authItemK)
    {
        var allLevels = new List<int>();
        foreach (var roleVM in AuthorizationRoles)
        foreach (var auth in roleVM.AuthorizationRole.Authorizations.Where(x => x.AuthorizationItemK == (int)authItemK).ToList())
            allLevels.Add(auth.AccessLevelK);

        return allLevels.Count > 0 ? (DbEnums.AccessLevel)allLevels.Max() : DbEnums.AccessLevel.NA;
    }

    /// <summary>
    /// Checks run in order: HOME is always allowed; panelists and oversight panelists who are not
    /// trained are refused everything else; REPORTS_SiteStats is then allowed to all; otherwise any
    /// role granting the item at a level other than NA suffices.
    /// </summary>
    public bool IsAuthorized(DbEnums.AuthorizationItem authItemK)
    {
        if (authItemK == DbEnums.AuthorizationItem.HOME)
            return true;
        // This gate comes before the REPORTS_SiteStats shortcut, so an untrained panelist is
        // refused site stats too.
        if (IsPanelist || IsOversightPanelist)
            if (!IsOnboardingStatusTrained)
                return false;

        if (authItemK == DbEnums.AuthorizationItem.REPORTS_SiteStats)
            return true;

        // Matches on a.AuthorizationItem.AuthorizationItemK, so the AuthorizationItem navigation
        // of each authorization must be loaded, whereas AccessLevel reads a.AuthorizationItemK
        // directly.
        return AuthorizationRoles.Any(x => x.AuthorizationRole.Authorizations.Any(a => a.AuthorizationItem.AuthorizationItemK == (int)authItemK && a.AccessLevelK != (int)DbEnums.AccessLevel.NA));
    }

    /// <summary>
    /// Same HOME and training rules as IsAuthorized but with no site-stats shortcut, and true only
    /// when some role grants exactly RW.
    /// </summary>
    public bool IsAuthorizedRW(DbEnums.AuthorizationItem authItemK)
    {
        if (authItemK == DbEnums.AuthorizationItem.HOME)
            return true;
        if (IsPanelist || IsOversightPanelist)
            if (!IsOnboardingStatusTrained)
                return false;

        return AuthorizationRoles.Any(x => x.AuthorizationRole.Authorizations.Any(a => a.AuthorizationItem.AuthorizationItemK == (int)authItemK && a.AccessLevelK == (int)DbEnums.AccessLevel.RW));
    }

    /// <summary>
    /// True only when some role grants RO and none grants RW, so a person holding RO in one role
    /// and RW in another is reported as RW, not RO.
    /// </summary>
    public bool IsAuthorizedRO(DbEnums.AuthorizationItem authItemK)
    {
        if (authItemK == DbEnums.AuthorizationItem.HOME)
            return true;
        if (IsPanelist || IsOversightPanelist)
            if (!IsOnboardingStatusTrained)
                return false;

        return AuthorizationRoles.Any(x => x.AuthorizationRole.Authorizations.Any(a => a.AuthorizationItem.AuthorizationItemK == (int)authItemK && a.AccessLevelK == (int)DbEnums.AccessLevel.RO))
               && !IsAuthorizedRW(authItemK);
    }

    #endregion

    #region Authorization Methods

    /// <summary>
    /// A null target can never be modified.
    /// </summary>
    public bool CanModifyProfile(PersonModel workingOn)
    {
        if (workingOn == null)
            return false;

        return CanModifyProfile(workingOn.PersK, workingOn.StateK);
    }

    /// <summary>
    /// Order matters: a persK of 0 or the caller's own key passes before any authorization is read;
    /// others need PEOPLE_OtherProfiles, then either the all-states item or the same state.
    /// </summary>
    public bool CanModifyProfile(int persK, string stateK)
    {
        if (persK == 0)
            return true;

        if (persK == PersK)
            return true;

        // can the view the page
        if (!IsAuthorized(DbEnums.AuthorizationItem.PEOPLE_OtherProfiles))
            return false;

        // can modify all states
        if (IsAuthorized(DbEnums.AuthorizationItem.PEOPLE_OtherProfiles_AllStates))
            return true;

        // can modify only own state
        return StateK == stateK;
    }

    /// <summary>
    /// Unlike CanModifyProfile, a null target returns true here.
    /// </summary>
    public bool CanChangeProfileStatus(PersonModel workingOn)
    {
        if (workingOn == null)
            return true;

        return CanChangeProfileStatus(workingOn.PersK, workingOn.StaffPositionK, workingOn.StateK);
    }

    /// <summary>
    /// Programmers pass outright; everyone else must first be able to modify the profile, then be
    /// active staff whose position outranks the target's, or equals it with the same-position item.
    /// Example: position values 5 against 3 pass; 3 against 3 passes only with
    /// PEOPLE_OtherProfiles_Staff_SamePosition, which also applies when changing one's own status.
    /// </summary>
    public bool CanChangeProfileStatus(int persK, int? staffPositionK, string stateK)
    {
        //everything is allowed for Programmers
        if (IsProgrammer)
            return true;
        if (!CanModifyProfile(persK, stateK))
            return false;

        // A null target position counts as 0; if the caller's StaffPositionK is null the lifted
        // comparison is false.
        var higherPosition = StaffPositionK > staffPositionK.GetValueOrDefault();
        // Nullable equality, so two null positions are equal and fall back to the same-position
        // authorization.
        var samePosition = StaffPositionK == staffPositionK && IsAuthorized(DbEnums.AuthorizationItem.PEOPLE_OtherProfiles_Staff_SamePosition);
        return IsStaff && IsActive && (higherPosition || samePosition);
    }

    /// <summary>
    /// Creation needs both the page-view item and the create item; either one missing returns
    /// false.
    /// </summary>
    public bool CanCreateProfile()
    {
        // can the view the page
        if (!IsAuthorized(DbEnums.AuthorizationItem.PEOPLE_OtherProfiles))
            return false;

        // can create
        if (!IsAuthorized(DbEnums.AuthorizationItem.PEOPLE_Profile_Create))
            return false;

        return true;
    }

    /// <summary>
    /// Single-item checks that still carry IsAuthorized's HOME and panelist-training rules.
    /// </summary>
    public bool CanDeleteScorecards()
        => IsAuthorized(DbEnums.AuthorizationItem.RESEARCH_VoteRatings_Scorecards_Delete);

    public bool AllowedSpanish()
        => IsAuthorized(DbEnums.AuthorizationItem.GLOBAL_SPANISH);

    #endregion

    #region PersonTypes

    /// <summary>
    /// Builds "RecordType - ActiveType" and appends position and onboarding for staff, or candidate
    /// type for candidates. Example: an active trained panelist reads "Staff - Active - Panelist -
    /// Trained".
    /// </summary>
    public string DisplayStatus()
    {
        // ?? binds tighter than ?:, so this reads as (Deceased ?? false) ? " - Deceased" : "".
        var deceased = Deceased ?? false ? " - Deceased" : "";
        var value = $"{DisplayRecordType()} - {DisplayPersonActiveType()}";
        switch ((DbEnums.PersRecordType)PersRecordTypeK)
        {
            case DbEnums.PersRecordType.Staff:
                value = $"{value} - {DisplayStaffPosition()} - {DisplayStaffOnboardingStatus()}{deceased}";
                break;

            case DbEnums.PersRecordType.Candidate:
                // A candidate counts as not on the ballot only when both RaceK and RaceSecK are
                // null or 0.
                var notOnBallot = RaceK.GetValueOrDefault() != 0 || RaceSecK.GetValueOrDefault() != 0 ? "" : " - Not on Ballot";
                value = $"{value} - {DisplayCandidateType()}{notOnBallot}{deceased}";
                break;

            case DbEnums.PersRecordType.Investor:
                break;

            // Record type None or an unlisted value replaces the whole string with "Unknown",
            // dropping the active-type part already built.
            case DbEnums.PersRecordType.None:
            default:
                value = "Unknown";
                break;
        }

        return value;
    }

    /// <summary>
    /// Returns the loaded PersonType.Text when present, otherwise a built-in name for PersTypeK, or
    /// "Unknown (n)" for a code without a case.
    /// </summary>
    public string DisplayPersType()
    {
        var value = "Unknown";
        if (PersonType == null)
            switch ((DbEnums.PersType)PersTypeK)
            {
                case DbEnums.PersType.Select:
                    value = "Select";
                    break;

                case DbEnums.PersType.Candidate_Former:
                    value = "Candidate-Former";
                    break;

                case DbEnums.PersType.Candidate_Prospective:
                    value = "Candidate-Prospective";
                    break;

                case DbEnums.PersType.Candidate_Announced:
                    value = "Candidate-Announced";
                    break;

                case DbEnums.PersType.Candidate_Filed:
                    value = "Candidate-Filed";
                    break;

                case DbEnums.PersType.Candidate_WithdrawnDeceasedNotOnBallot:
                    value = "Candidate-Withdrawn/Deceased Not On Ballot";
                    break;

                case DbEnums.PersType.Candidate_WithdrawnStillOnBallot:
                    value = "Candidate-Withdrawn Still on Ballot";
                    break;

                case DbEnums.PersType.Candidate_DeceasedStillonBallot:
                    value = "Candidate-Deceased Still on Ballot";
                    break;

                case DbEnums.PersType.Investor:
                    value = "Investor";
                    break;

                case DbEnums.PersType.StaffMember_Former:
                    value = "StaffMember-Former";
                    break;

                case DbEnums.PersType.StaffMember_ProspectiveNotInvited:
                    value = "StaffMember-Prospective Not Invited";
                    break;

                case DbEnums.PersType.StaffMember_InvitedSurveyNotComplete:
                    value = "StaffMember-Invited Survey Not Complete";
                    break;

                case DbEnums.PersType.StaffMember_InvitedSurveyComplete:
                    value = "StaffMember-Invited Survey Complete";
                    break;

                case DbEnums.PersType.StaffMember_Disapproved:
                    value = "StaffMember-Disapproved";
                    break;

                case DbEnums.PersType.StaffMember_DeclinedToBeStaff:
                    value = "StaffMember-Declined To Be Staff";
                    break;

                case DbEnums.PersType.StaffMember_ApprovedButNotTrained:
                    value = "StaffMember-Approved But Not Trained";
                    break;

                case DbEnums.PersType.StaffMember_VeteranNotTrained:
                    value = "StaffMember-Veteran Not Trained";
                    break;

                case DbEnums.PersType.StaffMember_ApprovedTrained:
                    value = "StaffMember-Approved Trained";
                    break;

                case DbEnums.PersType.StaffMember_ApprovedPanelist:
                    value = "StaffMember-Approved Panelist";
                    break;

                case DbEnums.PersType.StaffMember_PanelChair:
                    value = "StaffMember-Panel Chair";
                    break;

                case DbEnums.PersType.StaffMember_OversightPanelistNotTrained:
                    value = "StaffMember-Oversight Panelist Not Trained";
                    break;

                case DbEnums.PersType.StaffMember_OversightPanelist:
                    value = "StaffMember-Oversight Panelist";
                    break;

                case DbEnums.PersType.Administrator:
                    value = "Administrator";
                    break;

                case DbEnums.PersType.SuperAdministrator:
                    value = "Super Administrator";
                    break;

                case DbEnums.PersType.Programmer:
                    value = "Programmer";
                    break;

                default:
                    value = $"Unknown ({PersTypeK})";
                    break;
            }
        else
            value = PersonType.Text;

        return value;
    }

    /// <summary>
    /// Prefers the loaded PersActiveType.Text; the fallback casts PersActiveTypeK directly, so it
    /// must be non-null when the navigation is absent.
    /// </summary>
    public string DisplayPersonActiveType()
    {
        var value = "Unknown";
        if (PersActiveType == null)
            switch ((DbEnums.PersActiveType)PersActiveTypeK)
            {
                case DbEnums.PersActiveType.Prospect:
                    value = "Prospect";
                    break;

                case DbEnums.PersActiveType.Pending:
                    value = "Pending";
                    break;

                case DbEnums.PersActiveType.Active:
                    value = "Active";
                    break;

                case DbEnums.PersActiveType.Archive:
                    value = "Archive";
                    break;

                default:
                    value = $"Unknown ({PersActiveTypeK})";
                    break;
            }
        else
            value = PersActiveType.Text;

        return value;
    }

    #endregion

    /// <summary>
    /// Investors and records with no type yield NotApplicable; a record has one record type, so at
    /// most one of the two tests can match.
    /// </summary>
    public DbEnums.EmailIfPersIs IfPersIs()
    {
        if (IsCandidate) return DbEnums.EmailIfPersIs.Candidate;
        if (IsStaff) return DbEnums.EmailIfPersIs.Staff;
        return DbEnums.EmailIfPersIs.NotApplicable;
    }

    #region PersActiveType

    /// <summary>
    /// Each test is a lifted comparison, so a null PersActiveTypeK makes all four false.
    /// </summary>
    public bool IsPropect => PersActiveTypeK == (int)DbEnums.PersActiveType.Prospect;
    public bool IsPending => PersActiveTypeK == (int)DbEnums.PersActiveType.Pending;
    public bool IsActive => PersActiveTypeK == (int)DbEnums.PersActiveType.Active;
    public bool IsArchive => PersActiveTypeK == (int)DbEnums.PersActiveType.Archive;

    #endregion

    #region PersRecordType

    /// <summary>
    /// Unlike the other Display methods, this one returns "Unknown" for a null key instead of
    /// casting it.
    /// </summary>
    public string DisplayRecordType()
    {
        var value = "Unknown";
        if (PersRecordType == null)
        {
            if (PersRecordTypeK == null)
                return value;

            switch ((DbEnums.PersRecordType)PersRecordTypeK)
            {
                case DbEnums.PersRecordType.Staff:
                    value = "Staff";
                    break;

                case DbEnums.PersRecordType.Candidate:
                    value = "Candidate";
                    break;

                case DbEnums.PersRecordType.Investor:
                    value = "Investor";
                    break;

                case DbEnums.PersRecordType.None:
                    value = "None";
                    break;

                default:
                    value = $"Unknown ({PersRecordTypeK})";
                    break;
            }
        }
        else
        {
            value = PersRecordType.Text;
        }

        return value;
    }

    /// <summary>
    /// Record-type tests used by the authorization and partner members; null gives false for all
    /// three.
    /// </summary>
    public bool IsStaff => PersRecordTypeK == (int)DbEnums.PersRecordType.Staff;
    public bool IsCandidate => PersRecordTypeK == (int)DbEnums.PersRecordType.Candidate;
    public bool IsInvestor => PersRecordTypeK == (int)DbEnums.PersRecordType.Investor;

    #endregion

    #region StaffPosition

    /// <summary>
    /// The fallback reads StaffPositionK.Value, so the key must be non-null when StaffPosition is
    /// not loaded.
    /// </summary>
    public string DisplayStaffPosition()
    {
        var value = "Unknown";
        if (StaffPosition == null)
            switch ((DbEnums.StaffPosition)StaffPositionK.Value)
            {
                case DbEnums.StaffPosition.Grassroots:
                    value = "Grassroots";
                    break;

                case DbEnums.StaffPosition.Panelist:
                    value = "Panelist";
                    break;

                case DbEnums.StaffPosition.OversightPanelist:
                    value = "Oversight Panelist";
                    break;

                case DbEnums.StaffPosition.Researcher:
                    value = "Researcher";
                    break;

                case DbEnums.StaffPosition.Employee:
                    value = "Employee";
                    break;

                case DbEnums.StaffPosition.Manager:
                    value = "Manager";
                    break;

                case DbEnums.StaffPosition.Administrator:
                    value = "Administrator";
                    break;

                case DbEnums.StaffPosition.Programmer:
                    value = "Programmer";
                    break;

                case DbEnums.StaffPosition.None:
                    value = "None";
                    break;

                default:
                    // An unlisted position on a candidate record is shown as "Candidate" rather
                    // than as an unknown code.
                    value = PersRecordTypeK == (int)DbEnums.PersRecordType.Candidate ? "Candidate" : $"Unknown ({StaffPositionK})";
                    break;
            }
        else
            value = StaffPosition.Text;

        return value;
    }

    /// <summary>
    /// Requires active, onboarding Trained or Approved, and the Programmer position;
    /// CanChangeProfileStatus lets such a person past every other check.
    /// </summary>
    public bool IsProgrammer
    {
        get
        {
            if (PersActiveTypeK != (int)DbEnums.PersActiveType.Active) return false;
            if (StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Trained
                && StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Approved)
                return false;

            return StaffPositionK == (int)DbEnums.StaffPosition.Programmer;
        }
    }

    /// <summary>
    /// Same active and onboarding gates, then accepts any position whose numeric value is at least
    /// Administrator's rather than one exact position.
    /// </summary>
    public bool IsAdministrator
    {
        get
        {
            if (PersActiveTypeK != (int)DbEnums.PersActiveType.Active) return false;
            if (StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Trained
                && StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Approved)
                return false;

            if (StaffPositionK < (int)DbEnums.StaffPosition.Administrator) return false;
            return true;
        }
    }

    /// <summary>
    /// Same gates as IsProgrammer, but for the Manager position exactly.
    /// </summary>
    public bool IsManager
    {
        get
        {
            if (PersActiveTypeK != (int)DbEnums.PersActiveType.Active) return false;
            if (StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Trained
                && StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Approved)
                return false;

            return StaffPositionK == (int)DbEnums.StaffPosition.Manager;
        }
    }

    /// <summary>
    /// These position tests ignore active type and onboarding status, so an archived or untrained
    /// panelist still counts as a panelist for the training gate in IsAuthorized.
    /// </summary>
    public bool IsEmployee => StaffPositionK == (int)DbEnums.StaffPosition.Employee;
    public bool IsResearcher => StaffPositionK == (int)DbEnums.StaffPosition.Researcher;

    public bool IsOversightPanelist => StaffPositionK == (int)DbEnums.StaffPosition.OversightPanelist;
    public bool IsPanelist => StaffPositionK == (int)DbEnums.StaffPosition.Panelist;
    public bool IsGrassroots => StaffPositionK == (int)DbEnums.StaffPosition.Grassroots;

    #endregion

    #region StaffOnboardingStatus

    /// <summary>
    /// A null key becomes -1 so it reaches the default branch instead of throwing; there candidates
    /// read "Candidate" and others "Unknown ()".
    /// </summary>
    public string DisplayStaffOnboardingStatus()
    {
        var value = "Unknown";
        if (StaffOnboardingStatus == null)
            switch ((DbEnums.StaffOnboardingStatus)(StaffOnboardingStatusK ?? -1))
            {
                case DbEnums.StaffOnboardingStatus.Prospect:
                    value = "Prospect";
                    break;

                case DbEnums.StaffOnboardingStatus.Invited:
                    value = "Invited";
                    break;

                case DbEnums.StaffOnboardingStatus.QuestionnaireCompleted:
                    value = "Questionnaire Completed";
                    break;

                case DbEnums.StaffOnboardingStatus.Approved:
                    value = "Approved";
                    break;

                case DbEnums.StaffOnboardingStatus.Disapproved:
                    value = "Disapproved";
                    break;

                case DbEnums.StaffOnboardingStatus.Declined:
                    value = "Declined";
                    break;

                case DbEnums.StaffOnboardingStatus.Accepted:
                    value = "Accepted";
                    break;

                case DbEnums.StaffOnboardingStatus.Trained:
                    value = "Trained";
                    break;

                default:
                    value = PersRecordTypeK == (int)DbEnums.PersRecordType.Candidate ? "Candidate" : $"Unknown ({StaffOnboardingStatusK})";
                    break;
            }
        else
            value = StaffOnboardingStatus.Text;

        return value;
    }

    /// <summary>
    /// Single-status tests; a null StaffOnboardingStatusK makes every one false.
    /// </summary>
    public bool IsOnboardingStatusPropect => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Prospect;
    public bool IsOnboardingStatusInvited => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Invited;

    public bool IsOnboardingStatusQuestionnaireCompleted => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.QuestionnaireCompleted;
    public bool IsOnboardingStatusApproved => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Approved;
    public bool IsOnboardingStatusDisapproved => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Disapproved;
    public bool IsOnboardingStatusDeclined => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Declined;
    public bool IsOnboardingStatusAccepted => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Accepted;
    public bool IsOnboardingStatusTrained => StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Trained;

    #endregion

    #region CandidateType

    /// <summary>
    /// Prefers the loaded CandidateType.Text; the fallback casts CandidateTypeK directly, so it
    /// must be non-null then, and unlisted values on staff records read "Staff".
    /// </summary>
    public string DisplayCandidateType()
    {
        var value = "Unknown";
        if (CandidateType == null)
            switch ((DbEnums.CandidateType)CandidateTypeK)
            {
                case DbEnums.CandidateType.Prospective:
                    value = "Prospective";
                    break;

                case DbEnums.CandidateType.Announced:
                    value = "Announced";
                    break;

                case DbEnums.CandidateType.Filed:
                    value = "Filed";
                    break;

                case DbEnums.CandidateType.Withdrawn:
                    value = "Withdrawn";
                    break;

                case DbEnums.CandidateType.NotRunning:
                    value = "NotRunning";
                    break;

                case DbEnums.CandidateType.None:
                    value = "None";
                    break;

                default:
                    value = PersRecordTypeK == (int)DbEnums.PersRecordType.Staff ? "Staff" : $"Unknown ({CandidateTypeK})";
                    break;
            }
        else
            value = CandidateType.Text;

        return value;
    }

    public bool IsCandidateProspective => CandidateTypeK == (int)DbEnums.CandidateType.Prospective;
    public bool IsCandidateAnnounced => CandidateTypeK == (int)DbEnums.CandidateType.Announced;
    public bool IsCandidateFiled => CandidateTypeK == (int)DbEnums.CandidateType.Filed;
    public bool IsCandidateWithdrawn => CandidateTypeK == (int)DbEnums.CandidateType.Withdrawn;
    public bool IsCandidateNotRunning => CandidateTypeK == (int)DbEnums.CandidateType.NotRunning;

    #endregion

    /// <summary>
    /// Requires a set incumbent race; for example RaceIncumbK 7 with RaceK 7 is true, while a null
    /// RaceIncumbK is false even when RaceK is also null.
    /// </summary>
    public bool IsIncumbent => RaceIncumbK != null && RaceK == RaceIncumbK;
    public bool IsIncumbentSecondRace => RaceIncumbK != null && RaceSecK == RaceIncumbK;

    public RaceModel PrimaryRace { get; set; }
    /// <summary>
    /// Empty when the race is not loaded or its key is 1 or less; a missing race falls back to 1
    /// through ??, which the test turns into "".
    /// </summary>
    public string PrimaryRaceName => (PrimaryRace?.RaceK ?? 1) <= 1 ? "" : PrimaryRace?.Text;
    public RaceModel SecondaryRace { get; set; }
    public string SecondaryRaceName => (SecondaryRace?.RaceK ?? 1) <= 1 ? "" : SecondaryRace?.Text;
    public RaceModel RaceWon { get; set; }
    public RaceModel RaceIncumbent { get; set; }
    public PoliticalPartyModel Party { get; set; }
    /// <summary>
    /// Null when Party is not loaded.
    /// </summary>
    public string PartyName => Party?.Text;
    public PersonModel RunningMate { get; set; }
    public PartnerModel Partner { get; set; }

    /// <summary>
    /// Only staff records qualify, whatever their status.
    /// </summary>
    public bool CanBePartnerContact()
    {
        if (PersRecordTypeK != (int)DbEnums.PersRecordType.Staff) return false;
        return true;
    }

    /// <summary>
    /// Requires active staff with onboarding Trained or Approved, not a programmer, and a non-empty
    /// partner key.
    /// </summary>
    public bool IsPartnerContact
    {
        get
        {
            if (PersRecordTypeK != (int)DbEnums.PersRecordType.Staff) return false;
            if (PersActiveTypeK != (int)DbEnums.PersActiveType.Active) return false;
            if (StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Trained
                && StaffOnboardingStatusK != (int)DbEnums.StaffOnboardingStatus.Approved)
                return false;
            if (StaffPositionK == (int)DbEnums.StaffPosition.Programmer) return false;
            // Upper-cases the key before comparing, so the fixed key in the code is excluded in
            // any letter case.
            if (PartnerK?.ToUpper() == "PRIVEMEX") return false;
            return !PartnerK.IsNullOrEmpty();
        }
    }

    /// <summary>
    /// Active staff with onboarding Accepted, Approved or Trained may manage partners if they hold
    /// PARTNER_Partner_Edit or already have a partner key; unlike IsPartnerContact, Accepted counts
    /// here.
    /// </summary>
    public bool CanManagePartners()
    {
        if (PersRecordTypeK == (int)DbEnums.PersRecordType.Staff)
        {
            if (PersActiveTypeK == (int)DbEnums.PersActiveType.Active)
            {
                // A null status becomes 0 through GetValueOrDefault before the Contains test
                // against the two listed values.
                if (StaffOnboardingStatusK == (int)DbEnums.StaffOnboardingStatus.Accepted
                    || new[] { (int)DbEnums.StaffOnboardingStatus.Approved, (int)DbEnums.StaffOnboardingStatus.Trained }.Contains(StaffOnboardingStatusK.GetValueOrDefault()))
                    return IsAuthorized(DbEnums.AuthorizationItem.PARTNER_Partner_Edit) || !PartnerK.IsNullOrEmpty();
            }
        }

        return false;
    }

    //db
    public USStateModel USState { get; set; }

    //calculated from questionnaire
    public double QuestionnairePercentComplete()
    {
        // Null or empty answers give 0 instead of dividing by zero.
        if (QuestionnaireAnswers == null || QuestionnaireAnswers.Count == 0) return 0;
        // Returns a fraction, not a percentage: 3 non-blank answers out of 4 gives 0.75. Each
        // answer's EnglishLanguage must be loaded because AnsText is read through it.
        return QuestionnaireAnswers.Where(a => !string.IsNullOrWhiteSpace(a.EnglishLanguage.AnsText)).Count() / (double)QuestionnaireAnswers.Count;
    }

    /// <summary>
    /// True for any onboarding status numerically at or below QuestionnaireCompleted, so a
    /// completed questionnaire still counts here; null gives false.
    /// </summary>
    public bool IncompleteStaffQuestionnaire => StaffOnboardingStatusK != null && StaffOnboardingStatusK <= (int)DbEnums.StaffOnboardingStatus.QuestionnaireCompleted;
    public List<SurveyQuesAnswer> SurveyQuesAnswers { get; set; }

    public TrainingModel Training { get; set; }

    /// <summary>
    /// Each list reads its text as rows of cols newline-separated cells, for example education as 3
    /// rows of 4 cells each.
    /// </summary>
    public List<string> BackgroundEducation => SplitBackgroundInformation(3, 4, BgEduc);
    public List<string> BackgroundVocation => SplitBackgroundInformation(4, 3, BgVocation);
    public List<string> BackgroundAffiliateOrganizations => SplitBackgroundInformation(8, 2, BgAffilOrgs);
    public List<string> BackgroundEndorsements => SplitBackgroundInformation(6, 1, BgEndorse);
    public List<string> BackgroundPoliticalOfficesHeld => SplitBackgroundInformation(2, 2, BgPolHeld);
    public List<string> BackgroundPoliticalOfficesSought => SplitBackgroundInformation(2, 2, BgPolSought);
    public List<string> BackgroundReferences => SplitBackgroundInformation(3, 3, BgRefs);

    /// <summary>
    /// Walks values line by line, joining up to cols non-blank lines per row with ", ", for at most
    /// rows rows; lines past rows times cols are dropped. Example with rows 2, cols 2 and
    /// "a\nb\n\nc\nd": row one is "a, b", row two skips the empty line and gives "c", and "d" is
    /// never read. values must be non-null because its Length is read; the constructor sets the
    /// background fields to "".
    /// </summary>
    private static List<string> SplitBackgroundInformation(int rows, int cols, string values)
    {
        var returnList = new List<string>();
        string combinedValues;
        int idxStart = 0;
        int idxCur;

        for (int row = 0; row < rows; row++)
        {
            combinedValues = "";
            for (int col = 0; col < cols; col++)
            {
                // Once idxStart passes the end, the remaining cells of every row are skipped.
                if (idxStart < values.Length)
                {
                    idxCur = values.IndexOf('\n', idxStart);
                    // The last line has no trailing newline, so the end of the string closes it.
                    if (idxCur < 0) idxCur = values.Length;
                    if (!string.IsNullOrWhiteSpace(values.Substring(idxStart, idxCur - idxStart)))
                        combinedValues += values.Substring(idxStart, idxCur - idxStart) + ", ";

                    idxStart = idxCur + 1;
                }
            }

            // Trim removes the trailing space and TrimEnd the comma left by the last ", ", turning
            // "a, b, " into "a, b"; commas at the end of the text itself are removed too.
            combinedValues = combinedValues.Trim().TrimEnd(',');
            if (!string.IsNullOrWhiteSpace(combinedValues))
                returnList.Add(combinedValues);
        }

        // Always returns at least one entry, so callers can render the list without an empty
        // check.
        if (returnList.Count == 0) returnList.Add("(None listed)");
        return returnList;
    }

    /// <summary>
    /// Adds an entry only when both the text and the url are non-blank.
    /// </summary>
    private void AddToWebsiteList(List<(string text, string url)> websiteList, string text, string url)
    {
        if (string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(url)) return;
        websiteList.Add((text, url));
    }

    /// <summary>
    /// Address-type models that supply the labels in ContactInfoAsHtml.
    /// </summary>
    public AddrTypeModel PhoneToUseType { get; set; }
    public AddrTypeModel PhonePermanentType { get; set; }
    public AddrTypeModel EmailToUseType { get; set; }
    public AddrTypeModel EmailPermanentType { get; set; }

    /// <summary>
    /// These related lists have no initializer and stay null until a caller assigns them.
    /// </summary>
    public List<PanelT> PanelMemberships { get; set; }
    public List<PersT> PanelMembers { get; set; }

    public CanEntryTimeT CanEntryTimeT { get; set; }
    public ICollection<CanScoreT> CacheCanScoreTs { get; set; }

    public List<DonByCanWithYearResult> DonationsFrom { get; set; }
    public List<DonByCanWithYearResult> DonationsTo { get; set; }

    public List<DonLegDirectResult> DonationsFromLegislators { get; set; }
    public List<DonLegDirectResult> DonationsToLegislators { get; set; }

    public List<ScoreQuestionModel> ScoreQuestions { get; set; }
    public List<ScoreCandidateModel> ScoreCandidates { get; set; }
}
