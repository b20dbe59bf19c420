/*
 * Declares the numeric codes the data layer uses for categories, statuses, permissions, email and
 * event kinds, page identifiers and translation slots. Each is a public enum nested in the static
 * class DbEnums and is reached as DbEnums.Name. There are no methods, fields or shared state, only
 * explicit integer values. The number, not the name or the position in the list, is what a value
 * means, so changing one remaps whatever already holds the old number. Several enums have no
 * member at 0, so a default-initialised variable of those types holds an undefined value.
 */
namespace PRIVEMEX.Data.Libs;

/// <summary>
/// All storage enum values in one file.
/// </summary>
public static class DbEnums
{
	/// <summary>
	/// Values climb in steps of ten from NA at 0 to HA at 30, so a test such as level &gt;=
	/// AccessLevel.RW is true for RW and HA only, and a default value is NA.
	/// </summary>
	public enum AccessLevel
	{
		NA = 0,
		RO = 10,
		RW = 20,
		HA = 30
	}
	
	/// <summary>
	/// All sits at 0, so an unset ArticleCategory reads as All; the real categories start at 10 and
	/// step by 10.
	/// </summary>
	public enum ArticleCategory
	{
		All = 0,
		NewsArticle = 10,
		EducationArticle = 20,
		PressRelease = 30,
		SchoolBoard = 40,
	}
	
	/// <summary>
	/// Each area number times 100 gives the matching block head in AuthorizationItem for GLOBAL,
	/// for SETUP through AUTH, and for PROGRAMMER: SETUP 10 gives 1000, AUTH 110 gives 11000 and
	/// PROGRAMMER 900 gives 90000. HOME breaks this, since 5 times 100 is 500 while
	/// AuthorizationItem.HOME is 100. VOTER_SITE 80 lines up by number with the item named VOTER at
	/// 8000.
	/// </summary>
	public enum AuthorizationArea
	{
		GLOBAL = 0,
		HOME = 5,
		SETUP = 10,
		RESEARCH = 20,
		REPORTS = 30,
		ELECTION = 40,
		LOGS = 50,
		PEOPLE = 60,
		PARTNER = 70,
		VOTER_SITE = 80,
		TOOLS = 90,
		ADMIN = 100,
		AUTH = 110,
		PROGRAMMER = 900,
	}
	
	/// <summary>
	/// The numbers nest by range: a block head such as SETUP at 1000 starts a thousand, a screen
	/// such as SETUP_Elections at 1600 starts a hundred, and its actions sit in the last digits.
	/// Many actions end in 2 for add or create, 4 for edit, 6 for copy and 8 for delete, though not
	/// all; SETUP_Panels, for example, runs its actions from 1710 to 1750 in tens. A new action can
	/// usually take a free number inside its parent's span without renumbering neighbours.
	/// </summary>
	public enum AuthorizationItem
	{
		/// <summary>
		/// The GLOBAL members take 0 to 14, below HOME at 100, so they lie outside every area's
		/// block; GLOBAL at 0 is also this enum's default value.
		/// </summary>
		GLOBAL = 0,
		GLOBAL_ANY_STAFF = 1,
		FreePass = 2,
		SiteWideFreePass = 3,
		GLOBAL_SPANISH = 14,

		/// <summary>
		/// HOME and its dashboard items use 100 to 170, the one block that does not start at its
		/// area number times 100.
		/// </summary>
		HOME = 100,
		HOME_Dashboard = 105,
		HOME_Dashboard_Elections = 110,
		HOME_Dashboard_Previews = 120,
		HOME_Dashboard_Bots = 130,
		HOME_Dashboard_CiceroUsed = 140,
		HOME_Dashboard_CiceroRemaining = 150,
		HOME_Dashboard_RecentUsers = 160,
		HOME_Dashboard_StatsSiteVisits = 170,

		/// <summary>
		/// SETUP_Elections steps its own actions by ten, from 1610 to 1670, and then puts race and
		/// ballot measure actions in the 1680s and 1690s, where the 2, 4 and 8 endings return.
		/// Further on, SETUP_URL_Link_Type at 1910 sits inside the 1900 span that SETUP_Meetings
		/// heads.
		/// </summary>
		SETUP = 1000,
		SETUP_Sitewide = 1100,
		SETUP_States = 1200,
		SETUP_Weights = 1300,
		SETUP_Questionnaire = 1400,
		SETUP_Questionnaire_Questions = 1410,
		SETUP_Questionnaire_QuestionsAdd = 1412,
		SETUP_Questionnaire_QuestionsEdit = 1414,
		SETUP_Questionnaire_QuestionsDelete = 1418,
		SETUP_Questionnaire_Questionnaire = 1420,
		SETUP_Questionnaire_QuestionnaireAdd = 1422,
		SETUP_Questionnaire_QuestionnaireEdit = 1424,
		SETUP_Questionnaire_QuestionnaireCopy = 1426,
		SETUP_Questionnaire_QuestionnaireArchive = 1428,
		SETUP_NewElectionYear = 1500,
		SETUP_Elections = 1600,
		SETUP_Elections_Add = 1610,
		SETUP_Elections_Edit = 1620,
		SETUP_Elections_Copy = 1630,
		SETUP_Elections_Delete = 1640,
		SETUP_Elections_ClearNew = 1650,
		SETUP_Elections_ReadyToPublish = 1660,
		SETUP_Elections_VotingDistrict = 1670,
		SETUP_Elections_Race_Add = 1682,
		SETUP_Elections_Race_Edit = 1684,
		SETUP_Elections_Race_Delete = 1688,
		SETUP_Elections_BallotMeasure_Add = 1692,
		SETUP_Elections_BallotMeasure_Edit = 1694,
		SETUP_Elections_BallotMeasure_Delete = 1698,
		SETUP_Panels = 1700,
		SETUP_Panels_Add = 1710,
		SETUP_Panels_Edit = 1720,
		SETUP_Panels_AssignPanelists = 1730,
		SETUP_Panels_Delete = 1740,
		SETUP_Panels_AssignRaces = 1750,
		SETUP_EmailTemplates = 1800,
		SETUP_EmailTemplates_Add = 1810,
		SETUP_EmailTemplates_Edit = 1820,
		SETUP_EmailTemplates_Copy = 1830,
		SETUP_EmailTemplates_Delete = 1840,
		SETUP_EmailTemplates_AutomaticEdit = 1850,
		SETUP_EmailTemplates_Password = 1860,
		SETUP_Meetings = 1900,
		SETUP_Meetings_Add = 1902,
		SETUP_Meetings_Edit = 1904,
		SETUP_Meetings_Delete = 1908,
		SETUP_URL_Link_Type = 1910,
		SETUP_URL_Link_Type_Add = 1912,
		SETUP_URL_Link_Type_Edit = 1914,
		SETUP_URL_Link_Type_Delete = 1916,		

		RESEARCH = 2000,
		RESEARCH_VoteRatings = 2100,
		RESEARCH_VoteRatings_EnterRatings = 2110,
		RESEARCH_VoteRatings_Organization = 2120,
		/// <summary>
		/// This group leaves the digit pattern at its start: Add is 2121 and SetActive 2122, while
		/// Edit and Delete return to 2124 and 2128.
		/// </summary>
		RESEARCH_VoteRatings_Organization_Add = 2121,
		RESEARCH_VoteRatings_Organization_SetActive = 2122,
		RESEARCH_VoteRatings_Organization_Edit = 2124,
		RESEARCH_VoteRatings_Organization_Delete = 2128,
		RESEARCH_VoteRatings_Scorecards = 2130,
		RESEARCH_VoteRatings_Scorecards_Add = 2132,
		RESEARCH_VoteRatings_Scorecards_Edit = 2134,
		RESEARCH_VoteRatings_Scorecards_Delete = 2138,
		RESEARCH_VoteRatings_Delete = 2190,
		RESEARCH_Candidates = 2200,
		RESEARCH_Candidates_UpdateWinners = 2270,
		RESEARCH_DonorMatching = 2300,
		RESEARCH_DisplayNames = 2400,
		RESEARCH_DisplayNames_VerifyContributions = 2410,
		RESEARCH_BallotMeasure = 2500,
		RESEARCH_BallotMeasure_ScoreAny = 2502,
		RESEARCH_BallotMeasure_ScoreOnPanel = 2504,
		RESEARCH_BallotMeasure_UpdateStatus = 2506,

		/// <summary>
		/// Each ballot measure sub-area takes one ten between 2510 and 2590, with Create, Edit,
		/// Copy and Delete at 2, 4, 6 and 8 of that ten. Endorsements at 2560 has only a Change
		/// action, at 2562.
		/// </summary>
		RESEARCH_BallotMeasure_Arguments = 2510,
		RESEARCH_BallotMeasure_Arguments_Create = 2512,
		RESEARCH_BallotMeasure_Arguments_Edit = 2514,
		RESEARCH_BallotMeasure_Arguments_Copy = 2516,
		RESEARCH_BallotMeasure_Arguments_Delete = 2518,

		RESEARCH_BallotMeasure_FinancialSourceDocuments = 2520,
		RESEARCH_BallotMeasure_FinancialSourceDocuments_Create = 2522,
		RESEARCH_BallotMeasure_FinancialSourceDocuments_Edit = 2524,
		RESEARCH_BallotMeasure_FinancialSourceDocuments_Copy = 2526,
		RESEARCH_BallotMeasure_FinancialSourceDocuments_Delete = 2528,

		RESEARCH_BallotMeasure_InfoFromOtherSources = 2530,
		RESEARCH_BallotMeasure_InfoFromOtherSources_Create = 2532,
		RESEARCH_BallotMeasure_InfoFromOtherSources_Edit = 2534,
		RESEARCH_BallotMeasure_InfoFromOtherSources_Copy = 2536,
		RESEARCH_BallotMeasure_InfoFromOtherSources_Delete = 2538,
		
		RESEARCH_BallotMeasure_PanelComments = 2540,
		RESEARCH_BallotMeasure_PanelComments_Create = 2542,
		RESEARCH_BallotMeasure_PanelComments_Edit = 2544,
		RESEARCH_BallotMeasure_PanelComments_Copy = 2546,
		RESEARCH_BallotMeasure_PanelComments_Delete = 2548,

		RESEARCH_BallotMeasure_Endorsements = 2560,
		RESEARCH_BallotMeasure_Endorsements_Change = 2562,
		
		RESEARCH_BallotMeasure_AnyNote = 2590,
		RESEARCH_BallotMeasure_AnyNote_Create = 2592,
		RESEARCH_BallotMeasure_AnyNote_Edit = 2594,
		RESEARCH_BallotMeasure_AnyNote_Copy = 2596,
		RESEARCH_BallotMeasure_AnyNote_Delete = 2598,
		/// <summary>
		/// This member lacks the RESEARCH prefix, yet its value 2599 lies in the 2000 to 2999
		/// research range, straight after the ballot measure note actions, so a check that a value
		/// falls between 2000 and 2999 includes it.
		/// </summary>
		PrivemexDesigner_BallotMeasure_AddEdit_All = 2599,
		RESEARCH_Endorsements = 2600,
		RESEARCH_Endorsements_EndoringOrganizations = 2610,
		RESEARCH_Endorsements_Detail = 2620,
		RESEARCH_Endorsements_Detail_Edit = 2624,
		RESEARCH_Endorsements_Detail_Delete = 2628,
		RESEARCH_Endorsements_Delete = 2690,
		RESEARCH_CandidateMatching = 2700,
		RESEARCH_CandidateScoring = 2800,
		RESEARCH_CandidateScoring_ViewPhone = 2802,
		RESEARCH_CandidateScoring_AssignGrade = 2804,
		RESEARCH_CandidateScoring_AssignOverallGrade = 2806,
		RESEARCH_CandidateScoring_AnyCandidate = 2808,
		RESEARCH_CandidateScoring_ShowPanelEvalPopup = 2810,
		RESEARCH_CandidateScoring_DisplayPanelEval = 2812,

		RESEARCH_CandidateScoring_AnyNote = 2820,
		RESEARCH_CandidateScoring_AnyNote_Create = 2822,
		RESEARCH_CandidateScoring_AnyNote_Edit = 2824,
		RESEARCH_CandidateScoring_AnyNote_Copy = 2826,
		RESEARCH_CandidateScoring_AnyNote_Delete = 2828,
		
		RESEARCH_CandidateScoring_VoteRatings = 2830,
		RESEARCH_CandidateScoring_SelectedDonations = 2840,
		RESEARCH_CandidateScoring_ProjectedVoteRatings = 2850,
		
		/// <summary>
		/// The group starts under the short name FinSourceDocs at 2860 and 2861, while its create,
		/// edit, copy and delete members at 2862 to 2868 use the long name
		/// FinancialSourceDocuments, so a search on one name finds only part of the group.
		/// </summary>
		RESEARCH_CandidateScoring_FinSourceDocs = 2860,
		RESEARCH_CandidateScoring_FinSourceDocs_Score = 2861,
		
		RESEARCH_CandidateScoring_FinancialSourceDocuments_Create = 2862,
		RESEARCH_CandidateScoring_FinancialSourceDocuments_Edit = 2864,
		RESEARCH_CandidateScoring_FinancialSourceDocuments_Copy = 2866,
		RESEARCH_CandidateScoring_FinancialSourceDocuments_Delete = 2868,

		RESEARCH_CandidateScoring_Endorsements = 2870,
		RESEARCH_CandidateScoring_Endorsements_Change = 2871,

		RESEARCH_CandidateScoring_SocialMedia = 2880,
		RESEARCH_CandidateScoring_SocialMedia_Score = 2881,

		RESEARCH_CandidateScoring_InfoFromOtherSources = 2900,
		RESEARCH_CandidateScoring_InfoFromOtherSources_Score = 2901,
		RESEARCH_CandidateScoring_InfoFromOtherSources_Create = 2902,
		RESEARCH_CandidateScoring_InfoFromOtherSources_Edit = 2904,
		RESEARCH_CandidateScoring_InfoFromOtherSources_Copy = 2906,
		RESEARCH_CandidateScoring_InfoFromOtherSources_Delete = 2908,
		
		RESEARCH_CandidateScoring_PanelComments = 2910,
		RESEARCH_CandidateScoring_PanelComments_Create = 2912,
		RESEARCH_CandidateScoring_PanelComments_Edit = 2914,
		RESEARCH_CandidateScoring_PanelComments_Copy = 2916,
		RESEARCH_CandidateScoring_PanelComments_Delete = 2918,
		
		/// <summary>
		/// PanelArchive at 2920 is singular, while its Edit and Copy members at 2924 and 2926 use
		/// PanelArchives.
		/// </summary>
		RESEARCH_CandidateScoring_PanelArchive = 2920,
		RESEARCH_CandidateScoring_PanelArchives_Edit = 2924,
		RESEARCH_CandidateScoring_PanelArchives_Copy = 2926,
		/// <summary>
		/// In this ten, Edit at 2933 and Score at 2935 take odd endings, and ViewBackground takes
		/// 2934, the slot an edit holds elsewhere.
		/// </summary>
		RESEARCH_CandidateScoring_Questionnaire = 2930,
		RESEARCH_CandidateScoring_Questionnaire_Annotate = 2932,
		RESEARCH_CandidateScoring_Questionnaire_Edit = 2933,
		RESEARCH_CandidateScoring_ViewBackground = 2934,
		RESEARCH_CandidateScoring_Questionnaire_Score = 2935,
		RESEARCH_CandidateScoring_Questionnaire_Copy = 2936,
		RESEARCH_CandidateScoring_Questionnaire_Delete = 2938,

		REPORTS = 3000,
		REPORTS_Run = 3100,
		REPORTS_Review = 3200,
		REPORTS_SiteStats = 3300,

		/// <summary>
		/// The List, Research and Rating hundreds share one shape: Preview at 10, then its Create,
		/// Publish and Delete at 12, 14 and 16, then Publish at 20. For List that is 4110, 4112,
		/// 4114, 4116 and 4120.
		/// </summary>
		ELECTION = 4000,
		ELECTION_List = 4100,
		ELECTION_List_Preview = 4110,
		ELECTION_List_Preview_Create = 4112,
		ELECTION_List_Preview_Publish = 4114,
		ELECTION_List_Preview_Delete = 4116,
		ELECTION_List_Publish = 4120,
		ELECTION_Research = 4200,
		ELECTION_Research_Preview = 4210,
		ELECTION_Research_Preview_Create = 4212,
		ELECTION_Research_Preview_Publish = 4214,
		ELECTION_Research_Preview_Delete = 4216,
		ELECTION_Research_Publish = 4220,
		ELECTION_Rating = 4300,
		ELECTION_Rating_Preview = 4310,
		ELECTION_Rating_Preview_Create = 4312,
		ELECTION_Rating_Preview_Publish = 4314,
		ELECTION_Rating_Preview_Delete = 4316,
		ELECTION_Rating_Publish = 4320,
		
		LOGS = 5000,
		LOGS_CreatePreview = 5100,
		LOGS_Export = 5110,
		LOGS_MasterEvent = 5200,
		LOGS_Error = 5300,
		
		PEOPLE = 6000,
		PEOPLE_OwnProfile = 6100,
		PEOPLE_OtherProfiles = 6200,
		PEOPLE_OtherProfiles_Candidate = 6202,
		PEOPLE_OtherProfiles_Staff = 6204,
		PEOPLE_OtherProfiles_Staff_SamePosition = 6206,
		PEOPLE_OtherProfiles_AllStates = 6210,
		PEOPLE_OtherProfiles_Meeting_OnboardingStatus = 6220,
		PEOPLE_OtherProfiles_RecordType_Edit = 6230,
		PEOPLE_OtherProfiles_StaffPosition_Edit = 6240,
		PEOPLE_OtherProfiles_OnboardingStatus_Edit = 6250,
		PEOPLE_OtherProfiles_ActiveType_Edit = 6260,
		PEOPLE_OtherProfiles_CandidateType_Edit = 6270,
		PEOPLE_OtherProfiles_PanelistsStatus = 6280,
		PEOPLE_OtherProfiles_PanelistsStatus_Set = 6282,
		PEOPLE_OtherProfiles_PanelistsStatus_States = 6284,
		PEOPLE_OtherProfiles_PanelistsStatus_Memberships = 6286,
		PEOPLE_OtherProfiles_NeverContactAgain = 6290,
		PEOPLE_Profile = 6300,
		PEOPLE_Profile_Image = 6310,
		PEOPLE_Profile_Image_Edit = 6314,
		PEOPLE_Profile_Image_Delete = 6318,
		PEOPLE_Profile_Create = 6320,
		PEOPLE_Profile_RecordInfo = 6330,
		PEOPLE_Profile_ProfileInfo = 6340,
		PEOPLE_Profile_Links = 6350,
		PEOPLE_Profile_MainContact = 6360,
		PEOPLE_Profile_PermanentContact = 6370,
		PEOPLE_Profile_VotingAddress = 6380,
		PEOPLE_Profile_OtherContact = 6390,
		/// <summary>
		/// These candidate members move in single steps from 6392 to 6395, filling the gap between
		/// OtherContact at 6390 and Import at 6400.
		/// </summary>
		PEOPLE_Profile_CandidateRace = 6392,
		PEOPLE_Profile_Candidate_ExtendedSurveyDeadline = 6393,
		PEOPLE_Profile_Candidate_EnableQuestionnaireDisclaimer = 6394,
		PEOPLE_Profile_ManageDocuments = 6395,
		PEOPLE_Profile_Import = 6400,
		PEOPLE_SendEmail = 6500,
		PEOPLE_Questionnaire = 6600,
		PEOPLE_Questionnaire_Answers_Edit = 6610,
		PEOPLE_Questionnaire_Background_Edit = 6620,
		PEOPLE_Authorization_Roles = 6700,
		PEOPLE_Authorization_Roles_Edit = 6710,
		PEOPLE_Authorization_Roles_Same = 6720,
		PEOPLE_Authorization_Roles_Self = 6730,
		PEOPLE_Tabs = 6800,
		PEOPLE_Tabs_Logs = 6810,
		PEOPLE_Tabs_Questionnaire = 6820,
		PEOPLE_Tabs_Emails = 6830,
		PEOPLE_Tabs_MajorDonors = 6840,
		PEOPLE_Tabs_PriorRaces = 6850,
		/// <summary>
		/// The ContactLog and PermanentNote tens at 6910 and 6920 repeat the Add, Edit, Copy and
		/// Delete endings 2, 4, 6 and 8 of the notes block above them.
		/// </summary>
		PEOPLE_Notes = 6900,
		PEOPLE_Notes_Add = 6902,
		PEOPLE_Notes_Edit = 6904,
		PEOPLE_Notes_Copy = 6906,
		PEOPLE_Notes_Delete = 6908,
		PEOPLE_Notes_ContactLog = 6910,
		PEOPLE_Notes_ContactLog_Add = 6912,
		PEOPLE_Notes_ContactLog_Edit = 6914,
		PEOPLE_Notes_ContactLog_Copy = 6916,
		PEOPLE_Notes_ContactLog_Delete = 6918,
		PEOPLE_Notes_PermanentNote = 6920,
		PEOPLE_Notes_PermanentNote_Add = 6922,
		PEOPLE_Notes_PermanentNote_Edit = 6924,
		PEOPLE_Notes_PermanentNote_Copy = 6926,
		PEOPLE_Notes_PermanentNote_Delete = 6928,

		PARTNER = 7000,
		PARTNER_Partners = 7100,
		PARTNER_Partner_Create = 7102,
		PARTNER_Partner_Edit = 7104,
		PARTNER_Partner_Delete = 7108,
		
		/// <summary>
		/// The head is named VOTER here but VOTER_SITE in AuthorizationArea; the names differ, yet
		/// 8000 still equals 80 times 100.
		/// </summary>
		VOTER = 8000,
		VOTER_NewsArticles = 8100,
		VOTER_NewsArticles_Add = 8102,
		VOTER_NewsArticles_Edit = 8104,
		VOTER_NewsArticles_Delete = 8108,
		VOTER_PressReleases = 8200,
		VOTER_PressReleases_Add = 8202,
		VOTER_PressReleases_Edit = 8204,
		VOTER_PressReleases_Delete = 8208,
		VOTER_SchoolBoard = 8300,
		VOTER_FAQ = 8400,
		VOTER_FAQ_Add = 8402,
		VOTER_FAQ_Edit = 8404,
		VOTER_FAQ_Delete = 8408,
		VOTER_FAQ_General = 8410,
		VOTER_FAQ_General_Add = 8412,
		VOTER_FAQ_General_Edit = 8414,
		VOTER_FAQ_General_Delete = 8418,
		VOTER_FAQ_CE = 8420,
		VOTER_FAQ_CE_Add = 8422,
		VOTER_FAQ_CE_Edit = 8424,
		VOTER_FAQ_CE_Delete = 8428,
		VOTER_SignupForms = 8500,
		/// <summary>
		/// Manage at 8510 and ManageLocations at 8520 start the two tens that hold the form
		/// actions, 8512 to 8518, and the location actions, 8522 to 8528.
		/// </summary>
		VOTER_SignupForms_Manage = 8510,
		VOTER_SignupForms_Add = 8512,
		VOTER_SignupForms_Edit = 8514,
		VOTER_SignupForms_Copy = 8516,
		VOTER_SignupForms_Delete = 8518,
		VOTER_SignupForms_ManageLocations = 8520,
		VOTER_SignupForms_Locations_Add = 8522,
		VOTER_SignupForms_Locations_Edit = 8524,
		VOTER_SignupForms_Locations_Delete = 8528,
		VOTER_MarketingForms = 8600,
		VOTER_MarketingForms_Add = 8602,
		VOTER_MarketingForms_Edit = 8604,
		VOTER_MarketingForms_Delete = 8608,
		/// <summary>
		/// The acquisition members have no hundred of their own. AcquisitionEvent takes 8650 to
		/// 8658 and AcquisitionAddress 8660 to 8668, inside the 8600 span that VOTER_MarketingForms
		/// starts; VOTER_StoreItems at 8850 likewise sits inside the 8800 span.
		/// </summary>
		VOTER_AcquisitionEvent_Manage = 8650,
		VOTER_AcquisitionEvent_Add = 8652,
		VOTER_AcquisitionEvent_Edit = 8654,
		VOTER_AcquisitionEvent_Copy = 8656,
		VOTER_AcquisitionEvent_Delete = 8658,
		VOTER_AcquisitionAddress_Manage = 8660,
		VOTER_AcquisitionAddress_Add = 8662,
		VOTER_AcquisitionAddress_Export = 8664,
		VOTER_AcquisitionAddress_Delete = 8668,
		VOTER_WebContent = 8700,
		VOTER_WebContent_Add = 8702,
		VOTER_WebContent_Edit = 8704,
		VOTER_WebContent_Delete = 8708,
		VOTER_IssueArticles = 8800,
		VOTER_IssueArticles_Add = 8802,
		VOTER_IssueArticles_Edit = 8804,
		VOTER_IssueArticles_Delete = 8808,
		VOTER_StoreItems = 8850,
		VOTER_StoreItems_Add = 8852,
		VOTER_StoreItems_Edit = 8854,
		VOTER_StoreItems_Delete = 8858,
		VOTER_PostCard = 8900,
		VOTER_PostCard_Premium = 8910,
		VOTER_PostCard_Premium_Add = 8912,
		VOTER_PostCard_Premium_Edit = 8914,
		VOTER_PostCard_Premium_Delete = 8918,
		VOTER_PostCard_Landing = 8920,
		VOTER_PostCard_Landing_Add = 8922,
		VOTER_PostCard_Landing_Edit = 8924,
		VOTER_PostCard_Landing_Delete = 8928,
		VOTER_PostCard_Creative = 8930,
		VOTER_PostCard_Creative_Add = 8932,
		VOTER_PostCard_Creative_Edit = 8934,
		VOTER_PostCard_Creative_Delete = 8938,
		VOTER_PostCard_Address = 8940,
		VOTER_PostCard_Report = 8950,
		
		TOOLS = 9000,
		TOOLS_Styles = 9100,
		TOOLS_PartnerLogo = 9200,
		TOOLS_VotingDistricts = 9300,
		/// <summary>
		/// The subscriber members run in tens from 9410 to 9440 under TOOLS_Subscriber at 9400,
		/// each with a Delete at 8 of its ten.
		/// </summary>
		TOOLS_Subscriber = 9400,
		TOOLS_EmailSubscriber = 9410,
		TOOLS_EmailSubscriber_Delete = 9418,
		TOOLS_EmailSubscriberPendingUpdate = 9420,
		TOOLS_EmailSubscriberPendingUpdate_Delete = 9428,
		TOOLS_MarketingEvent = 9430,
		TOOLS_MarketingEvent_Delete = 9438,
		TOOLS_PostcardMailing = 9440,
		TOOLS_PostcardMailing_Delete = 9448,
		
		ADMIN = 10000,
		ADMIN_CrmForms = 10100,
		ADMIN_CrmForms_Add = 10102,
		ADMIN_CrmForms_Edit = 10104,
		ADMIN_CrmForms_Delete = 10108,
		ADMIN_WebBot = 10200,
		ADMIN_DocumentManagement = 10300,
		ADMIN_DocumentManagement_Upload = 10310,
		ADMIN_DocumentManagement_Edit = 10320,
		ADMIN_DocumentManagement_Archive = 10330,
		/// <summary>
		/// The document categories step by two from Any at 10340 to PTM at 10356, and Spanish
		/// follows at 10357, one step later.
		/// </summary>
		ADMIN_DocumentManagement_Any = 10340,
		ADMIN_DocumentManagement_Brochures = 10342,
		ADMIN_DocumentManagement_Collateral = 10344,
		ADMIN_DocumentManagement_Flyers = 10346,
		ADMIN_DocumentManagement_JobDescriptions = 10348,
		ADMIN_DocumentManagement_Legal = 10350,
		ADMIN_DocumentManagement_PressReleases = 10352,
		ADMIN_DocumentManagement_PSAs = 10354,
		ADMIN_DocumentManagement_PTM = 10356,
		ADMIN_DocumentManagement_Spanish = 10357,
		
		AUTH = 11000,
		AUTH_Role = 11100,
		AUTH_Role_Add = 11102,
		AUTH_Role_Edit = 11104,
		AUTH_Role_Copy = 11106,
		AUTH_Role_Delete = 11108,
		AUTH_Role_AddMissing = 11120,
		AUTH_Role_EditAutomatic = 11130,
		/// <summary>
		/// One member per authorization area other than GLOBAL, from Home at 11205 to Programmer at
		/// 11290; only the Admin member is spelled AUTH_Items_Admin.
		/// </summary>
		AUTH_Item = 11200,
		AUTH_Item_Home = 11205,
		AUTH_Item_Setup = 11210,
		AUTH_Item_Research = 11215,
		AUTH_Item_Reports = 11220,
		AUTH_Item_Election = 11225,
		AUTH_Item_Logs = 11230,
		AUTH_Item_People = 11240,
		AUTH_Item_Partner = 11250,
		AUTH_Item_Voter = 11260,
		AUTH_Item_Tools = 11265,
		AUTH_Items_Admin = 11270,
		AUTH_Item_Auth = 11275,
		AUTH_Item_Programmer = 11290,
		AUTH_User = 11300,

		/// <summary>
		/// The largest value, apart from the 0 to 11300 run, is 90000, which is
		/// AuthorizationArea.PROGRAMMER 900 times 100.
		/// </summary>
		PROGRAMMER = 90000,
	}

	/// <summary>
	/// NA at 0 is the default. The other two are plain numbers, not bit flags.
	/// </summary>
	public enum AuthorizationItemType
	{
		NA = 0,
		Tri_State = 10,
		Two_State = 20
	}
	
	/// <summary>
	/// A ballot measure's grade folded into its leaning.
	/// </summary>
	public enum BallotMeasureGrade
	{
		/// <summary>
		/// The signed values put the two leanings on opposite sides of NoGrade at 0, so the sign
		/// alone tells them apart and default(BallotMeasureGrade) is NoGrade.
		/// </summary>
		Liberal = -1,
		NoGrade = 0,
		Conservative = 1
	}
	
	/// <summary>
	/// No member sits at 0, so Enum.IsDefined is false for an unset value. The names recur in QuesT
	/// with other numbers: FinancialSourceDocuments is 20 here but 13 there, FromOtherSources 30
	/// against 9, and PanComments 40 against 8. Converting between the two enums must therefore go
	/// by name, not by cast.
	/// </summary>
	public enum BallotMeasureInfoType
	{
		Arguments = 10,
		FinancialSourceDocuments = 20,
		FromOtherSources = 30,
		PanComments = 40,
	}
	
	/// <summary>
	/// No member sits at 0, so an unset value is neither Con, Pro nor Neutral.
	/// </summary>
	public enum BallotMeasureNoteType
	{
		Con = 10,
		Pro = 20,
		Neutral = 30,
	}
	
	/// <summary>
	/// None at 0 is the default. These numbers do not line up with the candidate entries of
	/// PersType: Filed is 30 here but PersType.Candidate_Filed is 4, so a cast between the two
	/// gives the wrong member.
	/// </summary>
	public enum CandidateType
	{
		None = 0,
		Prospective = 10,
		Announced = 20,
		Filed = 30,
		Withdrawn = 40,
		NotRunning = 50,
	}
	
	/// <summary>
	/// Eight scattered values between 67 and 89 and no member at 0, so a default value matches no
	/// control type.
	/// </summary>
	public enum ControlType
	{
		CheckBoxList = 67,
		DropDownList = 68,
		YesNoExplain = 69,
		HorizontalRadio = 72,
		OtherInfo = 73,
		Text = 84,
		VerticalRadio = 86,
		YesNoOnly = 89,
	}
	
	/// <summary>
	/// Donation is 0 and is therefore what an unset field holds.
	/// </summary>
	public enum CrmFormType
	{
		Donation = 0,
		Signup = 1,
		Events = 2
	}

	/// <summary>
	/// NotReviewed sits below zero at -1, so default(CrmSyncStatus) is New and not NotReviewed,
	/// which must be set explicitly. Missing, Error and Testing sit at 98 and up, so a test status
	/// &gt;= Missing matches all three and none of the values from -1 to 3.
	/// </summary>
	public enum CrmSyncStatus
	{
		NotReviewed = -1,

		New = 0,
		Confirmed = 1,
		Imported = 2,
		Synced = 3,

		Missing = 98,
		Error = 99,
		
		// ReSharper disable once IdentifierTypo
		Testing = 100,
    }
	
	/// <summary>
	/// No member sits at 0. The values spread unevenly from 20 to 120, with 75, 85, 95, 98 and 103
	/// between the tens.
	/// </summary>
	public enum DonType
	{
		NationalAdvocacyOrganization = 20,
		StateAdvocacyOrganization = 40,
		MultiCityAdvocacyOrganization = 50,
		LocalAdvocacyOrganization = 60,
		AssociationPAC = 70,
		CandidateCandidatePAC = 75,
		CorporatePAC = 80,
		ElectedOfficialElectedOfficialPAC = 85,
		LeadershipPAC = 90,
		MultiCandidatePAC = 95,
		SuperPAC = 98,
		PartyPAC = 100,
		FormerElectedOfficial = 103,
		Person = 105,
		DoNotDisplay = 110,
		Other = 120
	}
	
	/// <summary>
	/// Contiguous from 0 to 4, with Active as the default.
	/// </summary>
	public enum ElecDisplayType
	{
		Active = 0,
		Results = 1,
		Historical = 2,
		ComingSoon = 3,
		WorkingOn = 4
	}
	
	/// <summary>
	/// Any at 99 is a value of its own, and the others cannot be combined as flags: CanList |
	/// CanResearch is 10 | 20, which is 30, the value of CanRating.
	/// </summary>
	public enum ElecPublishType
	{
		// ReSharper disable once IdentifierTypo
		CanList = 10,
		CanResearch = 20,
		CanRating = 30,
		Any = 99,
	}
	
	/// <summary>
	/// No member sits at 0; the four kinds run from 10 to 40.
	/// </summary>
	public enum ElectionLinkRecordType
	{
		FuturePublished = 10,
		RecentPublished = 20,
		FutureCreated = 30,
		PastPublished = 40,
	}

	/// <summary>
	/// NAB at 0 is the default. The named classes run from 10 to 60, with Unclassified 98 and
	/// Unknown 99 kept apart at the top.
	/// </summary>
	public enum EmailBounceClassification
	{
		NAB = 0,
		InvalidAddress = 10,
		Technical = 20,
		Content = 30,
		Reputation = 40,
		TooHigh = 50,
		Unavailable = 60,
		Unclassified = 98,
		Unknown = 99,
	}
	
	/// <summary>
	/// No member sits at 0. Numbers recur across these email enums: Candidate is 67 here and in
	/// EmailIfPersIs, EmailSubsType and PersTypeCategory, but Staff, 83 here and in EmailIfPersIs,
	/// is 80 in PersTypeCategory. Matching across them by number works only member by member.
	/// </summary>
	public enum EmailCategory
	{
		Password = 45,
		AutomaticNotices = 65,
		Candidate = 67,
		SignupForm = 70,
		Partner = 80,
		Staff = 83,
	}
	
	/// <summary>
	/// The values group by hundreds: None, Queued and Sent lie below 100; Processed to Blocked take
	/// 110 to 160; and Open, Click and Spam take 210 to 230. Unknown at 999 lies above all of them,
	/// so a test value &gt;= 200 &amp;&amp; value &lt; 300 selects just the last group.
	/// </summary>
	public enum EmailEvent
	{
		None = 0,
		Queued = 10,
		Sent = 20,
		Processed = 110,
		Dropped = 120,
		Delivered = 130,
		Deferred = 140,
		Bounce = 150,
		Blocked = 160,
		Open = 210,
		Click = 220,
		Spam = 230,
		Unknown = 999,
	}
	
	/// <summary>
	/// Either is declared last, but at 69 it lies between Candidate 67 and Staff 83, so
	/// Enum.GetValues, which sorts by value, returns it third.
	/// </summary>
	public enum EmailIfPersIs
	{
		NotApplicable = 45,
		Candidate = 67,
		Staff = 83,
		Either = 69,
	}
	
	/// <summary>
	/// BothPersonAndPRIVEMEXContact at 66 is a value of its own, not a combination: Person |
	/// PersonsPRIVEMEXContact is 80 | 73, which is 89 and names no member.
	/// </summary>
	public enum EmailSendTo
	{
		NotApplicable = 45,
		BothPersonAndPRIVEMEXContact = 66,
		PersonsPRIVEMEXContact = 73,
		Person = 80,
		VolunteerCoordinator = 86,
	}
	
	/// <summary>
	/// Declaration order differs from numeric order: ForDoubleOptin at 50 is declared after
	/// RecipientsiVGContact at 63, so a by-value listing gives 36, 45, 50, 63.
	/// </summary>
	public enum EmailSubsType
	{
		DonationtoiVG = 36,
		NoDependency = 45,
		RecipientsiVGContact = 63,
		ForDoubleOptin = 50,
		MarketingEvent = 65,
		Candidate = 67,
		Election = 69,
		Forms = 70,
		PrayforLeaders = 76,
		Meeting = 77,
		OfficeRaceSubsCodesNotEmail = 79,
		Partner = 80,
		Recipient = 82,
		Sender = 83,
		Voter = 86,
	}

	/// <summary>
	/// No at 0 is the default of an unset value.
	/// </summary>
	public enum EndorsementType
	{
		No = 0,
		Yes = 1,
		ShowDisclaimer = 2,
		Withdrawn = 3,
	}
	
	/// <summary>
	/// No member sits at 0; the statuses run from 10 to 50 in tens.
	/// </summary>
	public enum EndorserStatus
	{
		Active = 10,
		Inactive = 20,
		Obsolete = 30,
		Duplicate = 40,
		NonEndorsing = 50,
	}

	/// <summary>
	/// None at 0 is the default. The Function_ members fall in two runs, 150 to 159 and 612 to 658,
	/// so a range test for them needs both. ImportProfile_ takes 160 to 169, Voter_ 300 to 306,
	/// Search_ 350 and 351, and WH_ 500 and 510.
	/// </summary>
	public enum Event
	{
		None = 0,
		Generic = 3,
		Meeting_SignedUp = 6,
		Meeting_SignupCancelled = 9,
		Meeting_Reminder_Tomorrow = 12,
		Meeting_Reminder_Today = 15,
		Meeting_Cancelled = 16,
		EmailAddrReq_Robocall = 27,
		EmailAddrReq_PersonalPhoneCall = 33,
		EmailSent = 39,
		EmailTrack = 43,
		PasswordReset_Failed = 45,
		PasswordResetReqByUser = 50,
		PasswordChangedOrSet = 60,
		Survey_NotAvailable = 66,
		Survey = 69,
		Survey_SignedIn = 70,
		Survey_Completed = 72,
		Survey_SignedOut = 75,
		Questionnaire_StaffChangeAnswer = 76,
		SignIn_Successful = 78,
		SignIn_Failed = 81,
		SignIn_TooManyFailures = 84,
		StaffApplic_Started = 85,
		StaffApplic_AlreadyInDb = 86,
		SurveyReminder_AutomatedPhoneCall = 87,
		StaffApplic_IncompleteSurvey = 88,
		SurveyReminder_Email = 93,
		SurveyReminder_PersonalPhoneCall = 96,
		Impersonate_Begin = 102,
		PrayForLeaders_Send = 105,
		Candidate_Preview_Viewed = 107,
		DonationReceived = 110,
		SendOptInReq = 113,
		EndorsementChange = 120,
		Debug = 127,
		Function_DeleteOldReports = 150,
		Function_SendEmailFromQueue = 152,
		Function_SendMeetingReminders = 154,
		Function_ProcessPostcardMailingSubscribers = 155,
		Function_VirtuousSync = 156,
		Function_ProcessConfirmedSubscribers = 157,
		Function_ProcessPendingSubscriberUpdates = 158,
		Function_ProcessMarketingEventSubscribers = 159,
		ImportProfile_General = 160,
		ImportProfile_Race = 162,
		ImportProfile_Profile = 165,
		ImportProfile_Error = 169,
		CreateRaceFromOfficeT = 245,
		Partner_Profile_Changed = 250,
		VoterSurvey = 251,
		Error_Logged = 253,
		Voter_General = 300,
		Voter_ApplySignup = 301,
		Voter_VerifySignup = 302,
		Voter_ContactAdded = 303,
		Voter_ContactSync = 304,
		Voter_ReportAddressIssue = 305,
		Voter_ConfirmUpdate = 306,
		Search_Candidates = 350,
		Search_Elections = 351,
		WH_Generic = 500,
		WH_SendGrid = 510,
		Function_SyncModifiedVirtuousRecord = 612,
		Function_ProcessConfirmedVoterContact = 615,
		Function_SendDailyPflEmails = 650,
		Function_CreatePreview = 652,
		Function_UpdatePresidential = 654,
		Function_ExportData = 656,
		Function_CloseBoldDeskTicket = 658,
	}
	
	/// <summary>
	/// FarLeft 5 to FarRight 80 run in name order along one axis, and the members from
	/// Unclassifiable 90 up lie above it. A test grade &gt;= Grade.Conservative is therefore also
	/// true for 90, 100, 110, 120 and EvaluationInProgress 255, and grade &lt;= Grade.Liberal also
	/// catches NoGrade 0.
	/// </summary>
	public enum Grade
	{
		NoGrade = 0,
		FarLeft = 5,
		VerifiedLiberal = 10,
		Liberal = 20,
		LiberalConditional = 25,
		LeansLiberal = 30,
		Moderate = 40,
		LeansConservative = 50,
		ConservativeConditional = 55,
		Conservative = 60,
		VerifiedConservative = 70,
		FarRight = 80,
		Unclassifiable = 90,
		InsufficientInformation = 100,
		NotEvaluated = 110,
		Uncontested = 120,
		EvaluationInProgress = 255
	}

	/// <summary>
	/// No member sits at 0, so an unset value is neither Standard nor High.
	/// </summary>
	public enum Importance
	{
		Standard = 50,
		High = 70,
	}
	
	/// <summary>
	/// The topics run RightToLife 10 to BorderSecurity 60, while WebPage numbers them the other way
	/// round, BorderSecurity 14 to RightToLife 19. A conversion needs a reversal such as 20 - value
	/// / 10: RightToLife 10 gives 19 and BorderSecurity 60 gives 14.
	/// </summary>
	public enum IssueArticle
	{
		RightToLife = 10,
		ReligiousLiberty = 20,
		NationalDefense = 30,
		Healthcare = 40,
		Economy = 50,
		BorderSecurity = 60,
	}

	/// <summary>
	/// Link at 0 is the default, so an unset value is a plain link.
	/// </summary>
	public enum LinkType
	{
		Link = 0,
		MailTo = 1,
		Tel = 2,
	}
	
	/// <summary>
	/// C# has no octal literals, so leading zeros as in 00, 01 and 02 leave plain decimal 0, 1 and
	/// 2.
	/// </summary>
	public enum MenuToken
	{
		None = 00,
		DonFind = 01,
		DispNameFind = 02,
	}

	/// <summary>
	/// No member sits at 0. ShowbyPanel 1 is the lowest value, and SchoolBoard 55 lies between
	/// Local 50 and BallotMeasure 60.
	/// </summary>
	public enum OfficeLevel
	{
		ShowbyPanel = 1,
		USPresident = 5,
		Federal = 10,
		Statewide = 20,
		State = 30,
		County = 40,
		Local = 50,
		SchoolBoard = 55,
		BallotMeasure = 60
	}
	
	/// <summary>
	/// PresVP at 00 is 0 and is therefore the default. The judicial kinds take 200 to 229, and
	/// Other at 255 is the largest value.
	/// </summary>
	public enum OfficeType
	{
		PresVP = 00,
		UsSenate = 10,
		UsCongress = 20,
		Statewide = 50,
		StateSenate = 60,
		StateHouse = 70,
		StateBoardOfEducation = 80,
		Countywide = 100,
		County = 110,
		CountyProsecutor = 115,
		Citywide = 150,
		City = 160,
		CityCouncil = 165,
		CityCouncilArea = 166,
		CityArea = 167,
		CityCouncilSpheresOfInflu = 168,
		Municipal = 170,
		SchoolBoard = 180,
		SchoolLocal = 182,
		SecondarySchoolBoard = 185,
		SchoolBoardAtLarge = 190,
		JudicialFederal = 200,
		JudicialStatewide = 205,
		JudicialState = 210,
		JudicialCountywide = 220,
		JudicialCounty = 222,
		JudicialCitywide = 224,
		JudicialCity = 226,
		Judgeship = 228,
		Other_Court = 229,
		Proposition = 230,
		ManuallyByZip = 240,
		AdministrativeArea = 245,
		FireDistrict = 246,
		Note = 250,
		Other = 255,
	}

	/// <summary>
	/// There is no member at 0 or 20. Bronze to Platinum rise by ten from 40 to 70, so a test tier
	/// &gt;= Silver matches Silver, Gold and Platinum and also Sponsor at 200.
	/// </summary>
	public enum PartnerType
	{
		Inactive = 10,
		Affiliated = 30,
		Bronze = 40,
		Silver = 50,
		Gold = 60,
		Platinum = 70,
		Sponsor = 200,
	}
	
	/// <summary>
	/// None at 0 is the default; the states run from 10 to 40 in tens.
	/// </summary>
	public enum PersActiveType
	{
		None = 00,
		Prospect = 10,
		Pending = 20,
		Active = 30,
		Archive = 40,
	}
	
	/// <summary>
	/// None at 0 is the default. Staff is 10 here but 80 in PersTypeCategory, so a cast between the
	/// two enums changes meaning.
	/// </summary>
	public enum PersRecordType
	{
		None = 00,
		Staff = 10,
		Candidate = 20,
		Investor = 30,
	}
	
	/// <summary>
	/// Candidate kinds take 1 to 7, Investor 9, staff kinds 10 to 27 with gaps, Administrator 31,
	/// SuperAdministrator 32 and Programmer 100. As in MenuToken, 07 and 09 are decimal seven and
	/// nine.
	/// </summary>
	public enum PersType
	{
		Select = 00,
		Candidate_Former = 01,
		Candidate_Prospective = 02,
		Candidate_Announced = 03,
		Candidate_Filed = 04,
		Candidate_WithdrawnDeceasedNotOnBallot = 05,
		Candidate_WithdrawnStillOnBallot = 06,
		Candidate_DeceasedStillonBallot = 07,
		Investor = 09,
		StaffMember_Former = 10,
		StaffMember_ProspectiveNotInvited = 11,
		StaffMember_InvitedSurveyNotComplete = 12,
		StaffMember_InvitedSurveyComplete = 13,
		StaffMember_Disapproved = 14,
		StaffMember_DeclinedToBeStaff = 15,
		StaffMember_ApprovedButNotTrained = 16,
		StaffMember_VeteranNotTrained = 17,
		StaffMember_ApprovedTrained = 18,
		StaffMember_ApprovedPanelist = 19,
		StaffMember_PanelChair = 20,
		StaffMember_OversightPanelistNotTrained = 23,
		StaffMember_OversightPanelist = 27,
		Administrator = 31,
		SuperAdministrator = 32,
		Programmer = 100,
	}
	
	/// <summary>
	/// Declared out of numeric order; sorted by value, the members come as Any 45, Admin 65,
	/// Candidate 67, Investor 73, Staff 80.
	/// </summary>
	public enum PersTypeCategory
	{
		Any = 45,
		Candidate = 67,
		Staff = 80,
		Investor = 73,
		Admin = 65,
	}
	
    /// <summary>
    /// No member sits at 0; Custom is set apart at 99.
    /// </summary>
    public enum PostCardPremiumType
    {
        CloudFlareVideo = 10,
        Custom = 99
    }
	
	/// <summary>
	/// The listed members take 1 to 13 plus 100 and 101, and MinRealQuesK at 10000 lies far above
	/// them, so a value &gt;= MinRealQuesK is none of the other named members.
	/// </summary>
	public enum QuesT
	{
		PanelGrades = 1,
		RecordVotes = 2,
		RecordVoteRatings = 3,
		DonFromCan = 4,
		DonToCan = 5,
		Endorsements = 6,
		FromCanWebsite = 7,
		PanComments = 8,
		FromOtherSources = 9,
		
		DonFromCanToLegislators = 10,
		DonToCanFromLegislators = 11,
		PanArchives = 12,
		FinancialSourceDocuments = 13,
		
		PrivemexContactLog = 100,
		PrivemexPermanentNotes = 101,
		MinRealQuesK = 10000,
	}
	
	/// <summary>
	/// All at 99 is a value of its own, and the others cannot be combined as flags: Staff |
	/// Volunteer is 10 | 20, which is 30, the value of Candidate.
	/// </summary>
	public enum QuestionnaireAgreementTermType
	{
		Staff = 10,
		Volunteer = 20,
		Candidate = 30,
		Judicial = 40,
		All = 99
	}
	
	/// <summary>
	/// Reserved translation keys: the number of each translated field within its table, in the
	/// order the language models declare the fields.
	/// </summary>
	public enum ReservedTranslationK
	{
		BallotMeasureTranslationDataK = 1,
		BallotMeasureBallotLanguageTranslationDataK = 2,
		BallotMeasureWhatItMeansTranslationDataK = 3,
		BallotMeasureWhatItMeansAcceptTranslationDataK = 4,
		BallotMeasureWhatItMeansRejectTranslationDataK = 5,
		BallotMeasureTermForAcceptTranslationDataK = 6,
		BallotMeasureTermForRejectTranslationDataK = 7,
		/// <summary>
		/// This run reuses 1 to 4 from the ballot measure run, so CandidateGradeMeaningDataK ==
		/// BallotMeasureTranslationDataK is true. ToString and Enum.GetName on such a value may
		/// return either name, and a switch cannot list both names as separate cases.
		/// </summary>
		CandidateGradeMeaningDataK = 1,
		CandidateGradeJudicialMeaningDataK = 2,
		CandidateGradeDescriptionDataK = 3,
		CandidateGradeJudicialDescriptionDataK = 4
	}
	
	/// <summary>
	/// Contiguous from 1 to 23, with no gaps and no member at 0.
	/// </summary>
	public enum SignupFormLocation
	{
		Signup = 1,
		Home = 2,
		JoinUs = 3,
		PersonalizeYourAccount = 4,
		Values = 5,
		SchoolBoard = 6,
		SchoolBoardSignup = 7,
		ChurchOutreach = 8,
		NeighborhoodOutreach = 9,
		BecomePanelist = 10,
		SocialMediaAmbassador = 11,
		NextElection = 12,
		PopJoinUs = 13,
		TimedPopup = 14,
		WorkingOnElection = 15,
		ComingSoon = 16,
		GetLatest = 17,
		ImpactNetwork = 18,
		CandidateProfile = 19,
		BallotMeasureDetail = 20,
		FAQ = 21,
		ActLandingPage = 22,
		Search = 23,
	}

	/// <summary>
	/// All at 00 is the default. 08 and 09 are decimal in C#, so priveMex is 8 and Libs is 9, and
	/// the values fill 0 to 20 without gaps.
	/// </summary>
	public enum SiteToken
	{
		All = 00,
		API = 01,
		Contrib = 02,
		Data = 03,
		DB = 04,
		FncDel = 05,
		FncRem = 06,
		Func = 07,
		priveMex = 08,
		Libs = 09,
		Par = 10,
		PFL = 11,
		Quest = 12,
		SiteK = 13,
		SubSync = 14,
		VG = 15,
		VgIn = 16,
		VgInput = 17,
		VgS = 18,
		VgU = 19,
		WH = 20,
	}
	
	/// <summary>
	/// The steps run in tens from 0 to 80. Disapproved 50 and Declined 60 lie between Approved 40
	/// and Accepted 70, so a test status &gt;= Approved also matches them.
	/// </summary>
	public enum StaffOnboardingStatus
	{
		None = 00,
		Prospect = 10,
		Invited = 20,
		QuestionnaireCompleted = 30,
		Approved = 40,
		Disapproved = 50,
		Declined = 60,
		Accepted = 70,
		Trained = 80,
	}
	
	/// <summary>
	/// None at 0 is the default. The positions rise in tens to Administrator 70, with Programmer
	/// set apart at 99.
	/// </summary>
	public enum StaffPosition
	{
		None = 00,
		Grassroots = 10,
		Panelist = 20,
		OversightPanelist = 30,
		Employee = 40,
		Researcher = 50,
		Manager = 60,
		Administrator = 70,
		Programmer = 99,
	}
	
	/// <summary>
	/// The three statuses run from 1 to 3; with no 0 member, an unset value is none of them.
	/// </summary>
	public enum SubscriberStatus
	{
		Subscribed = 1,
		Unsubscribed = 2,
		Bounced = 3,
	}
	
	/// <summary>
	/// Twenty-four members fill the tens from 10 to 240 without gaps. Names shared with other enums
	/// here, such as OfficeLevel or WinnerStatus, carry table numbers that are unrelated to those
	/// enums' own values.
	/// </summary>
	public enum TranslatableTable
	{
		Answer = 10,
		AnswerType = 20,
		InsightArticle = 30,
		InsightArticleTag = 40,
		BallotMeasureInfoType = 50,
		BallotMeasureNote = 60,
		BallotMeasure = 70,
		QuestionnaireCategory = 80,
		Election = 90,
		CandidateGrades = 100,
		IssueArticle = 110,
		Note = 120,
		OfficeLevel = 130,
		Office = 140,
		OtherInfo = 150,
		QuestionnaireQuestion = 160,
		FAQ = 170,
		FaqTag = 180,
		Race = 190,
		SignupForm = 200,
		Singleton = 210,
		StateElectionData = 220,
		State = 230,
		WinnerStatus = 240,
	}
	
	/// <summary>
	/// Both at 100 is a value of its own, not a flag union: SingleSession | Cumulative is 20 | 40,
	/// which is 60 and names no member. There is no member at 0.
	/// </summary>
	public enum VRatingCumulative
	{
        // ReSharper disable once IdentifierTypo
        SingleSession = 20,
		Cumulative = 40,
		Both = 100
	}
	
	/// <summary>
	/// No member sits at 0; Percent is 10 and LetterGrade 20.
	/// </summary>
	public enum VRatingType
	{
		Percent = 10,
		LetterGrade = 20,
	}
	
	/// <summary>
	/// The values -1, 0 and 1 match BallotMeasureGrade, so a cast between the two by number keeps
	/// Liberal and Conservative on the same sides, with Other in the middle slot.
	/// </summary>
	public enum VRatingWeight
	{
        // ReSharper disable once IdentifierTypo
        Liberal = -1,
		Other = 0,
		Conservative = 1
	}

	/// <summary>
	/// Pages are numbered from 1 to 76 with no member at 0. The VG_ pages take 69 to 74, and
	/// AcquisitionEvent and PostcardMailing hold the top values, 75 and 76.
	/// </summary>
	public enum WebPage
	{
		Home = 1,
		ContactUs = 2,
		OurPartners = 3,
		OurResearch = 4,
		OurTeam = 5,
		PrivacyPolicy = 6,
		BecomePanelist = 7,
		ChurchOutreach = 8,
		GetInvolved = 9,
		NeighborhoodOutreach = 10,
		SocialMediaAmbassador = 11,
		GiveNow = 12,
		Give = 13,
		BorderSecurity = 14,
		Economy = 15,
		Healthcare = 16,
		NationalDefense = 17,
		ReligiousLiberty = 18,
		RightToLife = 19,
		PartnerApply = 20,
		PreviewAllInState = 21,
		PreviewCandidateProfile = 22,
		PreviewPresidential = 23,
		TestCicero = 24,
		AllInState = 25,
		CandidateProfile = 26,
		CandidateSearch = 27,
		Donate = 28,
		Faq = 29,
		FaqCandidateEvaluations = 30,
		Issue = 31,
		JoinUs = 32,
		MyBallot = 33,
		MyBallotPrint = 34,
		PersonalizeYourAccount = 35,
		PrayForLeaders = 36,
		PrayForLeadersUnsubscribe = 37,
		Presidential = 38,
		PresidentialPrimary = 39,
		SchoolBoard = 40,
		SignUp = 41,
		StateResources = 42,
		Values = 43,
		Vote = 44,
		Welcome = 45,
		VideoDisplay = 46,
		NewsLanding = 47,
		NewsArticle = 48,
		PressReleaseLanding = 49,
		PressRelease = 50,
		PreviewArticle = 51,
		// Page 52 not used
		BallotMeasureDetail = 53,
		PreviewBallotMeasureDetail = 54,
		SignUpConfirm = 55,
		// Page 56 not used
		UpdateConfirm = 57,
		Search = 58,
		VoterGuide = 59,
		Insights = 60,
		ImpactNetwork = 61,
		AboutUs = 62,
		PartnerApplication = 63,
		SiteMap = 64,
		DemoComponents = 65,
		DemoStyles = 66,
		DemoImages = 67,
		PageNotFound = 68,
		VG_NoAddress = 69,
		VG_WorkingOn = 70,
		VG_ComingSoon = 71,
		VG_CandidateList = 72,
		VG_CandidateResearch = 73,
		VG_CandidateRating = 74,
		
		AcquisitionEvent = 75,
		PostcardMailing = 76
	}
	
	/// <summary>
	/// NotSet is 30, not 0, so default(WinnerStatus) is 0, which names no member. Withdrawn is 40
	/// here and also 40 in CandidateType.
	/// </summary>
	public enum WinnerStatus
	{
        // ReSharper disable once IdentifierTypo
        Winner = 10,
		Runoff = 20,
		NotSet = 30,
		Withdrawn = 40,
		Deceased = 50,
	}
}
