/*
 * Declares AutoMapper maps between the VG database types and their models for persons, URL links,
 * races and race languages, candidate scoring, vote ratings and translation data. Most maps copy
 * same-named members by convention and send each "KNavigation" related entity to a model member,
 * where AutoMapper applies whatever map is configured for that member's type, so nested objects
 * pass through the other maps in this profile. The person and race maps also derive values. Only
 * the person, URL link, race and race language maps are declared in both directions.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VGProfile : Profile
    {
        /// <summary>
        /// In the person map, a null NeverContactAgain, Deceased or CandidateOnBallot becomes
        /// false. The AfterMap step runs after all members are mapped and replaces an OfficeHeldNow
        /// of "none" in any letter case with an empty string; any other value is kept as it is.
        /// </summary>
        public VGProfile()
        {
            // Person Profile
            CreateMap<PersT, PersonModel>()
                .ForMember(x => x.PhonePermanentType, y => y.MapFrom(src => src.PhonePermanentTypeKNavigation))
                .ForMember(x => x.EmailToUseType, y => y.MapFrom(src => src.EmailToUseTypeKNavigation))
                .ForMember(x => x.EmailPermanentType, y => y.MapFrom(src => src.EmailPermanentTypeKNavigation))
                .ForMember(x => x.NeverContactAgain, y => y.MapFrom(src => src.NeverContactAgain ?? false))
                .ForMember(x => x.AuthorizationRoles, y => y.MapFrom(src => src.PersAuthorizationRoleRs))
                .ForMember(x => x.Deceased, y => y.MapFrom(src => src.Deceased ?? false))
                .ForMember(x => x.CandidateOnBallot, y => y.MapFrom(src => src.CandidateOnBallot ?? false))
                .ForMember(x => x.PersActiveType, y => y.MapFrom(src => src.PersActiveTypeKNavigation))
                .ForMember(x => x.PersRecordType, y => y.MapFrom(src => src.PersRecordTypeKNavigation))
                .ForMember(x => x.CandidateType, y => y.MapFrom(src => src.CandidateTypeKNavigation))
                .ForMember(x => x.StaffOnboardingStatus, y => y.MapFrom(src => src.StaffOnboardingStatusKNavigation))
                .ForMember(x => x.StaffPosition, y => y.MapFrom(src => src.StaffPositionKNavigation))
                .ForMember(x => x.PersUrlTypes, y => y.MapFrom(src => src.PersUrlTypeRs))
                .ForMember(x => x.RunningMateCanK, y => y.MapFrom(src => src.RunningMateCanKNavigation))
                .AfterMap((src, dest) =>
                {
                    // OfficeHeldNow
                    dest.OfficeHeldNow = src.OfficeHeldNow.ToUpper().Equals("NONE") ? "" : src.OfficeHeldNow;
                });

            // Only Addresses and the URL links are configured in this direction; the rest follow
            // AutoMapper's name matching, so an OfficeHeldNow emptied by the forward map comes
            // back empty rather than as "NONE".
            CreateMap<PersonModel, PersT>()
                .ForMember(x => x.Addresses, y => y.MapFrom(src => src.Addresses))
                .ForMember(x => x.PersUrlTypeRs, y => y.MapFrom(src => src.PersUrlTypes));

            // PersURlType
            CreateMap<PersUrlTypeR, PersUrlTypeLinkModel>()
                .ForMember(x => x.UrlType, y => y.MapFrom(src => src.UrlTypeKNavigation))
                .ForMember(x => x.UrlSite, y => y.MapFrom(src => src.UrlTypeKNavigation == null ? "Unknown" : src.UrlTypeKNavigation.UrlTypeName));
            // In the forward map, UrlSite is the linked type's UrlTypeName, or "Unknown" when no
            // type is loaded. This reverse map sets only the navigation from UrlType, so UrlSite
            // is not read back.
            CreateMap<PersUrlTypeLinkModel, PersUrlTypeR>()
                .ForMember(x => x.UrlTypeKNavigation, y => y.MapFrom(src => src.UrlType));

            // Race Profiles
            CreateMap<RaceT, RaceModel>()
                .ForMember(x => x.Office, y => y.MapFrom(src => src.OfficeKNavigation))
                .ForMember(x => x.Panel, y => y.MapFrom(src => src.PanelKNavigation))
                .ForMember(x => x.Languages, y => y.MapFrom(src => src.RaceLs))
                .ForMember(x => x.DistrictInt, y => y.MapFrom(src => src.District))
                .ForMember(x => x.District, y => y.MapFrom(src => string.Format("{0}{1}", src.District, src.DistrictSuffix)))

                .ForMember(x => x.PlaceInt, y => y.MapFrom(src => src.Place))
                .ForMember(x => x.Place, y => y.MapFrom(src => string.Format("{0}{1}", src.Place, src.PlaceSuffix)))
                ;
            // The forward race map keeps the raw numbers in DistrictInt and PlaceInt and builds
            // display strings by appending the suffix: District 5 with suffix "B" gives "5B", and
            // a null suffix gives "5" because string.Format writes null as empty. This reverse map
            // therefore takes District and Place from the Int members instead of parsing the
            // joined strings.
            CreateMap<RaceModel, RaceT>()
                .ForMember(x => x.RaceLs, y => y.MapFrom(src => src.Languages))
                .ForMember(x => x.Place, y => y.MapFrom(src => src.PlaceInt))
                .ForMember(x => x.District, y => y.MapFrom(src => src.DistrictInt));

            // Race languages carry their translation data under a different member name; the race
            // map's RaceLs-to-Languages member converts each element through this map.
            CreateMap<RaceL, RaceLanguageModel>()
                .ForMember(x => x.TranslationRaceAlertData, y => y.MapFrom(src => src.TranslationDataT));
            // Inverse of the language map, used when RaceModel.Languages is written back to
            // RaceLs.
            CreateMap<RaceLanguageModel, RaceL>()
                .ForMember(x => x.TranslationDataT, y => y.MapFrom(src => src.TranslationRaceAlertData));
                

            // ScoreCandidate Profiles
            CreateMap<ScoreQuesT, ScoreQuestionModel>()
                .ForMember(x => x.Candidate, opt => opt.MapFrom(scr => scr.CanKNavigation))
                .ForMember(x => x.Panelist, opt => opt.MapFrom(scr => scr.PanelistKNavigation))
                .ForMember(x => x.Question, opt => opt.MapFrom(scr => scr.QuesKNavigation));
            // The scoring maps, like the question map above, are one-way: they expose the
            // candidate, panelist and grade navigations as model members, and no reverse map is
            // declared here.
            CreateMap<ScoreCanT, ScoreCandidateModel>()
                .ForMember(x => x.Candidate, opt => opt.MapFrom(scr => scr.CanKNavigation))
                .ForMember(x => x.Panelist, opt => opt.MapFrom(scr => scr.PanelistKNavigation))
                .ForMember(x => x.Grade, opt => opt.MapFrom(scr => scr.GradeKNavigation));


            // VoteRating Profiles
            CreateMap<VRatingOrgT, VoteRatingOrganizationModel>()
                .ForMember(x => x.State, opt => opt.MapFrom(scr => scr.StateKNavigation))
                .ForMember(x => x.VRatingType, opt => opt.MapFrom(scr => scr.VRatingTypeKNavigation))
                .ForMember(x => x.Weight, opt => opt.MapFrom(scr => scr.WeightKNavigation));
            // Scorecards reference their rating organization, which is converted with the
            // organization map above.
            CreateMap<VRatingScorecardT, VoteRatingScorecardModel>()
                .ForMember(x => x.VRatingOrg, opt => opt.MapFrom(scr => scr.VRatingOrgKNavigation));
            // A vote rating links a candidate to an organization and a scorecard, and those
            // members use the two maps above. The translation map that follows turns
            // CultureInfoKNavigation into CultureInfo.
            CreateMap<VRatingRT, VoteRatingModel>()
                .ForMember(x => x.Candidate, opt => opt.MapFrom(scr => scr.CanKNavigation))
                .ForMember(x => x.VRatingOrg, opt => opt.MapFrom(scr => scr.VRatingOrgKNavigation))
                .ForMember(x => x.VRatingScorecard, opt => opt.MapFrom(scr => scr.VRatingScorecardKNavigation));

            // Translation data profile
            CreateMap<TranslationDataT, TranslationDataModel>()
                .ForMember(x => x.CultureInfo, opt => opt.MapFrom(scr => scr.CultureInfoKNavigation));
        }
    }
}
