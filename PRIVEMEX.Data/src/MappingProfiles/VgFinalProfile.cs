/*
 * Registers AutoMapper type maps that turn the database entities (the F, L, FN, FR and V types)
 * into editing models, VgFinal records and export records, and a set of models back into entities.
 * The constructor only records configuration; the maps run later when a mapper built from this
 * profile is asked to map one of these type pairs. Nested collections and navigations are mapped
 * through the element maps registered in the same constructor, for example election to races to
 * candidates to links. Since AutoMapper resolves these maps when the configuration is built, the
 * order of the CreateMap calls does not matter, but every element pair a parent map reaches must
 * be registered somewhere. Members not named in a ForMember call are matched by name, and an
 * Ignore leaves the destination member at its default, or unchanged when mapping onto an existing
 * object.
 */
using System.Linq;
using AutoMapper;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Interfaces.VgFinal;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.Export;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VgFinalProfile : Profile
    {
        /// <summary>
        /// Each CreateMap registers one direction only, so an entity that is both read and saved
        /// needs a forward and a reverse map. The reverse maps mostly rely on name matching, which
        /// means a collection that the forward map renames only comes back when the reverse map
        /// renames it too.
        /// </summary>
        public VgFinalProfile()
        {
            // Election and Languages stay unset on the model here, unlike the record map below,
            // which fills Languages from BallotMeasureLs. A caller that needs either has to set it
            // after mapping.
            CreateMap<BallotMeasureF, BallotMeasureModel>()
                .ForMember(dest => dest.Election, opt => opt.Ignore())
                .ForMember(dest => dest.Languages, opt => opt.Ignore())
                .AfterMap((src, dest) =>
                    {
                        // AfterMap runs after all member mapping, so these seven members are null
                        // on every BallotMeasureModel from this map, whatever the entity held.
                        // Removing this block would let the name-matched values through.
                        dest.Title = null;
                        dest.SecondaryTitle = null;
                        dest.Question = null;
                        dest.EstimatedContributions = null;
                        dest.EstimatedExpenditures = null;
                        dest.SysNote = null;
                        dest.DataEntryStatus = null;
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Languages is written into BallotMeasureLs, element by element, through the
            // BallotMeasureLanguageModel to BallotMeasureL map registered further down.
            CreateMap<BallotMeasureModel, BallotMeasureF>()
                .ForMember(dest => dest.BallotMeasureLs, opt => opt.MapFrom(src => src.Languages))
                ;

            // The record renames the entity's navigations. Notes, Endorsers, OfficeType and
            // Languages are each filled from the matching navigation or collection through
            // whichever registered map fits their types. Election is left at its default.
            CreateMap<BallotMeasureF, VgFinalBallotMeasureRecord>()
                .ForMember(dest => dest.OfficeType, opt => opt.MapFrom(src => src.OfficeTypeKNavigation))
                .ForMember(dest => dest.Notes, opt => opt.MapFrom(src => src.BallotMeasureNoteFs))
                .ForMember(dest => dest.Endorsers, opt => opt.MapFrom(src => src.BallotMeasureEndorserFs))
                .ForMember(dest => dest.Election, opt => opt.Ignore())
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureLs))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Only members with matching names are copied back. The renamed collections and
            // navigations (Notes, Endorsers, Languages, OfficeType) are not carried onto the
            // entity by this map.
            CreateMap<VgFinalBallotMeasureRecord, BallotMeasureF>();

            // Language rows map purely by name in both directions. These are the element maps the
            // ballot measure Languages and BallotMeasureLs mappings resolve to.
            CreateMap<BallotMeasureL, BallotMeasureLanguageModel>()
                ;

            CreateMap<BallotMeasureLanguageModel, BallotMeasureL>()
                ;

            // Languages comes from BallotMeasureNoteLs through the BallotMeasureNoteL map below.
            // BallotMeasure stays unset, so a note model does not carry its parent measure.
            CreateMap<BallotMeasureNoteF, BallotMeasureNoteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureNoteLs))
                .ForMember(dest => dest.BallotMeasure, opt => opt.Ignore())
                ;

            // The reverse pairs Languages back to BallotMeasureNoteLs, so language rows edited on
            // the model reach the entity.
            CreateMap<BallotMeasureNoteModel, BallotMeasureNoteF>()
                .ForMember(dest => dest.BallotMeasureNoteLs, opt => opt.MapFrom(src => src.Languages))
                ;

            // The note record gets its Languages from BallotMeasureNoteLs, like the model. This is
            // the map the ballot measure record's Notes member resolves to.
            CreateMap<BallotMeasureNoteF, VgFinalBallotMeasureNoteRecord>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureNoteLs))
                ;

            CreateMap<VgFinalBallotMeasureNoteRecord, BallotMeasureNoteF>()
                ;

            CreateMap<BallotMeasureNoteL, BallotMeasureNoteLanguageModel>()
                ;

            CreateMap<BallotMeasureNoteLanguageModel, BallotMeasureNoteL>()
                ;

            // Endorsers map by name apart from the parent BallotMeasure, which stays unset on the
            // model. The record maps below copy every member by name.
            CreateMap<BallotMeasureEndorserF, BallotMeasureEndorserModel>()
                .ForMember(dest => dest.BallotMeasure, opt => opt.Ignore())
                ;

            CreateMap<BallotMeasureEndorserModel, BallotMeasureEndorserF>()
                ;

            CreateMap<BallotMeasureEndorserF, VgFinalBallotMeasureEndorserRecord>()
                ;

            CreateMap<VgFinalBallotMeasureEndorserRecord, BallotMeasureEndorserF>()
                ;

            // The ten Legacy* members on the model are not filled from the entity by this map, so
            // they keep their defaults. The record map below ignores the same ten.
            CreateMap<CanDataF, CandidateDataModel>()
                .ForMember(dest => dest.LegacyInfoOtherSrc, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvQues, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvCat, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvAns, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvAgreeDis, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvNotes, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvSources, opt => opt.Ignore())
                .ForMember(dest => dest.LegacyInfoOtherSrcNotesJson, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvNotesJson, opt => opt.Ignore())
                .ForMember(dest => dest.LegacyFinSrcDocJson, opt => opt.Ignore())
                ;

            // The reverse has no Ignore calls, so any model member whose name matches an entity
            // column is written back.
            CreateMap<CandidateDataModel, CanDataF>()
                ;

            // This is the record form of the candidate data, with the same ten Legacy* members
            // left unset as on the model.
            CreateMap<CanDataF, VgFinalCandidateDataRecord>()
                .ForMember(dest => dest.LegacyInfoOtherSrc, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvQues, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvCat, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvAns, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvAgreeDis, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvNotes, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvSources, opt => opt.Ignore())
                .ForMember(dest => dest.LegacyInfoOtherSrcNotesJson, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvNotesJson, opt => opt.Ignore())
                .ForMember(dest => dest.LegacyFinSrcDocJson, opt => opt.Ignore())
                ;

            // Five profile views are built from the same CanDataF row, each by name matching
            // alone, so a view gets only the columns whose names it shares with the entity.
            CreateMap<CanDataF, CandidateProfileBackgroundModel>();
            CreateMap<CanDataF, CandidateProfileScorecardModel>();
            CreateMap<CanDataF, CandidateProfileContributionModel>();
            CreateMap<CanDataF, CandidateProfileEndorsementModel>();
            // The questionnaire view leaves these six legacy survey members unset and fills the
            // rest of its members by name.
            CreateMap<CanDataF, CandidateProfileQuestionnaireModel>()
                .ForMember(dest => dest.LegacySurvQues, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvCat, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvAns, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvNotes, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvSources, opt => opt.Ignore())
                .ForMember(dest => dest.LegacySurvNotesJson, opt => opt.Ignore())
                ;
            
            // The legacy notes and financial-source members are read from their stored columns, which
            // the notes read converts when a candidate has no stored notes.
            CreateMap<CanDataF, CandidateProfileNotesModel>()
                .ForMember(dest => dest.LegacyInfoOtherSrc, opt => opt.MapFrom(src => src.InfoOtherSrc))
                .ForMember(dest => dest.LegacyInfoOtherSrcNotesJson, opt => opt.MapFrom(src => src.InfoOtherSrcNotesJson))
                .ForMember(dest => dest.LegacyFinSrcDocJson, opt => opt.MapFrom(src => src.FinSrcDocJson))
                ;

            // Languages comes from CanQuestLs and QuestionNotes from CanQuestNoteFs. Each note
            // then fills its own Languages from CanQuestNoteLs through the note map below.
            CreateMap<CanQuestF, CandidateQuestionModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CanQuestLs))
                .ForMember(dest => dest.QuestionNotes, opt => opt.MapFrom(src => src.CanQuestNoteFs))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // The reverse restores both renamed collections, so language and note rows edited on
            // the model reach CanQuestLs and CanQuestNoteFs.
            CreateMap<CandidateQuestionModel, CanQuestF>()
                .ForMember(dest => dest.CanQuestLs, opt => opt.MapFrom(src => src.Languages))
                .ForMember(dest => dest.CanQuestNoteFs, opt => opt.MapFrom(src => src.QuestionNotes))
                ;

            CreateMap<CanQuestL, CandidateQuestionLanguageModel>();
            CreateMap<CandidateQuestionLanguageModel, CanQuestL>()
                ;

            // Question notes rename their language collection in both directions. The language row
            // maps after them copy by name.
            CreateMap<CanQuestNoteF, CandidateQuestionNoteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CanQuestNoteLs))
                ;

            CreateMap<CandidateQuestionNoteModel, CanQuestNoteF>()
                .ForMember(dest => dest.CanQuestNoteLs, opt => opt.MapFrom(src => src.Languages))
                ;

            CreateMap<CanQuestNoteL, CandidateQuestionNoteLanguageModel>()
                ;

            CreateMap<CandidateQuestionNoteLanguageModel, CanQuestNoteL>()
                ;

            // Candidate notes use the same pattern: CanNoteLs on the entity pairs with Languages
            // on the model, and the row maps below copy by name.
            CreateMap<CanNoteF, CandidateNoteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CanNoteLs))
                ;

            CreateMap<CandidateNoteModel, CanNoteF>()
                .ForMember(dest => dest.CanNoteLs, opt => opt.MapFrom(src => src.Languages))
                ;

            CreateMap<CanNoteL, CandidateNoteLanguageModel>()
                ;

            CreateMap<CandidateNoteLanguageModel, CanNoteL>()
                ;

            // Navigation properties are renamed onto the model here. Race and PoliticalParty come
            // from RaceF and PartyKNavigation.
            CreateMap<CanF, CandidateModel>()
                .ForMember(dest => dest.Race, opt => opt.MapFrom(src => src.RaceF))
                .ForMember(dest => dest.PoliticalParty, opt => opt.MapFrom(src => src.PartyKNavigation))
                .ForMember(dest => dest.CandidateData, opt => opt.MapFrom(src => src.CanDataF))
                .ForMember(dest => dest.CandidateNotes, opt => opt.MapFrom(src => src.CanNoteFs))
                .ForMember(dest => dest.CandidateQuestions, opt => opt.MapFrom(src => src.CanQuestFs))
                .ForMember(dest => dest.Links, opt => opt.MapFrom(src => LimitCanUrlTypeToActive(src.CanUrlTypeFRs)))
                .ForMember(dest => dest.GradeK, opt => opt.MapFrom(src => ConvertStringGradeToInt(src.Grade)))
                .ForMember(dest => dest.Grade, opt => opt.MapFrom(src => LookupStatic.GetGrade(src.GradeK.GetValueOrDefault())))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Grade and WinnerStatusCode are never written from the model. When mapping onto a
            // loaded entity they keep their stored values. The forward map derives the model's
            // GradeK with ConvertStringGradeToInt from the entity's Grade string, and the model's
            // Grade with LookupStatic.GetGrade from the entity's GradeK. A null GradeK becomes 0
            // through GetValueOrDefault, so GetGrade(0) is used.
            CreateMap<CandidateModel, CanF>()
                .ForMember(dest => dest.Grade, opt => opt.Ignore())
                .ForMember(dest => dest.WinnerStatusCode, opt => opt.Ignore())
                ;

            // Same navigation mapping as CandidateModel, including CandidateData from CanDataF, but
            // without race or numeric grade.
            CreateMap<CanF, VgFinalCandidateRecord>()
                .ForMember(dest => dest.Grade, opt => opt.MapFrom(src => LookupStatic.GetGrade(src.GradeK.GetValueOrDefault())))
                .ForMember(dest => dest.PoliticalParty, opt => opt.MapFrom(src => src.PartyKNavigation))
                .ForMember(dest => dest.CandidateData, opt => opt.MapFrom(src => src.CanDataF))
                .ForMember(dest => dest.CandidateNotes, opt => opt.MapFrom(src => src.CanNoteFs))
                .ForMember(dest => dest.CandidateQuestions, opt => opt.MapFrom(src => src.CanQuestFs))
                .ForMember(dest => dest.Links, opt => opt.MapFrom(src => LimitCanUrlTypeToActive(src.CanUrlTypeFRs)))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // The Have* flags are true when the view's count for them is not 0.
            CreateMap<RaceCandidateV, VgFinalRaceCandidateRecord>()
                .ForMember(dest => dest.GradeK, opt => opt.MapFrom(src => src.GradeK))
                .ForMember(dest => dest.HaveScorecards, opt => opt.MapFrom(src => src.HaveScorecards != 0))
                .ForMember(dest => dest.HaveEndorsements, opt => opt.MapFrom(src => src.HaveEndorsements != 0))
                .ForMember(dest => dest.HaveContributions, opt => opt.MapFrom(src => src.HaveContributions != 0))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;
        

            // Office, PriorElection, ElecDay, NumInRace and UrlToProfile are not set from the
            // candidate row. They stay at their defaults until the caller fills them, and the rest
            // of the members are matched by name.
            CreateMap<CanF, PriorRaceModel>()
                .ForMember(dest => dest.Office, opt => opt.Ignore())
                .ForMember(dest => dest.PriorElection, opt => opt.Ignore())
                .ForMember(dest => dest.ElecDay, opt => opt.Ignore())
                .ForMember(dest => dest.NumInRace, opt => opt.Ignore())
                .ForMember(dest => dest.UrlToProfile, opt => opt.Ignore())
                ;

            // Languages comes from ElecLs through the ElecL to ElectionLanguageModel map below.
            CreateMap<ElecF, ElectionModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ElecLs))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // The reverse writes Languages back into ElecLs. Its element rows map by name in both
            // directions.
            CreateMap<ElectionModel, ElecF>()
                .ForMember(dest => dest.ElecLs, opt => opt.MapFrom(src => src.Languages))
                ;

            CreateMap<ElecL, ElectionLanguageModel>();
            CreateMap<ElectionLanguageModel, ElecL>()
                ;

            // The election record walks the whole tree. Races come from RaceFs through the RaceF
            // to VgFinalRaceRecord map, and BallotMeasures come from BallotMeasureFs through the
            // ballot measure record map above. Each collection is mapped only as far as it was
            // loaded on the entity.
            CreateMap<ElecF, VgFinalElectionRecord>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ElecLs))
                .ForMember(dest => dest.Races, opt => opt.MapFrom(src => src.RaceFs))
                .ForMember(dest => dest.BallotMeasures, opt => opt.MapFrom(src => src.BallotMeasureFs))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Link records map by name in both directions. A VgFinalElectionRecord can also be
            // reduced to an ElectionLinkRecord with the map that follows.
            CreateMap<ElecF, ElectionLinkRecord>();
            CreateMap<ElectionLinkRecord, ElecF>();

            CreateMap<VgFinalElectionRecord, ElectionLinkRecord>();

            // Export data comes from a chain of maps. Each election takes its Name from Text and
            // its Races from RaceFs. Each race then exports its Candidates from CanFs, and each
            // candidate exports its Links through the CanUrlTypeFR to ExportCandidateUrlLink map.
            // The candidate's RatingK is 0 when Grade is null or empty; otherwise it reads
            // GradeK.Value, so a non-empty Grade is expected to come with a GradeK. For example,
            // Grade empty gives 0, and a non-empty Grade with GradeK 4 gives 4.
            CreateMap<ElecF, ExportElection>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Text))
                .ForMember(dest => dest.Races, opt => opt.MapFrom(src => src.RaceFs))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Only the office type's OfficeTypeCode is exported. An expression MapFrom lets
            // AutoMapper yield null when OfficeTypeKNavigation is null instead of throwing.
            CreateMap<RaceF, ExportRace>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Text))
                .ForMember(dest => dest.OfficeType, opt => opt.MapFrom(src => src.OfficeTypeKNavigation.OfficeTypeCode))
                .ForMember(dest => dest.Candidates, opt => opt.MapFrom(src => src.CanFs))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Only the party's PartyK is exported, and the links pass through the same
            // active-link filter as the model.
            CreateMap<CanF, ExportCandidate>()
                .ForMember(dest => dest.PoliticalParty, opt => opt.MapFrom(src => src.PartyKNavigation.PartyK))
                .ForMember(dest => dest.Links, opt => opt.MapFrom(src => LimitCanUrlTypeToActive(src.CanUrlTypeFRs)))
                .ForMember(dest => dest.RatingK, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.Grade) ? 0 : src.GradeK.Value))
                ;

            // TypeName is the literal "ZaldaVia" when IsZaldaViaUrlType returns true for the row.
            // Otherwise it is the UrlTypeName of the loaded UrlTypeKNavigation, so that navigation
            // must be loaded for non-ZaldaVia rows.
            CreateMap<CanUrlTypeFR, ExportCandidateUrlLink>()
                .ForMember(dest => dest.TypeName, opt => opt.MapFrom(src => IsZaldaViaUrlType(src) ? "ZaldaVia" : src.UrlTypeKNavigation.UrlTypeName))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Election and OfficeType are filled from their navigations through their own maps.
            // OfficeLevelK is flattened from OfficeTypeKNavigation.OfficeLevelK, so the office
            // type must be loaded for the model to carry the level.
            CreateMap<RaceF, RaceModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.RaceLs))
                .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
                .ForMember(dest => dest.OfficeType, opt => opt.MapFrom(src => src.OfficeTypeKNavigation))
                .ForMember(dest => dest.OfficeLevelK, opt => opt.MapFrom(src => src.OfficeTypeKNavigation.OfficeLevelK))
                .AfterMap((src, dest) =>
                    {
                        if (src == null)
                        {
                            return;
                        }
                    })
                ;

            // Only Languages is renamed back, into RaceLs. Election, OfficeType and OfficeLevelK
            // have no reverse mapping here.
            CreateMap<RaceModel, RaceF>()
                .ForMember(dest => dest.RaceLs, opt => opt.MapFrom(src => src.Languages))
                ;

            CreateMap<RaceL, RaceLanguageModel>();
            CreateMap<RaceLanguageModel, RaceL>();

            // The race record renames only Languages. Its other members, including any child
            // collections, are matched by name.
            CreateMap<RaceF, VgFinalRaceRecord>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.RaceLs))
                ;

            // Office types map by name in both directions and to the VgFinal record. The
            // PriveMexFinalOfficeTypeRecord map below builds its destination differently.
            CreateMap<OfficeTypeFN, PoliticalOfficeTypeModel>()
                ;

            CreateMap<PoliticalOfficeTypeModel, OfficeTypeFN>()
                ;

            CreateMap<OfficeTypeFN, VgFinalOfficeTypeRecord>();

            // The destination is constructed as a PoliticalOfficeTypeModel instance and then
            // filled by member mapping. That type must be assignable to
            // PriveMexFinalOfficeTypeRecord.
            CreateMap<OfficeTypeFN, PriveMexFinalOfficeTypeRecord>()
                .ConstructUsing(src => new PoliticalOfficeTypeModel());

            // Parties map by name in both directions. This is the map the candidate's
            // PoliticalParty member resolves to from PartyKNavigation.
            CreateMap<PartyFN, PoliticalPartyModel>()
                ;

            CreateMap<PoliticalPartyModel, PartyFN>()
                ;

            // UrlType is taken from the UrlTypeKNavigation navigation, so it must be loaded for the
            // model to carry the link type.
            CreateMap<CanUrlTypeFR, CandidateUrlTypeLinkModel>()
                .ForMember(dest => dest.UrlType, opt => opt.MapFrom(src => src.UrlTypeKNavigation))
                ;

            // The reverse copies by name only. The model's UrlType is not turned back into
            // UrlTypeKNavigation here.
            CreateMap<CandidateUrlTypeLinkModel, CanUrlTypeFR>()
                ;

            // URL types map by name in both directions. This is the map that fills a link model's
            // UrlType from UrlTypeKNavigation.
            CreateMap<UrlTypeFN, UrlTypeModelF>()

                ;

            CreateMap<UrlTypeModelF, UrlTypeFN>()
                ;
        }

    }
}
