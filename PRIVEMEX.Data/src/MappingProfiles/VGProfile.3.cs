/*
 * Registers AutoMapper maps that convert database entities into models and back, covering
 * authorization data, articles with their translations, and file metadata. Members with matching
 * names are copied by AutoMapper's naming convention, so each ForMember only pairs an entity
 * navigation or collection with the differently named model property. A nested object or
 * collection is converted through whichever map this configuration holds for its element types.
 * Most pairs are mapped in both directions, but the access-level and onboarding maps here run only
 * from entity to model.
 */
using System.Net;
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using ArticleL = PRIVEMEX.Data.Db.VG.ArticleL;
using ArticleModel = PRIVEMEX.Data.Models.VG.ArticleModel;

namespace PRIVEMEX.Data.MappingProfiles;

public partial class VGProfile : Profile
{
    /// <summary>
    /// Every map is declared in this constructor, and AutoMapper reads them when the profile is
    /// added to a mapper configuration.
    /// </summary>
    public VGProfile()
    {
        #region Authorization
        // The KNavigation properties hold related entities, so the model gets full nested objects
        // built through their own maps, such as the item-type map further down.
        CreateMap<AuthorizationItemN, AuthorizationItemModel>()
            .ForMember(opt => opt.AuthorizationItemType, opt => opt.MapFrom(src => src.AuthorizationItemTypeKNavigation))
            .ForMember(opt => opt.AuthorizationArea, opt => opt.MapFrom(src => src.AuthorizationAreaKNavigation));
        
        // The reverse direction fills the navigation objects from the nested models, so whatever
        // the model carries in those objects ends up on the entity.
        CreateMap<AuthorizationItemModel, AuthorizationItemN>()
            .ForMember(opt => opt.AuthorizationItemTypeKNavigation, opt => opt.MapFrom(src => src.AuthorizationItemType))
            .ForMember(opt => opt.AuthorizationAreaKNavigation, opt => opt.MapFrom(src => src.AuthorizationArea));
        
        // This map is one-way here, and its access-level list is filled element by element through
        // the access-level map below.
        CreateMap<AuthorizationItemTypeN, AuthorizationItemTypeModel>()
            .ForMember(opt => opt.AccessLevels, opt => opt.MapFrom(src => src.AuthorizationItemTypeAccessLevelRs));
        
        CreateMap<AuthorizationItemTypeAccessLevelR, AuthorizationItemTypeAccessLevelModel>()
            .ForMember(opt => opt.AccessLevel, opt => opt.MapFrom(src => src.AccessLevelKNavigation));

        CreateMap<AuthorizationT, AuthorizationModel>()
            .ForMember(opt => opt.AuthorizationItem, opt => opt.MapFrom(src => src.AuthorizationItemKNavigation))
            .ForMember(opt => opt.AccessLevel, opt => opt.MapFrom(src => src.AccessLevelKNavigation));
        
        CreateMap<AuthorizationModel, AuthorizationT>()
            .ForMember(opt => opt.AuthorizationItemKNavigation, opt => opt.MapFrom(src => src.AuthorizationItem))
            .ForMember(opt => opt.AccessLevelKNavigation, opt => opt.MapFrom(src => src.AccessLevel));
        
        // Each AuthorizationT in the collection becomes an AuthorizationModel through the map
        // above, and the reverse map below turns the list back the same way.
        CreateMap<AuthorizationRoleN, AuthorizationRoleModel>()
            .ForMember(opt => opt.Authorizations, opt => opt.MapFrom(src => src.AuthorizationTs));
        
        CreateMap<AuthorizationRoleModel, AuthorizationRoleN>()
            .ForMember(opt => opt.AuthorizationTs, opt => opt.MapFrom(src => src.Authorizations));
        
        // Entity to model only, pulling the role, staff position and onboarding status from their
        // navigations.
        CreateMap<AuthRolePositionOnboardingR, AuthRolePositionOnboardingModel>()
            .ForMember(opt => opt.AuthorizationRole, opt => opt.MapFrom(src => src.AuthorizationRoleKNavigation))
            .ForMember(opt => opt.StaffPosition, opt => opt.MapFrom(src => src.StaffPositionKNavigation))
            .ForMember(opt => opt.StaffOnboardingStatus, opt => opt.MapFrom(src => src.StaffOnboardingStatusKNavigation));

        #endregion


        #region Article

        // The lite, image-length and full article models all use the same two renames: tag links
        // come from the tag relation rows and languages from the ArticleL rows.
        CreateMap<ArticleT, ArticleLiteModel>()
            .ForMember(opt => opt.ArticleTagLinks, opt => opt.MapFrom(src => src.ArticleTagArticleRs))
            .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.ArticleLs));
        CreateMap<ArticleLiteModel, ArticleT>()
            .ForMember(opt => opt.ArticleTagArticleRs, opt => opt.MapFrom(src => src.ArticleTagLinks))
            .ForMember(opt => opt.ArticleLs, opt => opt.MapFrom(src => src.Languages));

        CreateMap<ArticleT, ArticleImageLengthModel>()
            .ForMember(opt => opt.ArticleTagLinks, opt => opt.MapFrom(src => src.ArticleTagArticleRs))
            .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.ArticleLs));

        CreateMap<ArticleImageLengthModel, ArticleT>()
            .ForMember(opt => opt.ArticleTagArticleRs, opt => opt.MapFrom(src => src.ArticleTagLinks))
            .ForMember(opt => opt.ArticleLs, opt => opt.MapFrom(src => src.Languages));

        CreateMap<ArticleT, ArticleModel>()
            .ForMember(opt => opt.ArticleTagLinks, opt => opt.MapFrom(src => src.ArticleTagArticleRs))
            .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.ArticleLs));
        CreateMap<ArticleModel, ArticleT>()
            .ForMember(opt => opt.ArticleTagArticleRs, opt => opt.MapFrom(src => src.ArticleTagLinks))
            .ForMember(opt => opt.ArticleLs, opt => opt.MapFrom(src => src.Languages));

        // The numbered TranslationData navigations are tied to their meanings only here: T3 is the
        // title, T2 the subtitle, T the contents, TNavigation the news teaser, T1 the social-media
        // teaser and T4 the Twitter teaser.
        CreateMap<ArticleL, ArticleLanguageModel>()
            .ForMember(opt => opt.TranslationTitleData, opt => opt.MapFrom(src => src.TranslationDataT3))
            .ForMember(opt => opt.TranslationSubtitleData, opt => opt.MapFrom(src => src.TranslationDataT2))
            .ForMember(opt => opt.TranslationContentsData, opt => opt.MapFrom(src => src.TranslationDataT))
            .ForMember(opt => opt.TranslationNewsTeaserData, opt => opt.MapFrom(src => src.TranslationDataTNavigation))
            .ForMember(opt => opt.TranslationSocialMediaTeaserData, opt => opt.MapFrom(src => src.TranslationDataT1))
            .ForMember(opt => opt.TranslationTwitterTeaserData, opt => opt.MapFrom(src => src.TranslationDataT4));
        
        // This must repeat the pairing above exactly. For example, a title read from
        // TranslationDataT3 is written back to TranslationDataT3, and swapping any pair would move
        // text into the wrong field on save.
        CreateMap<ArticleLanguageModel, ArticleL>()
            .ForMember(opt => opt.TranslationDataT3, opt => opt.MapFrom(src => src.TranslationTitleData))
            .ForMember(opt => opt.TranslationDataT2, opt => opt.MapFrom(src => src.TranslationSubtitleData))
            .ForMember(opt => opt.TranslationDataT, opt => opt.MapFrom(src => src.TranslationContentsData))
            .ForMember(opt => opt.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationNewsTeaserData))
            .ForMember(opt => opt.TranslationDataT1, opt => opt.MapFrom(src => src.TranslationSocialMediaTeaserData))
            .ForMember(opt => opt.TranslationDataT4, opt => opt.MapFrom(src => src.TranslationTwitterTeaserData));
        #endregion

        // The entity stores the related table as an ordinal, and the model gets the table type
        // that TableTypeUtil.GetTableType computes from it.
        CreateMap<FilesMetadataWithTableType, FilesMetadataWithTableTypeModel>()
            .ForMember(opt => opt.RelatedTableType, opt => opt.MapFrom(src => TableTypeUtil.GetTableType(src.RelatedTableOrdinal)));
        // When mapping back, the ordinal is computed from the model's table type with
        // TableTypeUtil.GetTableOrdinal.
        CreateMap<FilesMetadataWithTableTypeModel, FilesMetadataWithTableType>()
            .ForMember(opt => opt.RelatedTableOrdinal, opt => opt.MapFrom(src => TableTypeUtil.GetTableOrdinal(src.RelatedTableType)));
    }
}
