/*
 * Defines the Entity Framework Core context for the VG tables: one DbSet per entity type, plus a
 * model-building step for what convention cannot infer. OnModelCreating first links each language
 * entity to TranslationDataT through the shared Translation helper. That helper points a
 * four-column foreign key at a four-column alternate key on the translation table. The method then
 * gives required, non-key string properties an empty-string database default, and finally hands
 * the builder to OnModelCreatingPartial. The order matters: keys must exist before the default
 * pass checks IsKey, and the partial hook sees the model as built so far.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.Context;

public partial class VGContext : DbContext
{
    /// <summary>
    /// All provider and connection settings arrive through the options, and nothing in this class
    /// sets them, so whoever registers the context must supply them. The generic options type ties
    /// those settings to this context rather than to any other DbContext.
    /// </summary>
    public VGContext(DbContextOptions<VGContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each set lets callers query and track one entity type, and listing it here is enough for EF
    /// Core to add that type to the model that OnModelCreating walks. The sets are virtual, so a
    /// subclass or a mocking library can replace them.
    /// </summary>
    public virtual DbSet<AccessLevelN> AccessLevelNs { get; set; }

    public virtual DbSet<AccessN> AccessNs { get; set; }

    public virtual DbSet<AddrT> AddrTs { get; set; }

    public virtual DbSet<AddrTypeN> AddrTypeNs { get; set; }

    public virtual DbSet<AgreePanValsN> AgreePanValsNs { get; set; }

    public virtual DbSet<AnsL> AnsLs { get; set; }

    public virtual DbSet<AnsT> AnsTs { get; set; }

    public virtual DbSet<AnsTypeNT> AnsTypeNTs { get; set; }

    public virtual DbSet<ArticleCategoryN> ArticleCategoryNs { get; set; }

    /// <summary>
    /// ArticleL is wired to TranslationDataT six times, once per translated field. A single
    /// ArticleL row can therefore load up to six translation rows, each through a different
    /// navigation.
    /// </summary>
    public virtual DbSet<ArticleL> ArticleLs { get; set; }

    public virtual DbSet<ArticleT> ArticleTs { get; set; }

    public virtual DbSet<ArticleTagArticleR> ArticleTagArticleRs { get; set; }

    public virtual DbSet<ArticleTagL> ArticleTagLs { get; set; }

    public virtual DbSet<ArticleTagT> ArticleTagTs { get; set; }

    public virtual DbSet<AuthRolePositionOnboardingR> AuthRolePositionOnboardingRs { get; set; }

    public virtual DbSet<AuthorizationAreaN> AuthorizationAreaNs { get; set; }

    public virtual DbSet<AuthorizationItemN> AuthorizationItemNs { get; set; }

    public virtual DbSet<AuthorizationItemTypeAccessLevelR> AuthorizationItemTypeAccessLevelRs { get; set; }

    public virtual DbSet<AuthorizationItemTypeN> AuthorizationItemTypeNs { get; set; }

    public virtual DbSet<AuthorizationRoleN> AuthorizationRoleNs { get; set; }

    public virtual DbSet<AuthorizationT> AuthorizationTs { get; set; }

    public virtual DbSet<BallotMeasureEndorserR> BallotMeasureEndorserRs { get; set; }

    public virtual DbSet<BallotMeasureInfoTypeL> BallotMeasureInfoTypeLs { get; set; }

    public virtual DbSet<BallotMeasureInfoTypeN> BallotMeasureInfoTypeNs { get; set; }

    /// <summary>
    /// BallotMeasureL has the most translation links of any set here: seven, one per translated
    /// column, each with its own navigation pair on both sides.
    /// </summary>
    public virtual DbSet<BallotMeasureL> BallotMeasureLs { get; set; }

    public virtual DbSet<BallotMeasureNoteL> BallotMeasureNoteLs { get; set; }

    public virtual DbSet<BallotMeasureNoteT> BallotMeasureNoteTs { get; set; }

    public virtual DbSet<BallotMeasureNoteTypeN> BallotMeasureNoteTypeNs { get; set; }

    public virtual DbSet<BallotMeasureT> BallotMeasureTs { get; set; }

    public virtual DbSet<CandidateTypeN> CandidateTypeNs { get; set; }

    public virtual DbSet<CategoryL> CategoryLs { get; set; }

    public virtual DbSet<CategoryN> CategoryNs { get; set; }

    public virtual DbSet<ComPasswordN> ComPasswordNs { get; set; }

    public virtual DbSet<ControlTypeN> ControlTypeNs { get; set; }

    public virtual DbSet<CrmFormT> CrmFormTs { get; set; }

    public virtual DbSet<CultureInfoN> CultureInfoNs { get; set; }

    public virtual DbSet<DocLinkR> DocLinkRs { get; set; }

    public virtual DbSet<DocLinkT> DocLinkTs { get; set; }

    public virtual DbSet<DonPrevSearchT> DonPrevSearchTs { get; set; }

    public virtual DbSet<DonT> DonTs { get; set; }

    public virtual DbSet<DonTypeN> DonTypeNs { get; set; }

    public virtual DbSet<DonWeightN> DonWeightNs { get; set; }

    public virtual DbSet<ElecL> ElecLs { get; set; }

    public virtual DbSet<ElecPublishTypeN> ElecPublishTypeNs { get; set; }

    public virtual DbSet<ElecBoardAppointmentResultT> ElecBoardAppointmentResultTs { get; set; }

    public virtual DbSet<ElecT> ElecTs { get; set; }

    public virtual DbSet<ElecTypeN> ElecTypeNs { get; set; }

    public virtual DbSet<EmailCatN> EmailCatNs { get; set; }

    public virtual DbSet<EmailIfPersIsN> EmailIfPersIsNs { get; set; }

    public virtual DbSet<EmailSendToN> EmailSendToNs { get; set; }

    public virtual DbSet<EmailSubsCodeN> EmailSubsCodeNs { get; set; }

    public virtual DbSet<EmailSubsTypeN> EmailSubsTypeNs { get; set; }

    public virtual DbSet<EmailTemplateT> EmailTemplateTs { get; set; }

    public virtual DbSet<EndorserR> EndorserRs { get; set; }

    public virtual DbSet<EndorserStateR> EndorserStateRs { get; set; }

    public virtual DbSet<EndorserStatusN> EndorserStatusNs { get; set; }

    public virtual DbSet<EndorserT> EndorserTs { get; set; }

    public virtual DbSet<EventN> EventNs { get; set; }

    public virtual DbSet<ExportClientT> ExportClientTs { get; set; }

    public virtual DbSet<ExportSubscriberT> ExportSubscriberTs { get; set; }

    /// <summary>
    /// GradeCanL's translation foreign keys end in GradeK. Whatever column sits fourth in a
    /// Translation call plays the object role, whatever its name.
    /// </summary>
    public virtual DbSet<GradeCanL> GradeCanLs { get; set; }

    public virtual DbSet<GradeCanN> GradeCanNs { get; set; }

    public virtual DbSet<ImportanceN> ImportanceNs { get; set; }

    public virtual DbSet<IssueArticleL> IssueArticleLs { get; set; }

    public virtual DbSet<IssueArticleT> IssueArticleTs { get; set; }

    public virtual DbSet<LocDistTypeN> LocDistTypeNs { get; set; }

    public virtual DbSet<LogInvestT> LogInvestTs { get; set; }

    public virtual DbSet<LogPubRunT> LogPubRunTs { get; set; }

    public virtual DbSet<LogPubT> LogPubTs { get; set; }

    public virtual DbSet<MarketingEventT> MarketingEventTs { get; set; }

    public virtual DbSet<MostRecentlyViewedT> MostRecentlyViewedTs { get; set; }

    public virtual DbSet<NicknameN> NicknameNs { get; set; }

    public virtual DbSet<NoteL> NoteLs { get; set; }

    public virtual DbSet<NoteT> NoteTs { get; set; }

    public virtual DbSet<OfficeL> OfficeLs { get; set; }

    public virtual DbSet<OfficeLevelL> OfficeLevelLs { get; set; }

    public virtual DbSet<OfficeLevelN> OfficeLevelNs { get; set; }

    public virtual DbSet<OfficeT> OfficeTs { get; set; }

    public virtual DbSet<OfficeTypeN> OfficeTypeNs { get; set; }

    public virtual DbSet<PacMarkerT> PacMarkerTs { get; set; }

    public virtual DbSet<PanCommentT> PanCommentTs { get; set; }

    public virtual DbSet<PanelMemRT> PanelMemRTs { get; set; }

    public virtual DbSet<PanelistRaceRT> PanelistRaceRTs { get; set; }

    public virtual DbSet<PanelT> PanelTs { get; set; }

    public virtual DbSet<PanelistStateR> PanelistStateRs { get; set; }

    public virtual DbSet<PartnerGrOverT> PartnerGrOverTs { get; set; }

    public virtual DbSet<PartnerQuesExcT> PartnerQuesExcTs { get; set; }

    public virtual DbSet<PartnerReferCodeT> PartnerReferCodeTs { get; set; }

    public virtual DbSet<PartnerStateR> PartnerStateRs { get; set; }

    public virtual DbSet<PartnerT> PartnerTs { get; set; }

    public virtual DbSet<PartnerTypeN> PartnerTypeNs { get; set; }

    public virtual DbSet<PartyN> PartyNs { get; set; }

    public virtual DbSet<PersActiveTypeN> PersActiveTypeNs { get; set; }

    public virtual DbSet<PersAuthorizationRoleR> PersAuthorizationRoleRs { get; set; }

    public virtual DbSet<PersProfileImageT> PersProfileImageTs { get; set; }

    public virtual DbSet<PersRecordTypeN> PersRecordTypeNs { get; set; }

    public virtual DbSet<PersSurveyT> PersSurveyTs { get; set; }

    public virtual DbSet<PersT> PersTs { get; set; }

    public virtual DbSet<PersTypeN> PersTypeNs { get; set; }

    public virtual DbSet<PersUrlTypeR> PersUrlTypeRs { get; set; }

    public virtual DbSet<PostCardCreativeT> PostCardCreativeTs { get; set; }

    public virtual DbSet<PostCardLandingPageT> PostCardLandingPageTs { get; set; }

    public virtual DbSet<PostCardMailingAddressT> PostCardMailingAddressTs { get; set; }

    public virtual DbSet<PostCardPremiumT> PostCardPremiumTs { get; set; }

    public virtual DbSet<PostCardPremiumTypeN> PostCardPremiumTypeNs { get; set; }

    public virtual DbSet<PostcardPagenamN> PostcardPagenamNs { get; set; }

    public virtual DbSet<QuesL> QuesLs { get; set; }

    public virtual DbSet<QuesT> QuesTs { get; set; }

    public virtual DbSet<QuestionAnswerL> QuestionAnswerLs { get; set; }

    public virtual DbSet<QuestionAnswerN> QuestionAnswerNs { get; set; }

    public virtual DbSet<QuestionAnswerTagL> QuestionAnswerTagLs { get; set; }

    public virtual DbSet<QuestionAnswerTagQuestionAnswerR> QuestionAnswerTagQuestionAnswerRs { get; set; }

    public virtual DbSet<QuestionAnswerTagT> QuestionAnswerTagTs { get; set; }

    public virtual DbSet<QuestionnaireAgreementTermT> QuestionnaireAgreementTermTs { get; set; }

    public virtual DbSet<QuestionnaireAgreementTermTypeN> QuestionnaireAgreementTermTypeNs { get; set; }

    public virtual DbSet<QuestionnaireContentT> QuestionnaireContentTs { get; set; }

    public virtual DbSet<RaceL> RaceLs { get; set; }

    public virtual DbSet<RaceT> RaceTs { get; set; }

    public virtual DbSet<ReportResultT> ReportResultTs { get; set; }

    public virtual DbSet<ScoreCanT> ScoreCanTs { get; set; }

    public virtual DbSet<ScoreQuesT> ScoreQuesTs { get; set; }

    public virtual DbSet<SignupFormLocationN> SignupFormLocationNs { get; set; }

    public virtual DbSet<SignupFormT> SignupFormTs { get; set; }

    public virtual DbSet<SingletonT> SingletonTs { get; set; }

    public virtual DbSet<StaffOnboardingStatusN> StaffOnboardingStatusNs { get; set; }

    public virtual DbSet<StaffPositionN> StaffPositionNs { get; set; }

    public virtual DbSet<StateElectionDataL> StateElectionDataLs { get; set; }

    public virtual DbSet<StateElectionDataT> StateElectionDataTs { get; set; }

    public virtual DbSet<StateNT> StateNTs { get; set; }

    public virtual DbSet<StoreItemT> StoreItemTs { get; set; }

    public virtual DbSet<SurveyQuesR> SurveyQuesRs { get; set; }

    public virtual DbSet<SurveyT> SurveyTs { get; set; }

    public virtual DbSet<TVVisitorsByPartnerYearT> TVVisitorsByPartnerYearTs { get; set; }

    public virtual DbSet<TrainingT> TrainingTs { get; set; }

    public virtual DbSet<TranslatableFieldN> TranslatableFieldNs { get; set; }

    public virtual DbSet<TranslatableTableN> TranslatableTableNs { get; set; }

    /// <summary>
    /// This is the shared principal for every translation relationship. Its rows are matched by
    /// TranslatableTableK, TranslatableFieldK, CultureInfoK and ObjectIntK. The alternate key built
    /// in Translation makes that combination unique, so two rows cannot hold the same field of the
    /// same object in the same culture.
    /// </summary>
    public virtual DbSet<TranslationDataT> TranslationDataTs { get; set; }

    public virtual DbSet<UrlTypeN> UrlTypeNs { get; set; }

    public virtual DbSet<VRatingGradeN> VRatingGradeNs { get; set; }

    public virtual DbSet<VRatingOrgT> VRatingOrgTs { get; set; }

    public virtual DbSet<VRatingRT> VRatingRTs { get; set; }

    public virtual DbSet<VRatingScorecardT> VRatingScorecardTs { get; set; }

    public virtual DbSet<VRatingTypeN> VRatingTypeNs { get; set; }

    public virtual DbSet<VRatingWeightN> VRatingWeightNs { get; set; }

    public virtual DbSet<VoterPageT> VoterPageTs { get; set; }

    public virtual DbSet<VoterPartT> VoterPartTs { get; set; }

    public virtual DbSet<VoterWebContentKeyValuePairN> VoterWebContentKeyValuePairNs { get; set; }

    public virtual DbSet<VoterWebContentN> VoterWebContentNs { get; set; }

    public virtual DbSet<VotingDistrictSuffixN> VotingDistrictSuffixNs { get; set; }

    public virtual DbSet<WeightN> WeightNs { get; set; }

    public virtual DbSet<WinnerStatusL> WinnerStatusLs { get; set; }

    public virtual DbSet<WinnerStatusN> WinnerStatusNs { get; set; }

    /// <summary>
    /// Steps run in this order: relationships, then the default pass, then the partial hook.
    /// Because the Translation calls come first, IsKey already reports TranslationDataT's four
    /// alternate-key properties as keys, and the pass skips them. With the default set, EF Core
    /// leaves such a column out of an INSERT while the property still holds null, the CLR default
    /// for strings, so the database writes '' instead.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // A language row reaches each of its translations by the translation's natural key: the
        // table, the field its key column holds, the culture and the object.
        Translation<AnsL>(modelBuilder, l => l.TranslationDataT, t => t.AnsLs, l => new { l.TranslatableTableK, l.AnsTextK, l.CultureInfoK, l.AnsK });
        // ArticleL gets one call per translated field, because EF Core cannot share a navigation
        // between two relationships. Every call reuses TranslatableTableK, CultureInfoK and
        // ArticleK; only the field column in second place changes.
        Translation<ArticleL>(modelBuilder, l => l.TranslationDataT, t => t.ArticleLTranslationDataTs, l => new { l.TranslatableTableK, l.TitleK, l.CultureInfoK, l.ArticleK });
        Translation<ArticleL>(modelBuilder, l => l.TranslationDataT1, t => t.ArticleLTranslationDataT1s, l => new { l.TranslatableTableK, l.SubtitleK, l.CultureInfoK, l.ArticleK });
        Translation<ArticleL>(modelBuilder, l => l.TranslationDataT2, t => t.ArticleLTranslationDataT2s, l => new { l.TranslatableTableK, l.ContentsK, l.CultureInfoK, l.ArticleK });
        Translation<ArticleL>(modelBuilder, l => l.TranslationDataT3, t => t.ArticleLTranslationDataT3s, l => new { l.TranslatableTableK, l.NewsTeaserK, l.CultureInfoK, l.ArticleK });
        Translation<ArticleL>(modelBuilder, l => l.TranslationDataT4, t => t.ArticleLTranslationDataT4s, l => new { l.TranslatableTableK, l.SocialMediaTeaserK, l.CultureInfoK, l.ArticleK });
        // Here the navigation named TranslationDataTNavigation belongs to TwitterTeaserK.
        // Navigation names map to fields only through these calls, so look the pairing up here
        // rather than inferring it from the suffix.
        Translation<ArticleL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.ArticleLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.TwitterTeaserK, l.CultureInfoK, l.ArticleK });
        Translation<ArticleTagL>(modelBuilder, l => l.TranslationDataT, t => t.ArticleTagLs, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.ArticleTagK });
        Translation<BallotMeasureInfoTypeL>(modelBuilder, l => l.TranslationDataT, t => t.BallotMeasureInfoTypeLs, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.BallotMeasureInfoTypeK });
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataT, t => t.BallotMeasureLTranslationDataTs, l => new { l.TranslatableTableK, l.AlertK, l.CultureInfoK, l.BallotMeasureK });
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataT1, t => t.BallotMeasureLTranslationDataT1s, l => new { l.TranslatableTableK, l.TermForAcceptK, l.CultureInfoK, l.BallotMeasureK });
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataT2, t => t.BallotMeasureLTranslationDataT2s, l => new { l.TranslatableTableK, l.TermForRejectK, l.CultureInfoK, l.BallotMeasureK });
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataT3, t => t.BallotMeasureLTranslationDataT3s, l => new { l.TranslatableTableK, l.WhatItMeansAcceptK, l.CultureInfoK, l.BallotMeasureK });
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataT4, t => t.BallotMeasureLTranslationDataT4s, l => new { l.TranslatableTableK, l.WhatItMeansK, l.CultureInfoK, l.BallotMeasureK });
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataT5, t => t.BallotMeasureLTranslationDataT5s, l => new { l.TranslatableTableK, l.WhatItMeansRejectK, l.CultureInfoK, l.BallotMeasureK });
        // Example: take a BallotMeasureL row with TranslatableTableK = a, BallotLanguageK = f,
        // CultureInfoK = c and BallotMeasureK = o. Through TranslationDataTNavigation it loads the
        // TranslationDataT row with TranslatableTableK = a, TranslatableFieldK = f, CultureInfoK =
        // c and ObjectIntK = o.
        Translation<BallotMeasureL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.BallotMeasureLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.BallotLanguageK, l.CultureInfoK, l.BallotMeasureK });
        Translation<BallotMeasureNoteL>(modelBuilder, l => l.TranslationDataT, t => t.BallotMeasureNoteLs, l => new { l.TranslatableTableK, l.NoteK, l.CultureInfoK, l.BallotMeasureNoteK });
        Translation<CategoryL>(modelBuilder, l => l.TranslationDataT, t => t.CategoryLs, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.CategoryK });
        // ElecL uses three navigations: TranslationDataT for ElecAlertK, TranslationDataT1 for
        // ElecNoteK and TranslationDataTNavigation for ElecPresidentialNoteK.
        Translation<ElecL>(modelBuilder, l => l.TranslationDataT, t => t.ElecLTranslationDataTs, l => new { l.TranslatableTableK, l.ElecAlertK, l.CultureInfoK, l.ElecK });
        Translation<ElecL>(modelBuilder, l => l.TranslationDataT1, t => t.ElecLTranslationDataT1s, l => new { l.TranslatableTableK, l.ElecNoteK, l.CultureInfoK, l.ElecK });
        Translation<ElecL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.ElecLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.ElecPresidentialNoteK, l.CultureInfoK, l.ElecK });
        Translation<GradeCanL>(modelBuilder, l => l.TranslationDataT, t => t.GradeCanLTranslationDataTs, l => new { l.TranslatableTableK, l.DescriptionK, l.CultureInfoK, l.GradeK });
        Translation<GradeCanL>(modelBuilder, l => l.TranslationDataT1, t => t.GradeCanLTranslationDataT1s, l => new { l.TranslatableTableK, l.JudicialMeaningK, l.CultureInfoK, l.GradeK });
        Translation<GradeCanL>(modelBuilder, l => l.TranslationDataT2, t => t.GradeCanLTranslationDataT2s, l => new { l.TranslatableTableK, l.MeaningK, l.CultureInfoK, l.GradeK });
        // GradeCanL's fourth link, JudicialDescriptionK, uses TranslationDataTNavigation, while
        // JudicialMeaningK uses TranslationDataT1. Neither the field order nor the suffix
        // numbering follows any alphabetical pattern.
        Translation<GradeCanL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.GradeCanLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.JudicialDescriptionK, l.CultureInfoK, l.GradeK });
        Translation<IssueArticleL>(modelBuilder, l => l.TranslationDataT, t => t.IssueArticleLTranslationDataTs, l => new { l.TranslatableTableK, l.BibleVerseK, l.CultureInfoK, l.IssueArticleK });
        Translation<IssueArticleL>(modelBuilder, l => l.TranslationDataT1, t => t.IssueArticleLTranslationDataT1s, l => new { l.TranslatableTableK, l.DemocraticPartyPlatformK, l.CultureInfoK, l.IssueArticleK });
        Translation<IssueArticleL>(modelBuilder, l => l.TranslationDataT2, t => t.IssueArticleLTranslationDataT2s, l => new { l.TranslatableTableK, l.RepublicanPartyPlatformK, l.CultureInfoK, l.IssueArticleK });
        // IssueArticleL's TitleK goes through TranslationDataT3, whereas ArticleL's TitleK goes
        // through TranslationDataT. The same field name can sit behind different suffixes on
        // different entities.
        Translation<IssueArticleL>(modelBuilder, l => l.TranslationDataT3, t => t.IssueArticleLTranslationDataT3s, l => new { l.TranslatableTableK, l.TitleK, l.CultureInfoK, l.IssueArticleK });
        Translation<IssueArticleL>(modelBuilder, l => l.TranslationDataT4, t => t.IssueArticleLTranslationDataT4s, l => new { l.TranslatableTableK, l.WhatTheBibleSaysK, l.CultureInfoK, l.IssueArticleK });
        Translation<IssueArticleL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.IssueArticleLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.BodyK, l.CultureInfoK, l.IssueArticleK });
        Translation<NoteL>(modelBuilder, l => l.TranslationDataT, t => t.NoteLs, l => new { l.TranslatableTableK, l.NoteTextK, l.CultureInfoK, l.NoteK });
        Translation<OfficeL>(modelBuilder, l => l.TranslationDataT, t => t.OfficeLs, l => new { l.TranslatableTableK, l.OfficeLevelAlertK, l.CultureInfoK, l.OfficeK });
        Translation<OfficeLevelL>(modelBuilder, l => l.TranslationDataT, t => t.OfficeLevelLs, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.OfficeLevelK });
        // For QuesL, TranslationDataT carries EmptyMsgK and TranslationDataTNavigation carries
        // TextK.
        Translation<QuesL>(modelBuilder, l => l.TranslationDataT, t => t.QuesLTranslationDataTs, l => new { l.TranslatableTableK, l.EmptyMsgK, l.CultureInfoK, l.QuesK });
        Translation<QuesL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.QuesLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.QuesK });
        // QAK is the object column here. Because it sits fourth, it pairs with ObjectIntK on
        // TranslationDataT.
        Translation<QuestionAnswerL>(modelBuilder, l => l.TranslationDataT, t => t.QuestionAnswerLTranslationDataTs, l => new { l.TranslatableTableK, l.AnswerK, l.CultureInfoK, l.QAK });
        Translation<QuestionAnswerL>(modelBuilder, l => l.TranslationDataTNavigation, t => t.QuestionAnswerLTranslationDataTNavigations, l => new { l.TranslatableTableK, l.QuestionK, l.CultureInfoK, l.QAK });
        Translation<QuestionAnswerTagL>(modelBuilder, l => l.TranslationDataT, t => t.QuestionAnswerTagLs, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.QuestionAnswerTagK });
        Translation<RaceL>(modelBuilder, l => l.TranslationDataT, t => t.RaceLs, l => new { l.TranslatableTableK, l.RaceAlertK, l.CultureInfoK, l.RaceK });
        Translation<StateElectionDataL>(modelBuilder, l => l.TranslationDataT, t => t.StateElectionDataLs, l => new { l.TranslatableTableK, l.StateCoverageBlurbK, l.CultureInfoK, l.StateElectionDataK });
        // A new language entity needs its own call in this list, with the anonymous type kept in
        // table, field, culture, object order and an inverse collection on TranslationDataT that
        // no other relationship uses.
        Translation<WinnerStatusL>(modelBuilder, l => l.TranslationDataT, t => t.WinnerStatusLs, l => new { l.TranslatableTableK, l.TextK, l.CultureInfoK, l.WinnerStatusK });

        // Required text columns default to an empty string, so a row whose model leaves one out
        // still saves, as in the other contexts.
        foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(e => e.GetProperties())
                     .Where(p => p.ClrType == typeof(string) && !p.IsNullable && !p.IsKey()))
            property.SetDefaultValueSql("('')");

        // This runs after the default pass, so configuration here overrides anything above. The
        // pass never sees a string property or entity added here, and a property turned into a key
        // here keeps the '' default it was already given.
        OnModelCreatingPartial(modelBuilder);
    }

    /// <summary>
    /// Composite foreign keys pair with the principal key by position, not by name. The members of
    /// foreignKey map, in order, to TranslatableTableK, TranslatableFieldK, CultureInfoK and
    /// ObjectIntK, and paired types must be compatible or model building throws. The arguments are
    /// expression trees because the fluent API reads member names from them. The class constraint
    /// is required by ModelBuilder.Entity&lt;T&gt;.
    /// </summary>
    private static void Translation<TLanguage>(ModelBuilder modelBuilder, Expression<Func<TLanguage, TranslationDataT>> navigation,
        Expression<Func<TranslationDataT, IEnumerable<TLanguage>>> inverse, Expression<Func<TLanguage, object>> foreignKey) where TLanguage : class
    {
        // The principal columns are not TranslationDataT's primary key, so HasPrincipalKey
        // declares them as an alternate key. Every call names the same four properties, so EF Core
        // reuses that one key rather than adding another, yet each call still creates a separate
        // relationship with its own navigation pair.
        modelBuilder.Entity<TLanguage>().HasOne(navigation).WithMany(inverse).HasForeignKey(foreignKey)
            .HasPrincipalKey(t => new { t.TranslatableTableK, t.TranslatableFieldK, t.CultureInfoK, t.ObjectIntK });
    }

    /// <summary>
    /// Lets another part of this partial class add model configuration without editing this method.
    /// If no other part supplies a body, the call in OnModelCreating does nothing.
    /// </summary>
    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
