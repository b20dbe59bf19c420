/*
 * Registers AutoMapper maps between the VgFinal database entities and their model and record
 * types, covering ballot measures, their notes, endorsers, per-language rows and candidate data.
 * Parent maps pass their child collections and navigation properties to the element maps declared
 * further down. AutoMapper picks each nested map by its source and destination types, so
 * declaration order does not matter. Ballot measure flags are computed in AfterMap steps that read
 * the source collections after member mapping is done. Only the measure and note model maps have
 * reverse maps back to entities.
 */
using System.Linq;
using AutoMapper;

namespace PRIVEMEX.Data.MappingProfiles
{
	public partial class VgFinalProfile : Profile
	{
		/// <summary>
		/// Because the class is partial, this is the only parameterless constructor any part of it
		/// may declare, so every map of the profile is registered here.
		/// </summary>
		public VgFinalProfile()
		{
			#region Models
			#region BallotMeasureModel
			// Languages is filled from BallotMeasureLs through the BallotMeasureL to
			// BallotMeasureLanguageModel map below. The AfterMap steps run after all members are
			// set. HaveEndorsements counts a null endorser collection as zero, so two endorsers
			// give 2 > 0, true, and none give false. The other three flags are true when any note
			// has BallotMeasureInfoTypeK 10, 20 or 30 respectively, so a single note of type 20
			// sets only HaveFinancialData.
			CreateMap<Db.VgFinal.BallotMeasureF, Models.VgFinal.BallotMeasureModel>()
				.ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureLs))
				.AfterMap((src, dest) => dest.HaveEndorsements = (src.BallotMeasureEndorserFs == null ? 0 : src.BallotMeasureEndorserFs.Count) > 0)
				.AfterMap((src, dest) => dest.HaveArguments = src.BallotMeasureNoteFs.Any(x => x.BallotMeasureInfoTypeK == 10))
				.AfterMap((src, dest) => dest.HaveFinancialData = src.BallotMeasureNoteFs.Any(x => x.BallotMeasureInfoTypeK == 20))
				.AfterMap((src, dest) => dest.HaveOtherInformation = src.BallotMeasureNoteFs.Any(x => x.BallotMeasureInfoTypeK == 30));
			// Reverse direction: Languages is copied back into BallotMeasureLs, and other members
			// follow AutoMapper's same-name convention.
			CreateMap<Models.VgFinal.BallotMeasureModel, Db.VgFinal.BallotMeasureF>()
				.ForMember(dest => dest.BallotMeasureLs, opt => opt.MapFrom(src => src.Languages));
			#endregion
			#region BallotMeasureNoteModel
			// BallotMeasureModel is built from the parent navigation BallotMeasureF through the
			// measure map above, so the parent's Have flags are computed here as well.
			CreateMap<Db.VgFinal.BallotMeasureNoteF, Models.VgFinal.BallotMeasureNoteModel>()
				.ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureNoteLs))
				.ForMember(dest => dest.BallotMeasureModel, opt => opt.MapFrom(src => src.BallotMeasureF));
			CreateMap<Models.VgFinal.BallotMeasureNoteModel, Db.VgFinal.BallotMeasureNoteF>()
				.ForMember(dest => dest.BallotMeasureNoteLs, opt => opt.MapFrom(src => src.Languages));
			#endregion
			#region BallotMeasureEndorserModel
			// Endorsers map only one way, and the parent measure comes in through the
			// BallotMeasureF navigation, as it does for notes.
			CreateMap<Db.VgFinal.BallotMeasureEndorserF, Models.VgFinal.BallotMeasureEndorserModel>()
				.ForMember(dest => dest.BallotMeasureModel, opt => opt.MapFrom(src => src.BallotMeasureF));
			#endregion
			#region CandidateDataModel
			// The model's survey members carry a Text suffix, so each is listed explicitly to pair
			// it with the differently named column. The Json and InfoOtherSrc entries name the
			// same member on both sides.
			CreateMap<Db.VgFinal.CanDataF, Models.VgFinal.CandidateDataModel>()
				.ForMember(dest => dest.InfoOtherSrc, opt => opt.MapFrom(src => src.InfoOtherSrc))
				.ForMember(dest => dest.SurvQuesText, opt => opt.MapFrom(src => src.SurvQues))
				.ForMember(dest => dest.SurvCatText, opt => opt.MapFrom(src => src.SurvCat))
				.ForMember(dest => dest.SurvAnsText, opt => opt.MapFrom(src => src.SurvAns))
				.ForMember(dest => dest.SurvAgreeDisText, opt => opt.MapFrom(src => src.SurvAgreeDis))
				.ForMember(dest => dest.SurvNotesText, opt => opt.MapFrom(src => src.SurvNotes))
				.ForMember(dest => dest.SurvSourcesText, opt => opt.MapFrom(src => src.SurvSources))
				.ForMember(dest => dest.InfoOtherSrcNotesJson, opt => opt.MapFrom(src => src.InfoOtherSrcNotesJson))
				.ForMember(dest => dest.SurvNotesJson, opt => opt.MapFrom(src => src.SurvNotesJson))
				.ForMember(dest => dest.FinSrcDocJson, opt => opt.MapFrom(src => src.FinSrcDocJson))
				;
			#endregion
			#endregion

			#region Records
			// Record variant of the measure map. ExistsModels and the note and endorser
			// collections are converted by the maps that match their element types. The four Have
			// flags use the same AfterMap rules as BallotMeasureModel, so a change to one rule
			// should be mirrored in both.
			CreateMap<Db.VgFinal.BallotMeasureF, Records.VGFinal.VgFinalBallotMeasureRecord>()
				.ForMember(dest => dest.OfficeTypeText, opt => opt.MapFrom(src => src.OfficeTypeKNavigation))
				.ForMember(dest => dest.BallotMeasureNoteModels, opt => opt.MapFrom(src => src.BallotMeasureNoteFs))
				.ForMember(dest => dest.BallotMeasureEndorserModels, opt => opt.MapFrom(src => src.BallotMeasureEndorserFs))
				.ForMember(dest => dest.ElectionModel, opt => opt.MapFrom(src => src.ElecKNavigation))
				.ForMember(dest => dest.ExistsModels, opt => opt.MapFrom(src => src.BallotMeasureLs))

				.AfterMap((src, dest) => dest.HaveEndorsements = (src.BallotMeasureEndorserFs == null ? 0 : src.BallotMeasureEndorserFs.Count) > 0)
				.AfterMap((src, dest) => dest.HaveArguments = src.BallotMeasureNoteFs.Any(x => x.BallotMeasureInfoTypeK == 10))
				.AfterMap((src, dest) => dest.HaveFinancialData = src.BallotMeasureNoteFs.Any(x => x.BallotMeasureInfoTypeK == 20))
				.AfterMap((src, dest) => dest.HaveOtherInformation = src.BallotMeasureNoteFs.Any(x => x.BallotMeasureInfoTypeK == 30))
				;
			CreateMap<Db.VgFinal.BallotMeasureNoteF, Records.VGFinal.VgFinalBallotMeasureNoteRecord>()
				.ForMember(dest => dest.ExistsModels, opt => opt.MapFrom(src => src.BallotMeasureNoteLs))
				;
			CreateMap<Db.VgFinal.BallotMeasureEndorserF, Records.VGFinal.VgFinalBallotMeasureEndorserRecord>();
			// Title, ballot title and majority vote are stored as the result of GetPlainText
			// rather than the raw column value. The record map further down does the same.
			CreateMap<Db.VgFinal.BallotMeasureL, Models.VgFinal.BallotMeasureLanguageModel>()
				.ForMember(dest => dest.MeasTitle, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.MeasTitle)))
				.ForMember(dest => dest.ConBallotTitle, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.ConBallotTitle)))
				.ForMember(dest => dest.MajorityVote, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.MajorityVote)));

			// Only NoteText goes through GetPlainText; other members copy by name.
			CreateMap<Db.VgFinal.BallotMeasureNoteL, Models.VgFinal.BallotMeasureNoteLanguageModel>()
				.ForMember(dest => dest.NoteText, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.NoteText)));

			CreateMap<Db.VgFinal.BallotMeasureEndorserL, Models.VgFinal.BallotMeasureEndorserLanguageModel>();

			CreateMap<Db.VgFinal.BallotMeasureL, Records.VGFinal.VgFinalBallotMeasureLanguageRecord>()
				.ForMember(dest => dest.MeasTitle, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.MeasTitle)))
				.ForMember(dest => dest.ConBallotTitle, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.ConBallotTitle)))
				.ForMember(dest => dest.MajorityVote, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.MajorityVote)));

			CreateMap<Db.VgFinal.BallotMeasureNoteL, Records.VGFinal.VgFinalBallotMeasureNoteLanguageRecord>()
				.ForMember(dest => dest.NoteText, opt => opt.MapFrom(src => Common.HtmlUtils.GetPlainText(src.NoteText)));

			CreateMap<Db.VgFinal.BallotMeasureEndorserL, Records.VGFinal.VgFinalBallotMeasureEndorserLanguageRecord>();

			// Same member list as the CandidateDataModel map; keep the two in step when a column
			// is added.
			CreateMap<Db.VgFinal.CanDataF, Records.VGFinal.VgFinalCandidateDataRecord>()
				.ForMember(dest => dest.InfoOtherSrc, opt => opt.MapFrom(src => src.InfoOtherSrc))
				.ForMember(dest => dest.SurvQuesText, opt => opt.MapFrom(src => src.SurvQues))
				.ForMember(dest => dest.SurvCatText, opt => opt.MapFrom(src => src.SurvCat))
				.ForMember(dest => dest.SurvAnsText, opt => opt.MapFrom(src => src.SurvAns))
				.ForMember(dest => dest.SurvAgreeDisText, opt => opt.MapFrom(src => src.SurvAgreeDis))
				.ForMember(dest => dest.SurvNotesText, opt => opt.MapFrom(src => src.SurvNotes))
				.ForMember(dest => dest.SurvSourcesText, opt => opt.MapFrom(src => src.SurvSources))
				.ForMember(dest => dest.InfoOtherSrcNotesJson, opt => opt.MapFrom(src => src.InfoOtherSrcNotesJson))
				.ForMember(dest => dest.SurvNotesJson, opt => opt.MapFrom(src => src.SurvNotesJson))
				.ForMember(dest => dest.FinSrcDocJson, opt => opt.MapFrom(src => src.FinSrcDocJson))
				;

			// Questionnaire subset: only the survey question, category, answer, notes, sources and
			// notes JSON are remapped. SurvAgreeDis and the financial and other-source columns are
			// not listed here.
			CreateMap<Db.VgFinal.CanDataF, Records.VGFinal.CandidateProfileQuestionnaireModel>()
				.ForMember(dest => dest.SurvQuesText, opt => opt.MapFrom(src => src.SurvQues))
				.ForMember(dest => dest.SurvCatText, opt => opt.MapFrom(src => src.SurvCat))
				.ForMember(dest => dest.SurvAnsText, opt => opt.MapFrom(src => src.SurvAns))
				.ForMember(dest => dest.SurvNotesText, opt => opt.MapFrom(src => src.SurvNotes))
				.ForMember(dest => dest.SurvSourcesText, opt => opt.MapFrom(src => src.SurvSources))
				.ForMember(dest => dest.SurvNotesJson, opt => opt.MapFrom(src => src.SurvNotesJson))
				;
			#endregion
		}
	}
}
