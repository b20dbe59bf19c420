/*
 * Maps elections, races, candidates and URL links to models, viewer records and export records.
 * Election maps resolve USState from StateK after member mapping, and the race model map resolves
 * the political office level from OfficeLevelK. The export maps nest: an election's races go
 * through the RaceF export map, each race's candidates through the CanF export map, and each
 * candidate's links through the link export map, so those navigations must be loaded for the
 * export to carry them.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.Export;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.MappingProfiles;

/// <summary>
/// AutoMapper profile for election, race, candidate and link records; maps not listed here are not
/// configured by this profile.
/// </summary>
public partial class VgFinalProfile : Profile
{
    public VgFinalProfile()
    {
        CreateMap<ElecF, ElectionModel>()
            .ForMember(dest => dest.Languages,
                opt => opt.MapFrom(src => src.ElecLs))
            .AfterMap((src, dest) => dest.USState = LookupStatic.GetUsStateFromStateK(src.StateK));
        // Reverse map carries Languages back to ElecLs; USState is not written back, so StateK
        // must be set separately.
        CreateMap<ElectionModel, ElecF>()
            .ForMember(dest => dest.ElecLs,
                opt => opt.MapFrom(src => src.Languages));
        // Races and ballot measures go through the race record map here and the ballot measure
        // record map, whose note-collection precondition applies to each measure.
        CreateMap<ElecF, VgFinalElectionRecord>()
            .ForMember(dest => dest.Languages, opt => opt.MapFrom (src => src.ElecLs))
            .ForMember(dest => dest.Races, opt => opt.MapFrom(src => src.RaceFs))
            .ForMember(dest => dest.BallotMeasures, opt => opt.MapFrom(src => src.BallotMeasureFs))
            .AfterMap((src, dest) => dest.USState = LookupStatic.GetUsStateFromStateK(src.StateK));
        // Name is copied from Text after member mapping.
        CreateMap<ElecF, ExportElection>()
            .ForMember(dest => dest.Races, src => src.MapFrom(x => x.RaceFs))
            .AfterMap((src, dest) => dest.Name = src.Text);
        // OfficeType reads Text through OfficeTypeKNavigation, so that navigation must be loaded.
        CreateMap<RaceF, ExportRace>()
            .ForMember(dest => dest.OfficeType, src => src.MapFrom(x => x.OfficeTypeKNavigation.Text))
            .ForMember(dest => dest.Candidates, src => src.MapFrom(x => x.CanFs))
            .AfterMap((src, dest) => dest.Name = src.Text);
        // Party carries the party key rather than a party object, and Grade carries the raw GradeK
        // with no lookup, unlike the candidate model map.
        CreateMap<CanF, ExportCandidate>()
            .ForMember(dest => dest.Party, src => src.MapFrom(x => x.PartyKNavigation.PartyK))
            .ForMember(dest => dest.UrlLinks, src => src.MapFrom(x => x.CanUrlTypeFRs))
            .ForMember(dest => dest.Grade, src => src.MapFrom(x => x.GradeK));
        // UrlType reads the type name through UrlTypeKNavigation; Value takes the link's Text.
        CreateMap<CanUrlTypeFR, ExportCandidateUrlLink>()
            .ForMember(dest => dest.UrlType, src => src.MapFrom(x => x.UrlTypeKNavigation.UrlTypeName))
            .AfterMap((src, dest) => dest.Value = src.Text);
        // OfficeLevel receives the raw key, while PoliticalOfficeLevel gets the looked-up value.
        CreateMap<RaceF, RaceModel>()
            .ForMember(dest => dest.Languages,
                opt => opt.MapFrom(src => src.RaceLs))
            .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
            .ForMember(dest => dest.OfficeType, opt => opt.MapFrom(src => src.OfficeTypeKNavigation))
            .ForMember(dest => dest.OfficeLevel, opt => opt.MapFrom(src => src.OfficeLevelK))
            .AfterMap((src, dest) => dest.PoliticalOfficeLevel = LookupStatic.GetOfficeLevelFromOfficeLevelK(src.OfficeLevelK));
            
        CreateMap<RaceModel, RaceF>()
            .ForMember(dest => dest.RaceLs,
                opt => opt.MapFrom(src => src.Languages));
        // Only the language rows are mapped explicitly; no office level lookup runs for records.
        CreateMap<RaceF, VgFinalRaceRecord>()
            .ForMember(dest => dest.Languages,
                opt => opt.MapFrom(src => src.RaceLs));
        CreateMap<CanUrlTypeFR, CandidateUrlTypeLinkModel>()
            .ForMember(dest => dest.UrlType,
                opt => opt.MapFrom(src => src.UrlTypeKNavigation));
    }
}
