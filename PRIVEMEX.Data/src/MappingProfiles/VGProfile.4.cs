/*
 * Registers AutoMapper maps that turn database entity types into model types and back, for article
 * tags, questionnaire categories and answer types, and ballot measures with their info types and
 * notes. Each pair is declared once per direction. Each ForMember only pairs up a navigation or
 * collection property whose name differs between the two sides; members with matching names are
 * left to AutoMapper's name convention. A parent's collection or navigation member is converted
 * with the map registered for the child type, so mapping the parent throws if that child map is
 * absent from the configuration.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.MappingProfiles {
    public partial class VGProfile : Profile {
        /// <summary>
        /// The order of the CreateMap calls here does not matter, because AutoMapper resolves child
        /// maps when the configuration is built, not as each call runs.
        /// </summary>
        public VGProfile() {
            #region Article

            #region ArticleTag

            #region Database To Model
            // Languages receives ArticleTagLs element by element through the ArticleTagL map
            // below, so a tag with two language rows yields a model with two
            // ArticleTagLanguageModel entries.
            CreateMap<ArticleTagT, ArticleTagModel>()
            .ForMember(dest => dest.Languages, opt => {
                opt.MapFrom(src => src.ArticleTagLs);
            });
            // The translation navigation TranslationDataT is exposed as TranslationTextData, and
            // its own type needs a map in the same configuration for the nested object to convert.
            CreateMap<ArticleTagL, ArticleTagLanguageModel>()
            .ForMember(dest => dest.TranslationTextData, opt => {
                opt.MapFrom(src => src.TranslationDataT);
            });
            // A link row reaches its tag through ArticleTagKNavigation, which then converts with
            // the ArticleTagT map above, languages included.
            CreateMap<ArticleTagArticleR, ArticleTagArticleLink>()
            .ForMember(dest => dest.ArticleTag, opt => {
                opt.MapFrom(src => src.ArticleTagKNavigation);
            });
            #endregion

            #region Model To Database
            // Languages fills ArticleTagLs element by element; under AutoMapper's default
            // null-collection handling a null Languages gives an empty ArticleTagLs rather than
            // null.
            CreateMap<ArticleTagModel, ArticleTagT>()
            .ForMember(dest => dest.ArticleTagLs, opt => {
                opt.MapFrom(src => src.Languages);
            });
            CreateMap<ArticleTagLanguageModel, ArticleTagL>()
            .ForMember(dest => dest.TranslationDataT, opt => {
                opt.MapFrom(src => src.TranslationTextData);
            });
            // Mapping a link back rebuilds ArticleTagKNavigation from the model's nested
            // ArticleTag through the ArticleTagModel map above.
            CreateMap<ArticleTagArticleLink, ArticleTagArticleR>()
            .ForMember(dest => dest.ArticleTagKNavigation, opt => {
                opt.MapFrom(src => src.ArticleTag);
            });
            #endregion

            #endregion

            #endregion

            #region Questionnaire

            #region QuestionnaireCategory

            #region Database To Model
            // CategoryLs becomes Languages, each element going through the CategoryL map that
            // follows.
            CreateMap<CategoryN, QuestionnaireCategoryModel>()
            .ForMember(dest => dest.Languages, opt => {
                opt.MapFrom(src => src.CategoryLs);
            });
            CreateMap<CategoryL, QuestionnaireCategoryLanguageModel>()
            .ForMember(dest => dest.TranslationTextData, opt => {
                opt.MapFrom(src => src.TranslationDataT);
            });
            // ControlTypeKNavigation becomes ControlType, so its type also needs a map in the
            // configuration.
            CreateMap<AnsTypeNT, QuestionnaireAnswerTypeModel>()
            .ForMember(dest => dest.ControlType, opt => {
                opt.MapFrom(src => src.ControlTypeKNavigation);
            });
            #endregion

            #region Model To Database
            CreateMap<QuestionnaireCategoryModel, CategoryN>()
            .ForMember(dest => dest.CategoryLs, opt => {
                opt.MapFrom(src => src.Languages);
            });
            CreateMap<QuestionnaireCategoryLanguageModel, CategoryL>()
            .ForMember(dest => dest.TranslationDataT, opt => {
                opt.MapFrom(src => src.TranslationTextData);
            });
            CreateMap<QuestionnaireAnswerTypeModel, AnsTypeNT>()
            .ForMember(dest => dest.ControlTypeKNavigation, opt => {
                opt.MapFrom(src => src.ControlType);
            });
            #endregion

            #endregion

            #endregion

            #region BallotMeasure

            #region Database To Model
            // A ballot measure model gathers three related sets, the office navigation, the
            // per-language rows and the endorser rows, each converted with the map for its own
            // type.
            CreateMap<BallotMeasureT, BallotMeasureModel>()
            .ForMember(dest => dest.Office, opt => {
                opt.MapFrom(src => src.OfficeKNavigation);
            })
            .ForMember(dest => dest.Languages, opt => {
                opt.MapFrom(src => src.BallotMeasureLs);
            })
            .ForMember(dest => dest.Endorsers, opt => {
                opt.MapFrom(src => src.BallotMeasureEndorserRs);
            });
            // The numbered translation navigations each feed one named field: T to Alert, T1 to
            // TermForAccept, T2 to TermForReject, T3 to WhatItMeansAccept, T4 to WhatItMeans, T5
            // to WhatItMeansReject, and TNavigation to BallotLanguage.
            CreateMap<BallotMeasureL, BallotMeasureLanguageModel>()
            .ForMember(dest => dest.TranslationAlertData, opt => {
                opt.MapFrom(src => src.TranslationDataT);
            })
            .ForMember(dest => dest.TranslationTermForAcceptData, opt => {
                opt.MapFrom(src => src.TranslationDataT1);
            })
            .ForMember(dest => dest.TranslationTermForRejectData, opt => {
                opt.MapFrom(src => src.TranslationDataT2);
            })
            .ForMember(dest => dest.TranslationWhatItMeansAcceptData, opt => {
                opt.MapFrom(src => src.TranslationDataT3);
            })
            .ForMember(dest => dest.TranslationWhatItMeansData, opt => {
                opt.MapFrom(src => src.TranslationDataT4);
            })
            .ForMember(dest => dest.TranslationWhatItMeansRejectData, opt => {
                opt.MapFrom(src => src.TranslationDataT5);
            })
            .ForMember(dest => dest.TranslationBallotLanguageData, opt => {
                opt.MapFrom(src => src.TranslationDataTNavigation);
            });
            CreateMap<BallotMeasureInfoTypeN, BallotMeasureInfoTypeModel>()
            .ForMember(dest => dest.Languages, opt => {
                opt.MapFrom(src => src.BallotMeasureInfoTypeLs);
            });
            CreateMap<BallotMeasureInfoTypeL, BallotMeasureInfoTypeLanguageModel>()
            .ForMember(dest => dest.TranslationTextData, opt => {
                opt.MapFrom(src => src.TranslationDataT);
            });
            // A note gathers its info type, its language rows and its author, each through the map
            // registered for that type.
            CreateMap<BallotMeasureNoteT, BallotMeasureNoteModel>()
            .ForMember(dest => dest.InfoType, opt => {
                opt.MapFrom(src => src.BallotMeasureInfoTypeKNavigation);
            })
            .ForMember(dest => dest.Languages, opt => {
                opt.MapFrom(src => src.BallotMeasureNoteLs);
            })
            .ForMember(dest => dest.Author, opt => {
                opt.MapFrom(src => src.AuthKNavigation);
            });
            #endregion

            #region Model To Database
            // Office and Languages are paired back onto the entity's navigation and collection;
            // the other members rely on matching names.
            CreateMap<BallotMeasureModel, BallotMeasureT>()
            .ForMember(dest => dest.OfficeKNavigation, opt => {
                opt.MapFrom(src => src.Office);
            })
            .ForMember(dest => dest.BallotMeasureLs, opt => {
                opt.MapFrom(src => src.Languages);
            });
            // These pairs must mirror the forward map exactly: a row loaded with TranslationDataT2
            // becomes TranslationTermForRejectData and returns to TranslationDataT2 here, so
            // swapping any two lines would move text between fields on every save.
            CreateMap<BallotMeasureLanguageModel, BallotMeasureL>()
            .ForMember(dest => dest.TranslationDataT, opt => {
                opt.MapFrom(src => src.TranslationAlertData);
            })
            .ForMember(dest => dest.TranslationDataT1, opt => {
                opt.MapFrom(src => src.TranslationTermForAcceptData);
            })
            .ForMember(dest => dest.TranslationDataT2, opt => {
                opt.MapFrom(src => src.TranslationTermForRejectData);
            })
            .ForMember(dest => dest.TranslationDataT3, opt => {
                opt.MapFrom(src => src.TranslationWhatItMeansAcceptData);
            })
            .ForMember(dest => dest.TranslationDataT4, opt => {
                opt.MapFrom(src => src.TranslationWhatItMeansData);
            })
            .ForMember(dest => dest.TranslationDataT5, opt => {
                opt.MapFrom(src => src.TranslationWhatItMeansRejectData);
            })
            .ForMember(dest => dest.TranslationDataTNavigation, opt => {
                opt.MapFrom(src => src.TranslationBallotLanguageData);
            });
            // Languages fills BallotMeasureInfoTypeLs through the language map registered next.
            CreateMap<BallotMeasureInfoTypeModel, BallotMeasureInfoTypeN>()
            .ForMember(dest => dest.BallotMeasureInfoTypeLs, opt => {
                opt.MapFrom(src => src.Languages);
            });
            CreateMap<BallotMeasureInfoTypeLanguageModel, BallotMeasureInfoTypeL>()
            .ForMember(dest => dest.TranslationDataT, opt => {
                opt.MapFrom(src => src.TranslationTextData);
            });
            // InfoType, Languages and Author go back onto the note's two navigations and its
            // language collection, each through the model-to-entity map for its type.
            CreateMap<BallotMeasureNoteModel, BallotMeasureNoteT>()
            .ForMember(dest => dest.BallotMeasureInfoTypeKNavigation, opt => {
                opt.MapFrom(src => src.InfoType);
            })
            .ForMember(dest => dest.BallotMeasureNoteLs, opt => {
                opt.MapFrom(src => src.Languages);
            })
            .ForMember(dest => dest.AuthKNavigation, opt => {
                opt.MapFrom(src => src.Author);
            });
            #endregion

            #endregion
        }
    }
}
