/*
 * Registers AutoMapper maps between three pairs of Virtuous model types: custom fields,
 * individuals and contacts. A map only converts one way, so each pair is declared in both
 * directions. AutoMapper picks up these maps when the Profile is added to its configuration.
 */
using AutoMapper;
using PRIVEMEX.Libs.Virtuous.Models;

namespace PRIVEMEX.Data.MappingProfiles
{
    // This class informs AutoMapper about planned translations
    public class VirtuousProfile : Profile
    {
        public VirtuousProfile()
        {
            CreateMap<VirtuousCustomFieldForObjects, VirtuousCustomFieldTemplate>();
            CreateMap<VirtuousCustomFieldTemplate, VirtuousCustomFieldForObjects>();
            CreateMap<RequestVirtuousIndividual, ResponseVirtuousIndividual>();
            CreateMap<ResponseVirtuousIndividual, RequestVirtuousIndividual>();
            CreateMap<RequestVirtuousContact, ResponseVirtuousContact>();
            CreateMap<ResponseVirtuousContact, RequestVirtuousContact>();
        }
    }
}
