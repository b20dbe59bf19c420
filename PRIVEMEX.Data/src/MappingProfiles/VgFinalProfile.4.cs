/*
 * Configures the candidate-side maps: profile notes, questions, notes, candidates, race-candidate
 * view rows and prior races, plus helpers for names and display grades. Member maps run first,
 * then AfterMap steps fill values from LookupStatic: a grade object from GradeK when a key exists,
 * a winner status from the status code, and a question category from its original category key.
 * Questions and notes have maps in both directions, so their language rows and nested notes follow
 * the candidate through the nested maps declared here.
 */
#nullable enable
using AutoMapper;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VgFinalProfile : Profile
    {
        public VgFinalProfile()
        {
            // Only the other-source text, its notes JSON and the financial source document JSON
            // are mapped explicitly from the candidate data row.
            CreateMap<CanDataF, CandidateProfileNotesModel>()
                .ForMember(dest => dest.InfoOtherSrc, opt => opt.MapFrom(src => src.InfoOtherSrc))
                .ForMember(dest => dest.InfoOtherSrcNotesJson, opt => opt.MapFrom(src => src.InfoOtherSrcNotesJson))
                .ForMember(dest => dest.FinSrcDocJson, opt => opt.MapFrom(src => src.FinSrcDocJson))
                ;

            // Category is set after member mapping from OriginalCategoryK, so it replaces anything
            // convention mapping put there. Question notes go through the CanQuestNoteF map below.
            CreateMap<CanQuestF, CandidateQuestionModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CanQuestLs))
                .ForMember(dest => dest.QuestionNotes, opt => opt.MapFrom(src => src.CanQuestNoteFs))
                .AfterMap((src, dest) => dest.Category = LookupStatic.GetCategory(src.OriginalCategoryK))
                ;

            // Languages and QuestionNotes go back into CanQuestLs and CanQuestNoteFs; the
            // looked-up Category has no explicit member on the way back.
            CreateMap<CandidateQuestionModel, CanQuestF>()
                .ForMember(dest => dest.CanQuestLs, opt => opt.MapFrom(src => src.Languages))
                .ForMember(dest => dest.CanQuestNoteFs, opt => opt.MapFrom(src => src.QuestionNotes))
                ;

            // This pair and the candidate note pair below only rename the language collection, in
            // both directions.
            CreateMap<CanQuestNoteF, CandidateQuestionNoteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CanQuestNoteLs))
                ;

            CreateMap<CandidateQuestionNoteModel, CanQuestNoteF>()
                .ForMember(dest => dest.CanQuestNoteLs, opt => opt.MapFrom(src => src.Languages))
                ;

            CreateMap<CanNoteF, CandidateNoteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CanNoteLs))
                ;

            CreateMap<CandidateNoteModel, CanNoteF>()
                .ForMember(dest => dest.CanNoteLs, opt => opt.MapFrom(src => src.Languages))
                ;

            // Grade is ignored during member mapping and set afterwards only when GradeK has a
            // value, so a candidate with no key keeps the default Grade and gets an empty
            // DisplayGrade. GetDisplayGrade looks the grade up a second time on its own.
            CreateMap<CanF, CandidateModel>()
                .ForMember(dest => dest.Race, opt => opt.MapFrom(src => src.RaceF))
                .ForMember(dest => dest.Party, opt => opt.MapFrom(src => src.PartyKNavigation))
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src.CanDataF))
                .ForMember(dest => dest.Notes, opt => opt.MapFrom(src => src.CanNoteFs))
                .ForMember(dest => dest.Questions, opt => opt.MapFrom(src => src.CanQuestFs))
                .ForMember(dest => dest.UrlLinks, opt => opt.MapFrom(src => src.CanUrlTypeFRs))
                .ForMember(dest => dest.GradeK, opt => opt.MapFrom(src => src.GradeK))
                .ForMember(dest => dest.Grade, opt => opt.Ignore())
                .AfterMap((src, dest) => { if (src.GradeK.HasValue) dest.Grade = LookupStatic.GetGrade(src.GradeK.Value); })
                .AfterMap((src, dest) => dest.DisplayGrade = GetDisplayGrade(src))
                .AfterMap((src, dest) => dest.WinnerStatus = LookupStatic.GetWinnerStatus(src.WinnerStatusCode))
                ;


            // When mapping back, the grade keeps only its text, and a null grade text becomes an
            // empty string. A null winner status code becomes a single space, not an empty string.
            CreateMap<CandidateModel, CanF>()
                .ForMember(dest => dest.Grade, opt => opt.MapFrom(src => src.Grade.Text ?? ""))
                .ForMember(dest => dest.WinnerStatusCode, opt => opt.MapFrom(src => src.WinnerStatusCode ?? " "))
                ;

            // Uses the same grade and winner-status rules as the candidate model map, but computes
            // no DisplayGrade and maps no Race member explicitly.
            CreateMap<CanF, VgFinalCandidateRecord>()
                .ForMember(dest => dest.Grade, opt => opt.Ignore())
                .ForMember(dest => dest.Party, opt => opt.MapFrom(src => src.PartyKNavigation))
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src.CanDataF))
                .ForMember(dest => dest.Notes, opt => opt.MapFrom(src => src.CanNoteFs))
                .ForMember(dest => dest.Questions, opt => opt.MapFrom(src => src.CanQuestFs))
                .ForMember(dest => dest.UrlLinks, opt => opt.MapFrom(src => src.CanUrlTypeFRs))
                .AfterMap((src, dest) => dest.WinnerStatus = LookupStatic.GetWinnerStatus(src.WinnerStatusCode))
                .AfterMap((src, dest) => { if (src.GradeK.HasValue) dest.Grade = LookupStatic.GetGrade(src.GradeK.Value); })
                ;

            // The view's numeric flags become booleans by a nonzero test: HaveScorecards 2 gives
            // true, 0 gives false.
            CreateMap<RaceCandidateV, VgFinalRaceCandidateRecord>()
                .ForMember(dest => dest.GradeK, opt => opt.MapFrom(src => src.GradeK))
                .ForMember(dest => dest.HasScorecards, opt => opt.MapFrom(src => src.HaveScorecards != 0))
                .ForMember(dest => dest.HasEndorsements, opt => opt.MapFrom(src => src.HaveEndorsements != 0))
                .ForMember(dest => dest.HasContributions, opt => opt.MapFrom(src => src.HaveContributions != 0))
                .AfterMap((src, dest) => dest.WinnerStatus = LookupStatic.GetWinnerStatus(src.WinnerStatusCode))
                .AfterMap((src, dest) => { if (src.GradeK.HasValue) dest.Grade = LookupStatic.GetGrade(src.GradeK.Value); })
                ;


            // Every member reads through RaceF and its election navigation, so both must be loaded
            // before this map runs.
            CreateMap<CanF, PriorRaceModel>()
                .ForMember(dest => dest.RaceTitle, opt => opt.MapFrom(src => src.RaceF.Text))
                .ForMember(dest => dest.ElecTitle, opt => opt.MapFrom(src => src.RaceF.ElecKNavigation.Text))
                .ForMember(dest => dest.ElecDay, opt => opt.MapFrom(src => src.RaceF.ElecKNavigation.ElecDay))
                .ForMember(dest => dest.NumSeats, opt => opt.MapFrom(src => src.RaceF.NumInRace))
                .ForMember(dest => dest.RaceUrl, opt => opt.MapFrom(src => string.Format("https://{0}guidesite.example/candidate/{1}/race/{2}/election/{3}",
                    SystemUtil.SitePrefix, src.CanK, src.RaceF.RaceK, src.RaceF.ElecKNavigation.ElecK)))
                ;
        }

        /// <summary>
        /// This and GetSortName build the name from the same parts. They differ only in the second
        /// and third flags passed to the name builder.
        /// </summary>
        public static string GetDisplayName(CanF src)
        {
            return CandidateService.GetCandidateDisplayedName(src.FirstName, src.MiddleName, src.LastName, src.Nickname, src.Prefix, src.Suffix, true, true, false, false, false);
        }

        public static string GetSortName(CanF src)
        {
            return CandidateService.GetCandidateDisplayedName(src.FirstName, src.MiddleName, src.LastName, src.Nickname, src.Prefix, src.Suffix, true, false, true, false, false);
        }

        /// <summary>
        /// Takes the number and text from the looked-up grade; it never reads any grade text stored
        /// on the candidate row.
        /// </summary>
        public static string GetDisplayGrade(CanF src)
        {
            // Candidates with no grade key get an empty display grade instead of a lookup.
            if (!src.GradeK.HasValue)
                return "";

            CandidateGradeModel grade = LookupStatic.GetGrade(src.GradeK.Value);

            // Unary plus on Number leaves the value as is, and the concatenation turns it into
            // text. For example, Number 3 and Text "Fair" give "3 - Fair". An empty grade text
            // gives an empty display grade, so the number is never shown alone.
            return grade.Text == "" ? "" : +grade.Number + " - " + grade.Text;
        }
    }
}
