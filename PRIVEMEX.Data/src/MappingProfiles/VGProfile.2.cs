/*
 * Registers AutoMapper type maps between the VG database entity classes and their model classes,
 * all from the VGProfile constructor, which runs when the profile is added to a mapper
 * configuration. Most maps keep AutoMapper's name-matching conventions and override only the
 * members whose names differ, usually a navigation property or child collection renamed to a
 * LanguageModelList or Filterable member. Nested objects and collection elements are converted by
 * whichever map is registered for their own type pair, so language rows, translation data, tags
 * and links chain into one another. A few maps compute values instead: filtered or ordered picks
 * from child collections, a counted total, hand-built endorser links and constants.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq;
using BallotMeasureCr = PRIVEMEX.Data.Db.VG.BallotMeasureT;

namespace PRIVEMEX.Data.MappingProfiles
{
	public partial class VGProfile : Profile
	{
		/// <summary>
		/// Every CreateMap call sits in this constructor; AutoMapper reads the configuration once
		/// when the profile is loaded, and maps are used later through the mapper built from it.
		/// </summary>
		public VGProfile()
		{
			#region AuthorizationItemModel <-> AuthorizationItemN

			// Plain map with no overrides; members whose names and types match on both classes are
			// copied by convention.
			CreateMap<Db.VG.AuthorizationItemN, AuthorizationItemModel>();

			// The model's Type is built by passing the entity's AuthItemType to the
			// AuthorizationItemTypeModel constructor, rather than going through the
			// AuthorizationItemTypeN map below.
			CreateMap<Db.VG.AuthorizationItemN, AuthorizationItemModel>()
				.ForMember(
					dest => dest.Type,
					opt => opt.MapFrom(source => new AuthorizationItemTypeModel(source.AuthItemType)));

			// Same pattern for Area: the AuthorizationAreaModel constructor receives AuthItemArea
			// directly, so whatever that constructor copies is what the model gets.
			CreateMap<Db.VG.AuthorizationItemN, AuthorizationItemModel>()
				.ForMember(
					dest => dest.Area,
					opt => opt.MapFrom(source => new AuthorizationAreaModel(source.AuthItemArea)));

			// Reverse direction for saving: the model's Type object is assigned to the entity's
			// AuthItemType navigation, converted by the map registered for that pair.
			CreateMap<AuthorizationItemModel, Db.VG.AuthorizationItemN>()
				.ForMember(
					dest => dest.AuthItemType,
					opt => opt.MapFrom(source => source.Type));

			// Reverse direction for Area, written into the entity's AuthItemArea navigation.
			CreateMap<AuthorizationItemModel, Db.VG.AuthorizationItemN>()
				.ForMember(
					dest => dest.AuthItemArea,
					opt => opt.MapFrom(source => source.Area));

			#endregion

			#region AuthorizationItemTypeModel <-> AuthorizationItemTypeN

			// Access levels come from the AuthorizationItemTypeAccessLevelR link rows; each row is
			// converted by the AuthorizationItemTypeAccessLevelR map that follows.
			CreateMap<Db.VG.AuthorizationItemTypeN, AuthorizationItemTypeModel>()
				.ForMember(
					dest => dest.AccessLevels,
					opt => opt.MapFrom(
						source => source.AuthorizationItemTypeAccessLevelR));

			#endregion

			#region AuthorizationItemTypeAccessLevelModel <-> AuthorizationItemTypeAccessLevelR

			// Convention-only map for the access-level link row before the override below.
			CreateMap<Db.VG.AuthorizationItemTypeAccessLevelR, AuthorizationItemTypeAccessLevelModel>();

			// The link's AccessLevelN navigation becomes AccessLevelModel, converted by whatever
			// map exists for that access-level pair.
			CreateMap<Db.VG.AuthorizationItemTypeAccessLevelR, AuthorizationItemTypeAccessLevelModel>()
				.ForMember(
					dest => dest.AccessLevelModel,
					opt => opt.MapFrom(source => source.AccessLevelN));

			#endregion

			#region AuthorizationModel <-> AuthorizationT

			// Convention-only map for an authorization row.
			CreateMap<Db.VG.AuthorizationT, AuthorizationModel>();

			// The item the authorization applies to comes from the AuthorizationItemN navigation,
			// converted by the AuthorizationItemN map at the top of this constructor.
			CreateMap<Db.VG.AuthorizationT, AuthorizationModel>()
				.ForMember(
					dest => dest.AuthorizationItemModel,
					opt => opt.MapFrom(source => source.AuthorizationItemN));

			// The access level granted by this authorization is read from the AccessLevelN
			// navigation.
			CreateMap<Db.VG.AuthorizationT, AuthorizationModel>()
				.ForMember(
					dest => dest.GrantedAccessLevelModel,
					opt => opt.MapFrom(source => source.AccessLevelN));

			// Reverse direction: the model's item is written back into the AuthorizationItemN
			// navigation.
			CreateMap<AuthorizationModel, Db.VG.AuthorizationT>()
				.ForMember(
					dest => dest.AuthorizationItemN,
					opt => opt.MapFrom(source => source.AuthorizationItemModel));

			// Reverse direction: GrantedAccessLevelModel goes back to AccessLevelN.
			CreateMap<AuthorizationModel, Db.VG.AuthorizationT>()
				.ForMember(
					dest => dest.AccessLevelN,
					opt => opt.MapFrom(source => source.GrantedAccessLevelModel));

			#endregion

			#region AuthorizationRoleModel <-> AuthorizationRoleN

			// A role's authorizations sit behind AuthorizationR link rows; the projection skips
			// the link layer by selecting each row's AuthorizationT, so the model holds
			// AuthorizationModel items mapped by the AuthorizationT map. A role with no link rows
			// yields an empty list.
			CreateMap<Db.VG.AuthorizationRoleN, AuthorizationRoleModel>()
				.ForMember(
					dest => dest.Authorizations,
					opt => opt.MapFrom(source => source.AuthorizationR.Select(r => r.AuthorizationT).ToList()));

			// The reverse does not rebuild the link layer itself: the flat Authorizations list is
			// assigned to AuthorizationR, leaving element conversion to whatever map exists
			// between AuthorizationModel and the link row type.
			CreateMap<AuthorizationRoleModel, Db.VG.AuthorizationRoleN>()
				.ForMember(
					dest => dest.AuthorizationR,
					opt => opt.MapFrom(source => source.Authorizations));

			#endregion

			#region AuthRolePositionOnboardingModel <-> AuthRolePositionOnboardingR

			// Convention-only map for the role, position and onboarding-status link row.
			CreateMap<Db.VG.AuthRolePositionOnboardingR, AuthRolePositionOnboardingModel>();

			// The role comes from the AuthRoleN navigation.
			CreateMap<Db.VG.AuthRolePositionOnboardingR, AuthRolePositionOnboardingModel>()
				.ForMember(
					dest => dest.AuthorizationRole,
					opt => opt.MapFrom(source => source.AuthRoleN));

			// Position is read from StaffPositionTypeLst and converted by the map for that pair.
			CreateMap<Db.VG.AuthRolePositionOnboardingR, AuthRolePositionOnboardingModel>()
				.ForMember(
					dest => dest.Position,
					opt => opt.MapFrom(source => source.StaffPositionTypeLst));

			// Onboarding status is read from OnboardingStatusLst in the same way.
			CreateMap<Db.VG.AuthRolePositionOnboardingR, AuthRolePositionOnboardingModel>()
				.ForMember(
					dest => dest.OnboardingStatus,
					opt => opt.MapFrom(source => source.OnboardingStatusLst));

			#endregion

			#region ArticleModel <-> ArticleT

			// ArticleT feeds three model shapes (lite, image-length and full); each gets the same
			// two overrides for tag links and language rows.
			CreateMap<Db.VG.ArticleT, ArticleLiteModel>()
				.ForMember(
					dest => dest.ArticleTagArticleLinkList,
					opt => opt.MapFrom(source => source.ArticleTagArticleR));

			// Per-language article content comes from the ArticleL rows, each converted by the
			// ArticleL map further down.
			CreateMap<Db.VG.ArticleT, ArticleLiteModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.ArticleL));

			// Reverse map for the lite model: tag links go back into ArticleTagArticleR.
			CreateMap<ArticleLiteModel, Db.VG.ArticleT>()
				.ForMember(
					dest => dest.ArticleTagArticleR,
					opt => opt.MapFrom(source => source.ArticleTagArticleLinkList));

			// Reverse map for the lite model: language entries go back into ArticleL.
			CreateMap<ArticleLiteModel, Db.VG.ArticleT>()
				.ForMember(
					dest => dest.ArticleL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			// Image-length variant: tag links come from ArticleTagArticleR, the same source the
			// lite and full models use.
			CreateMap<Db.VG.ArticleT, ArticleImageLengthModel>()
				.ForMember(
					dest => dest.ArticleTagArticleLinkList,
					opt => opt.MapFrom(source => source.ArticleTagArticleR));

			// Image-length variant: language rows come from ArticleL.
			CreateMap<Db.VG.ArticleT, ArticleImageLengthModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.ArticleL));

			// Image-length reverse: tag links return to ArticleTagArticleR.
			CreateMap<ArticleImageLengthModel, Db.VG.ArticleT>()
				.ForMember(
					dest => dest.ArticleTagArticleR,
					opt => opt.MapFrom(source => source.ArticleTagArticleLinkList));

			// Image-length reverse: language entries return to ArticleL.
			CreateMap<ArticleImageLengthModel, Db.VG.ArticleT>()
				.ForMember(
					dest => dest.ArticleL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			// Full article model: tag links come from ArticleTagArticleR, converted by the
			// ArticleTagArticleR map below.
			CreateMap<Db.VG.ArticleT, ArticleModel>()
				.ForMember(
					dest => dest.ArticleTagArticleLinkList,
					opt => opt.MapFrom(source => source.ArticleTagArticleR));

			// Full article model: language rows come from ArticleL.
			CreateMap<Db.VG.ArticleT, ArticleModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.ArticleL));

			// Full article reverse: tag links return to ArticleTagArticleR.
			CreateMap<ArticleModel, Db.VG.ArticleT>()
				.ForMember(
					dest => dest.ArticleTagArticleR,
					opt => opt.MapFrom(source => source.ArticleTagArticleLinkList));

			// Full article reverse: language entries return to ArticleL.
			CreateMap<ArticleModel, Db.VG.ArticleT>()
				.ForMember(
					dest => dest.ArticleL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region ArticleLanguageModel <-> ArticleL

			// Each language row reaches its culture, images and video through TranslationDataT, so
			// these members are read one level down from the row's translation data rather than
			// from the row itself.
			CreateMap<Db.VG.ArticleL, ArticleLanguageModel>()
				.ForMember(
					dest => dest.LanguageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.CultureInfoN));

			// The generated image is the translation data's GeneratedImageT.
			CreateMap<Db.VG.ArticleL, ArticleLanguageModel>()
				.ForMember(
					dest => dest.GeneratedImageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.GeneratedImageT));

			// The cropped image is the translation data's CroppedImageT.
			CreateMap<Db.VG.ArticleL, ArticleLanguageModel>()
				.ForMember(
					dest => dest.CroppedImageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.CroppedImageT));

			// The story video is the translation data's StoryVideoTagT.
			CreateMap<Db.VG.ArticleL, ArticleLanguageModel>()
				.ForMember(
					dest => dest.StoryVideoModel,
					opt => opt.MapFrom(source => source.TranslationDataT.StoryVideoTagT));

			// The whole TranslationDataT is also kept as TextTranslationDataModel, converted by
			// the TranslationDataT map at the end of this constructor.
			CreateMap<Db.VG.ArticleL, ArticleLanguageModel>()
				.ForMember(
					dest => dest.TextTranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Only TextTranslationDataModel is written back; the culture, image and video members
			// read above have no reverse override here, so on saving they travel inside
			// TranslationDataT if that map carries them.
			CreateMap<ArticleLanguageModel, Db.VG.ArticleL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TextTranslationDataModel));

			#endregion

			#region ArticleTagModel <-> ArticleTagT

			// A tag's per-language rows come from ArticleTagL.
			CreateMap<Db.VG.ArticleTagT, ArticleTagModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.ArticleTagL));

			// Reverse: the tag's language entries return to ArticleTagL.
			CreateMap<ArticleTagModel, Db.VG.ArticleTagT>()
				.ForMember(
					dest => dest.ArticleTagL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region ArticleTagLanguageModel <-> ArticleTagL

			// For article tags the TranslationDataT itself is mapped into StoryVideoModel, not a
			// member of it as in the article language map.
			CreateMap<Db.VG.ArticleTagL, ArticleTagLanguageModel>()
				.ForMember(
					dest => dest.StoryVideoModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: StoryVideoModel is written back as the tag row's TranslationDataT.
			CreateMap<ArticleTagLanguageModel, Db.VG.ArticleTagL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.StoryVideoModel));

			#endregion

			#region ArticleTagArticleLink <-> ArticleTagArticleR

			// Convention-only map for the article-to-tag link row.
			CreateMap<Db.VG.ArticleTagArticleR, ArticleTagArticleLink>();

			// The tag on the far side of the link comes from ArticleTagT.
			CreateMap<Db.VG.ArticleTagArticleR, ArticleTagArticleLink>()
				.ForMember(
					dest => dest.ArticleTagModel,
					opt => opt.MapFrom(source => source.ArticleTagT));

			// Reverse: the tag model returns to the ArticleTagT navigation.
			CreateMap<ArticleTagArticleLink, Db.VG.ArticleTagArticleR>()
				.ForMember(
					dest => dest.ArticleTagT,
					opt => opt.MapFrom(source => source.ArticleTagModel));

			#endregion

			#region CategoryModel <-> CategoryN

			// Questionnaire categories: CategoryL rows become the category's language list.
			CreateMap<Db.VG.CategoryN, QuestionnaireCategoryModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.CategoryL));

			// Reverse: language entries return to CategoryL.
			CreateMap<QuestionnaireCategoryModel, Db.VG.CategoryN>()
				.ForMember(
					dest => dest.CategoryL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region CategoryLanguageModel <-> CategoryL

			// Category language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.CategoryL, QuestionnaireCategoryLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<QuestionnaireCategoryLanguageModel, Db.VG.CategoryL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region QuestionnaireAnswerTypeModel <-> AnsTypeNT

			// An answer type carries its control type from the ControlTypeN navigation.
			CreateMap<Db.VG.AnsTypeNT, QuestionnaireAnswerTypeModel>()
				.ForMember(
					dest => dest.ControlTypeModel,
					opt => opt.MapFrom(source => source.ControlTypeN));

			// Reverse: ControlTypeModel goes back to ControlTypeN.
			CreateMap<QuestionnaireAnswerTypeModel, Db.VG.AnsTypeNT>()
				.ForMember(
					dest => dest.ControlTypeN,
					opt => opt.MapFrom(source => source.ControlTypeModel));

			#endregion

			#region BallotMeasureModel <-> BallotMeasureCr

			// The ballot measure's office comes from OfficeT, converted by the OfficeT map.
			CreateMap<BallotMeasureCr, BallotMeasureModel>()
				.ForMember(
					dest => dest.FilterableOffice,
					opt => opt.MapFrom(source => source.OfficeT));

			// Language rows come from BallotMeasureL, mapped by the BallotMeasureL map below.
			CreateMap<BallotMeasureCr, BallotMeasureModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.BallotMeasureL));

			// Endorser links are built by hand instead of through a registered map. For each
			// BallotMeasureEndorserR row the link keeps the row's Id; FilterableEndorser is an
			// EndorserModel built by its constructor from a freshly created object carrying the
			// endorser's Id plus a one-item EndorserR list; FilterableBallotMeasure is a
			// BallotMeasureModel built by its constructor from the row's BallotMeasureT. Because
			// these are constructor calls, none of the ForMember rules in this profile apply to
			// the nested models.
			CreateMap<BallotMeasureCr, BallotMeasureModel>()
				.ForMember(
					dest => dest.EndorserLinkList,
					opt => opt.MapFrom(
						source => source.BallotMeasureEndorserR
										.Select(
											r => new BallotMeasureEndorserLinkModel
											{
												Id = r.Id,
												FilterableEndorser = new EndorserModel(new()
												{
													Id = r.BallotMeasureEndorserT.Id,
													EndorserCandidateR = new List<EndorserR>
													{
														new()
															{
																// The single EndorserR wrapper has its
																// CandidateEndorserT set to the row's
																// BallotMeasureEndorserT, so code in the
																// EndorserModel constructor that reads
																// EndorserCandidateR finds this endorser there.
																CandidateEndorserT = r.BallotMeasureEndorserT
															}
													}
												}),
												FilterableBallotMeasure = new BallotMeasureModel(r.BallotMeasureT)
											})
										.ToList()));

			// Reverse: language entries return to BallotMeasureL. EndorserLinkList has no reverse
			// override here.
			CreateMap<BallotMeasureModel, BallotMeasureCr>()
				.ForMember(
					dest => dest.BallotMeasureL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			// Reverse: FilterableOffice goes back into the OfficeT navigation.
			CreateMap<BallotMeasureModel, BallotMeasureCr>()
				.ForMember(
					dest => dest.OfficeT,
					opt => opt.MapFrom(source => source.FilterableOffice));

			#endregion

			#region BallotMeasureLanguageModel <-> BallotMeasureL

			// Same layout as the article language map: culture, images and video are read through
			// the row's TranslationDataT.
			CreateMap<Db.VG.BallotMeasureL, BallotMeasureLanguageModel>()
				.ForMember(
					dest => dest.LanguageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.CultureInfoN));

			// Generated image from TranslationDataT.GeneratedImageT.
			CreateMap<Db.VG.BallotMeasureL, BallotMeasureLanguageModel>()
				.ForMember(
					dest => dest.GeneratedImageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.GeneratedImageT));

			// Cropped image from TranslationDataT.CroppedImageT.
			CreateMap<Db.VG.BallotMeasureL, BallotMeasureLanguageModel>()
				.ForMember(
					dest => dest.CroppedImageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.CroppedImageT));

			// Story video from TranslationDataT.StoryVideoTagT.
			CreateMap<Db.VG.BallotMeasureL, BallotMeasureLanguageModel>()
				.ForMember(
					dest => dest.StoryVideoModel,
					opt => opt.MapFrom(source => source.TranslationDataT.StoryVideoTagT));

			// The whole translation data becomes TextTranslationDataModel.
			CreateMap<Db.VG.BallotMeasureL, BallotMeasureLanguageModel>()
				.ForMember(
					dest => dest.TextTranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Only the text translation data is written back on the reverse path.
			CreateMap<BallotMeasureLanguageModel, Db.VG.BallotMeasureL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TextTranslationDataModel));

			#endregion

			#region BallotMeasureInfoTypeModel <-> BallotMeasureInfoTypeN

			// Info types carry their language rows from BallotMeasureInfoTypeL.
			CreateMap<BallotMeasureInfoTypeN, BallotMeasureInfoTypeModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.BallotMeasureInfoTypeL));

			// Reverse: language entries return to BallotMeasureInfoTypeL.
			CreateMap<BallotMeasureInfoTypeModel, BallotMeasureInfoTypeN>()
				.ForMember(
					dest => dest.BallotMeasureInfoTypeL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region BallotMeasureInfoTypeLanguageModel <-> BallotMeasureInfoTypeL

			// Info type language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.BallotMeasureInfoTypeL, BallotMeasureInfoTypeLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<BallotMeasureInfoTypeLanguageModel, Db.VG.BallotMeasureInfoTypeL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region BallotMeasureNoteModel <-> BallotMeasureNoteT

			// Note language rows come from BallotMeasureNoteL.
			CreateMap<BallotMeasureNoteT, BallotMeasureNoteModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.BallotMeasureNoteL));

			// The note's type is the BallotMeasureInfoTypeN navigation, converted by the info type
			// map above.
			CreateMap<BallotMeasureNoteT, BallotMeasureNoteModel>()
				.ForMember(
					dest => dest.FilterableType,
					opt => opt.MapFrom(source => source.BallotMeasureInfoTypeN));

			// The author is the PersT navigation, converted by the PersT-to-PersonModel map.
			CreateMap<BallotMeasureNoteT, BallotMeasureNoteModel>()
				.ForMember(
					dest => dest.FilterableCreatedBy,
					opt => opt.MapFrom(source => source.PersT));

			// The owning ballot measure comes from ParentBallotMeasureT.
			CreateMap<BallotMeasureNoteT, BallotMeasureNoteModel>()
				.ForMember(
					dest => dest.FilterableBallotMeasure,
					opt => opt.MapFrom(source => source.ParentBallotMeasureT));

			// Only the language list has a reverse override; type, author and parent measure are
			// not written back by these rules.
			CreateMap<BallotMeasureNoteModel, BallotMeasureNoteT>()
				.ForMember(
					dest => dest.BallotMeasureNoteL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region BallotMeasureNoteLanguageModel <-> BallotMeasureNoteL

			// Note language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.BallotMeasureNoteL, BallotMeasureNoteLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<BallotMeasureNoteLanguageModel, Db.VG.BallotMeasureNoteL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region BallotMeasureEndorserModel <-> BallotMeasureEndorserR

			// Standalone endorser-link model, used where the link row is mapped through
			// AutoMapper, unlike the hand-built EndorserLinkList above. The measure side comes
			// from BallotMeasureT.
			CreateMap<BallotMeasureEndorserR, BallotMeasureEndorserModel>()
				.ForMember(
					dest => dest.FilterableBallotMeasureSummary,
					opt => opt.MapFrom(source => source.BallotMeasureT));

			// The endorser side comes from BallotMeasureEndorserT.
			CreateMap<BallotMeasureEndorserR, BallotMeasureEndorserModel>()
				.ForMember(
					dest => dest.FilterableEndorser,
					opt => opt.MapFrom(source => source.BallotMeasureEndorserT));

			#endregion

			#region DonorModel <-> DonT

			// Donor lookups: the donor type comes from DonorTypeN.
			CreateMap<DonT, DonorModel>()
				.ForMember(
					dest => dest.FilterableDonorType,
					opt => opt.MapFrom(source => source.DonorTypeN));

			// Donor weight comes from DonorWeightN.
			CreateMap<DonT, DonorModel>()
				.ForMember(
					dest => dest.FilterableDonorWeight,
					opt => opt.MapFrom(source => source.DonorWeightN));

			// The donor's home state is the UsStateN navigation.
			CreateMap<DonT, DonorModel>()
				.ForMember(
					dest => dest.FilterableHomeState,
					opt => opt.MapFrom(source => source.UsStateN));

			#endregion

			#region DonorPreviousSearchModel <-> DonPrevSearchT

			// UserId is set to the constant 1 for every mapped row; no value from the
			// previous-search row is read for it.
			CreateMap<DonPrevSearchT, DonorPreviousSearchModel>()
				.ForMember(dest => dest.UserId, opt => opt.MapFrom(source => 1));

			#endregion

			#region ElectionModel <-> ElectionT

			// Election type comes from ElecTypeT.
			CreateMap<ElecT, ElectionModel>()
				.ForMember(dest => dest.FilterableElectionType, opt => opt.MapFrom(source => source.ElecTypeT));

			// The political party comes from PoliticalPartyT.
			CreateMap<ElecT, ElectionModel>()
				.ForMember(
					dest => dest.FilterablePoliticalParty,
					opt => opt.MapFrom(source => source.PoliticalPartyT));

			// Language rows come from ElecL, converted by the ElecL map below.
			CreateMap<ElecT, ElectionModel>()
				.ForMember(dest => dest.LanguageModelList, opt => opt.MapFrom(source => source.ElecL));

			// The state comes from the UsStateT navigation.
			CreateMap<ElecT, ElectionModel>()
				.ForMember(dest => dest.FilterableState, opt => opt.MapFrom(source => source.UsStateT));

			// Only the language list has a reverse override for elections.
			CreateMap<ElectionModel, ElecT>()
				.ForMember(dest => dest.ElecL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region ElectionLanguageModel <-> ElecL

			// Election language rows read culture and video through TranslationDataT; unlike
			// articles there are no image members here.
			CreateMap<Db.VG.ElecL, ElectionLanguageModel>()
				.ForMember(
					dest => dest.LanguageModel,
					opt => opt.MapFrom(source => source.TranslationDataT.CultureInfoN));

			// Story video from TranslationDataT.StoryVideoTagT.
			CreateMap<Db.VG.ElecL, ElectionLanguageModel>()
				.ForMember(
					dest => dest.StoryVideoModel,
					opt => opt.MapFrom(source => source.TranslationDataT.StoryVideoTagT));

			// The whole translation data becomes TextTranslationDataModel.
			CreateMap<Db.VG.ElecL, ElectionLanguageModel>()
				.ForMember(dest => dest.TextTranslationDataModel, opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TextTranslationDataModel goes back to TranslationDataT.
			CreateMap<ElectionLanguageModel, Db.VG.ElecL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TextTranslationDataModel));

			#endregion

			#region EmailSubstitutionCodeModel <-> EmailSubsCodeN

			// The substitution code's type comes from EmailSubsTypeN.
			CreateMap<EmailSubsCodeN, EmailSubstitutionCodeModel>()
				.ForMember(
					dest => dest.FilterableEmailSubstitutionType,
					opt => opt.MapFrom(source => source.EmailSubsTypeN));

			#endregion

			#region EmailTemplateModel <-> EmailTemplateT

			// The four email-template lookups are each mapped one way here and written back by the
			// four reverse maps below.
			CreateMap<EmailTemplateT, EmailTemplateModel>()
				.ForMember(
					dest => dest.FilterableEmailCategory,
					opt => opt.MapFrom(source => source.EmailCatN));

			// The triggering event comes from EventN.
			CreateMap<EmailTemplateT, EmailTemplateModel>()
				.ForMember(dest => dest.FilterableEvent, opt => opt.MapFrom(source => source.EventN));

			// The recipient condition comes from EmailIfPersIsN.
			CreateMap<EmailTemplateT, EmailTemplateModel>()
				.ForMember(
					dest => dest.FilterableIfPersonIs,
					opt => opt.MapFrom(source => source.EmailIfPersIsN));

			// The send-to target comes from EmailSendToN.
			CreateMap<EmailTemplateT, EmailTemplateModel>()
				.ForMember(dest => dest.FilterableSendTo, opt => opt.MapFrom(source => source.EmailSendToN));

			// Reverse maps write each Filterable member back to its lookup navigation so a saved
			// template keeps all four links.
			CreateMap<EmailTemplateModel, EmailTemplateT>()
				.ForMember(dest => dest.EmailCatN, opt => opt.MapFrom(source => source.FilterableEmailCategory));

			// Reverse: FilterableEvent goes back to EventN.
			CreateMap<EmailTemplateModel, EmailTemplateT>()
				.ForMember(dest => dest.EventN, opt => opt.MapFrom(source => source.FilterableEvent));

			// Reverse: FilterableIfPersonIs goes back to EmailIfPersIsN.
			CreateMap<EmailTemplateModel, EmailTemplateT>()
				.ForMember(dest => dest.EmailIfPersIsN, opt => opt.MapFrom(source => source.FilterableIfPersonIs));

			// Reverse: FilterableSendTo goes back to EmailSendToN.
			CreateMap<EmailTemplateModel, EmailTemplateT>()
				.ForMember(dest => dest.EmailSendToN, opt => opt.MapFrom(source => source.FilterableSendTo));

			#endregion

			#region EndorserModel <-> EndorserT

			// Endorsers: the partner comes from PartnerT.
			CreateMap<EndorserT, EndorserModel>()
				.ForMember(dest => dest.FilterablePartner, opt => opt.MapFrom(source => source.PartnerT));

			// The vote-rating weight comes from VRatingWeightN.
			CreateMap<EndorserT, EndorserModel>()
				.ForMember(
					dest => dest.FilterableVoteRatingWeight,
					opt => opt.MapFrom(source => source.VRatingWeightN));

			#endregion

			#region EndorserBallotMeasureModel <-> EndorserT

			// A second model over the same EndorserT repeats the partner and weight overrides.
			CreateMap<EndorserT, EndorserBallotMeasureModel>()
				.ForMember(dest => dest.FilterablePartner, opt => opt.MapFrom(source => source.PartnerT));

			// Vote-rating weight from VRatingWeightN, as in EndorserModel.
			CreateMap<EndorserT, EndorserBallotMeasureModel>()
				.ForMember(
					dest => dest.FilterableVoteRatingWeight,
					opt => opt.MapFrom(source => source.VRatingWeightN));

			// This variant also brings the ballot-measure link rows, converted by the
			// BallotMeasureEndorserR map above.
			CreateMap<EndorserT, EndorserBallotMeasureModel>()
				.ForMember(
					dest => dest.BallotMeasureEndorserLinkList,
					opt => opt.MapFrom(source => source.BallotMeasureEndorserR));

			#endregion

			#region EndorserCandidateLink <-> EndorserR

			// The candidate side of the link is CandidateEndorserT; the hand-built EndorserR in
			// the ballot-measure map fills exactly this navigation.
			CreateMap<EndorserR, EndorserCandidateLink>()
				.ForMember(
					dest => dest.FilterableCandidate,
					opt => opt.MapFrom(source => source.CandidateEndorserT));

			// The endorser side comes from EndorserT.
			CreateMap<EndorserR, EndorserCandidateLink>()
				.ForMember(
					dest => dest.FilterableEndorser,
					opt => opt.MapFrom(source => source.EndorserT));

			#endregion

			#region CandidateGradeModel <-> GradeCanN

			// Candidate grades carry their language rows from GradeCanL.
			CreateMap<GradeCanN, CandidateGradeModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.GradeCanL));

			// Reverse: language entries return to GradeCanL.
			CreateMap<CandidateGradeModel, GradeCanN>()
				.ForMember(
					dest => dest.GradeCanL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region CandidateGradeLanguageModel <-> GradeCanL

			// Grade language rows expose their translation data as TranslationDataModel.
			CreateMap<GradeCanL, CandidateGradeLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<CandidateGradeLanguageModel, GradeCanL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region IssueArticleModel <-> IssueArticleT

			// Issue articles carry their language rows from IssueArticleL.
			CreateMap<IssueArticleT, IssueArticleModel>()
				.ForMember(dest => dest.LanguageModelList, opt => opt.MapFrom(source => source.IssueArticleL));

			// Reverse: language entries return to IssueArticleL.
			CreateMap<IssueArticleModel, IssueArticleT>()
				.ForMember(dest => dest.IssueArticleL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region IssueArticleLanguageModel <-> IssueArticleL

			// Issue article language rows expose their translation data as TranslationDataModel.
			CreateMap<IssueArticleL, IssueArticleLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<IssueArticleLanguageModel, IssueArticleL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region LogPubModel <-> LogPubT

			// A publish log entry exposes its run through LogPubRun.
			CreateMap<LogPubT, LogPubModel>()
				.ForMember(dest => dest.FilterableLogPubRun, opt => opt.MapFrom(source => source.LogPubRun));

			#endregion

			#region MarketingEventModel <-> MarketingEventT

			// The event's signup form comes from SignupFormT, converted by the SignupFormT map
			// further down.
			CreateMap<MarketingEventT, MarketingEventModel>()
				.ForMember(dest => dest.FilterableSignupForm, opt => opt.MapFrom(source => source.SignupFormT));

			// Reverse: FilterableSignupForm goes back to SignupFormT.
			CreateMap<MarketingEventModel, MarketingEventT>()
				.ForMember(dest => dest.SignupFormT, opt => opt.MapFrom(source => source.FilterableSignupForm));

			#endregion

			#region MostRecentlyViewedModel <-> MostRecentlyViewedT

			// FilterableUser and FilterableOwner, in this map and the next, are both filled from
			// the same PersT navigation, so the two members describe the same person.
			CreateMap<MostRecentlyViewedT, MostRecentlyViewedModel>()
				.ForMember(dest => dest.FilterableUser, opt => opt.MapFrom(source => source.PersT));

			CreateMap<MostRecentlyViewedT, MostRecentlyViewedModel>()
				.ForMember(dest => dest.FilterableOwner, opt => opt.MapFrom(source => source.PersT));

			#endregion

			#region NoteModel <-> NoteT

			// NoteModel likewise fills FilterableSubject and FilterableLastEditedBy from the one
			// PersT navigation.
			CreateMap<NoteT, NoteModel>()
				.ForMember(dest => dest.FilterableSubject, opt => opt.MapFrom(source => source.PersT));

			CreateMap<NoteT, NoteModel>()
				.ForMember(dest => dest.FilterableLastEditedBy, opt => opt.MapFrom(source => source.PersT));

			// The question the note belongs to comes from QuesT.
			CreateMap<NoteT, NoteModel>()
				.ForMember(dest => dest.FilterableQuestionItem, opt => opt.MapFrom(source => source.QuesT));

			// Language rows come from NoteL.
			CreateMap<NoteT, NoteModel>()
				.ForMember(dest => dest.LanguageModelList, opt => opt.MapFrom(source => source.NoteL));

			// Only the language list has a reverse override for notes.
			CreateMap<NoteModel, NoteT>()
				.ForMember(dest => dest.NoteL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region NoteLanguageModel <-> NoteL

			// Note language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.NoteL, NoteLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<NoteLanguageModel, Db.VG.NoteL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region PartnerGradeOverrideModel <-> PartnerGrOverT

			// Grade overrides link a person, an election, a grade and a partner; each comes from
			// its own navigation.
			CreateMap<PartnerGrOverT, PartnerGradeOverrideModel>()
				.ForMember(dest => dest.FilterableUser, opt => opt.MapFrom(source => source.PersT));

			// The election comes from ElecT.
			CreateMap<PartnerGrOverT, PartnerGradeOverrideModel>()
				.ForMember(dest => dest.FilterableElection, opt => opt.MapFrom(source => source.ElecT));

			// The candidate grade comes from GradeCanN, converted by the GradeCanN map above.
			CreateMap<PartnerGrOverT, PartnerGradeOverrideModel>()
				.ForMember(dest => dest.FilterableCandidateGrade, opt => opt.MapFrom(source => source.GradeCanN));

			// The partner comes from PartnerT.
			CreateMap<PartnerGrOverT, PartnerGradeOverrideModel>()
				.ForMember(dest => dest.FilterablePartner, opt => opt.MapFrom(source => source.PartnerT));

			#endregion

			#region PostCardPremiumModel <-> PostCardPremiumT

			// The premium's view lookup comes from PermPostCardViewN.
			CreateMap<PostCardPremiumT, PostCardPremiumModel>()
				.ForMember(
					dest => dest.FilterablePostCardView,
					opt => opt.MapFrom(source => source.PermPostCardViewN));

			#endregion

			#region PostCardLandingPageModel <-> PostCardLandingPageT

			// A landing page points at its permanent postcard through PermPostCardPremiumT.
			CreateMap<PostCardLandingPageT, PostCardLandingPageModel>()
				.ForMember(
					dest => dest.FilterablePermanentPostCard,
					opt => opt.MapFrom(source => source.PermPostCardPremiumT));

			// Reverse: FilterablePermanentPostCard goes back to PermPostCardPremiumT.
			CreateMap<PostCardLandingPageModel, PostCardLandingPageT>()
				.ForMember(
					dest => dest.PermPostCardPremiumT,
					opt => opt.MapFrom(source => source.FilterablePermanentPostCard));

			#endregion

			#region PostCardCreativeModel <-> PostCardCreativeT

			// The creative's view comes from PostcardPagenamN.
			CreateMap<PostCardCreativeT, PostCardCreativeModel>()
				.ForMember(dest => dest.FilterableView, opt => opt.MapFrom(source => source.PostcardPagenamN));

			// The creative's landing page comes from PostCardLandingPageT, converted by the
			// landing page map above.
			CreateMap<PostCardCreativeT, PostCardCreativeModel>()
				.ForMember(dest => dest.FilterableLandingPage, opt => opt.MapFrom(source => source.PostCardLandingPageT));

			// Reverse: FilterableView goes back to PostcardPagenamN.
			CreateMap<PostCardCreativeModel, PostCardCreativeT>()
				.ForMember(dest => dest.PostcardPagenamN, opt => opt.MapFrom(source => source.FilterableView));

			// Reverse: FilterableLandingPage goes back to PostCardLandingPageT.
			CreateMap<PostCardCreativeModel, PostCardCreativeT>()
				.ForMember(
					dest => dest.PostCardLandingPageT,
					opt => opt.MapFrom(source => source.FilterableLandingPage));

			#endregion

			#region PoliticalOfficeLevelModel <-> OfficeLevelN

			// Office levels carry their language rows from OfficeLevelL.
			CreateMap<Db.VG.OfficeLevelN, PoliticalOfficeLevelModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.OfficeLevelL));

			// Reverse: language entries return to OfficeLevelL.
			CreateMap<PoliticalOfficeLevelModel, OfficeLevelN>()
				.ForMember(dest => dest.OfficeLevelL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region PoliticalOfficeLevelLanguageModel <-> OfficeLevelL

			// Office level language rows expose their translation data as TranslationDataModel.
			CreateMap<OfficeLevelL, PoliticalOfficeLevelLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<PoliticalOfficeLevelLanguageModel, OfficeLevelL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region PoliticalOfficeModel <-> OfficeT

			// The office's election comes from ElecT, converted by the ElecT map.
			CreateMap<OfficeT, PoliticalOfficeModel>()
				.ForMember(dest => dest.FilterableElection, opt => opt.MapFrom(source => source.ElecT));

			// The office level comes from OfficeLevelN.
			CreateMap<OfficeT, PoliticalOfficeModel>()
				.ForMember(
					dest => dest.FilterableOfficeLevel,
					opt => opt.MapFrom(source => source.OfficeLevelN));

			// The office type comes from OfficeTypeN.
			CreateMap<OfficeT, PoliticalOfficeModel>()
				.ForMember(
					dest => dest.FilterableOfficeType,
					opt => opt.MapFrom(source => source.OfficeTypeN));

			// The office's questionnaire is its SurveyT, converted by the
			// SurveyT-to-QuestionnaireModel map further down, which includes the counted total.
			CreateMap<OfficeT, PoliticalOfficeModel>()
				.ForMember(
					dest => dest.FilterableQuestionnaire,
					opt => opt.MapFrom(source => source.SurveyT));

			// Language rows come from OfficeL.
			CreateMap<OfficeT, PoliticalOfficeModel>()
				.ForMember(dest => dest.LanguageModelList, opt => opt.MapFrom(source => source.OfficeL));

			// Only the language list has a reverse override for offices.
			CreateMap<PoliticalOfficeModel, OfficeT>()
				.ForMember(dest => dest.OfficeL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region PoliticalOfficeLanguageModel <-> OfficeL

			// Office language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.OfficeL, PoliticalOfficeLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<PoliticalOfficeLanguageModel, Db.VG.OfficeL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region PanelModel <-> PanelT

			// Panels: the election comes from ElecT.
			CreateMap<PanelT, PanelModel>()
				.ForMember(dest => dest.FilterableElection, opt => opt.MapFrom(source => source.ElecT));

			// The state comes from UsStateT.
			CreateMap<PanelT, PanelModel>()
				.ForMember(dest => dest.FilterableState, opt => opt.MapFrom(source => source.UsStateT));

			#endregion

			#region PanelMemberModel <-> PanelMemRT

			// A panel member's person comes from PersT.
			CreateMap<PanelMemRT, PanelMemberModel>()
				.ForMember(dest => dest.FilterableMember, opt => opt.MapFrom(source => source.PersT));

			#endregion

			#region PartnerModel <-> PartnerT

			// Partners: the partner type comes from PartnerTypeT.
			CreateMap<PartnerT, PartnerModel>()
				.ForMember(dest => dest.FilterablePartnerType, opt => opt.MapFrom(source => source.PartnerTypeT));

			// The partner's state comes from UsStateT.
			CreateMap<PartnerT, PartnerModel>()
				.ForMember(dest => dest.FilterableState, opt => opt.MapFrom(source => source.UsStateT));

			#endregion

			#region QuestionAnswerModel <-> QuestionAnswerN

			// Question answers carry both language rows and tag links.
			CreateMap<Db.VG.QuestionAnswerN, QuestionAnswerModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.QuestionAnswerL));

			// Tag links come from QuestionAnswerTagQuestionAnswerR, converted by the link map
			// below.
			CreateMap<Db.VG.QuestionAnswerN, QuestionAnswerModel>()
				.ForMember(
					dest => dest.QuestionAnswerTagQuestionAnswerLinkList,
					opt => opt.MapFrom(source => source.QuestionAnswerTagQuestionAnswerR));

			// Reverse: language entries return to QuestionAnswerL.
			CreateMap<QuestionAnswerModel, Db.VG.QuestionAnswerN>()
				.ForMember(dest => dest.QuestionAnswerL, opt => opt.MapFrom(source => source.LanguageModelList));

			// Reverse: tag links return to QuestionAnswerTagQuestionAnswerR.
			CreateMap<QuestionAnswerModel, Db.VG.QuestionAnswerN>()
				.ForMember(
					dest => dest.QuestionAnswerTagQuestionAnswerR,
					opt => opt.MapFrom(source => source.QuestionAnswerTagQuestionAnswerLinkList));

			#endregion

			#region QuestionAnswerTagModel <-> QuestionAnswerTagT

			// Answer tags carry their language rows from QuestionAnswerTagL.
			CreateMap<Db.VG.QuestionAnswerTagT, QuestionAnswerTagModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.QuestionAnswerTagL));

			// Reverse: language entries return to QuestionAnswerTagL.
			CreateMap<QuestionAnswerTagModel, Db.VG.QuestionAnswerTagT>()
				.ForMember(
					dest => dest.QuestionAnswerTagL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region QuestionAnswerLanguageModel <-> QuestionAnswerL

			// Answer language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.QuestionAnswerL, QuestionAnswerLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<QuestionAnswerLanguageModel, Db.VG.QuestionAnswerL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region QuestionAnswerTagLanguageModel <-> QuestionAnswerTagL

			// Tag language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.QuestionAnswerTagL, QuestionAnswerTagLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<QuestionAnswerTagLanguageModel, Db.VG.QuestionAnswerTagL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region QuestionAnswerTagQuestionAnswerLink <-> QuestionAnswerTagQuestionAnswerR

			// The tag on the far side of the answer-tag link comes from QuestionAnswerTagT.
			CreateMap<Db.VG.QuestionAnswerTagQuestionAnswerR, QuestionAnswerTagQuestionAnswerLink>()
				.ForMember(
					dest => dest.QuestionAnswerTagModel,
					opt => opt.MapFrom(source => source.QuestionAnswerTagT));

			// Reverse: the tag model returns to QuestionAnswerTagT.
			CreateMap<QuestionAnswerTagQuestionAnswerLink, Db.VG.QuestionAnswerTagQuestionAnswerR>()
				.ForMember(
					dest => dest.QuestionAnswerTagT,
					opt => opt.MapFrom(source => source.QuestionAnswerTagModel));

			#endregion

			#region QuestionnaireAgreementTermModel <-> QuestionnaireAgreementTermT

			// Agreement term type comes from QuesAgreementTermTypeN.
			CreateMap<Db.VG.QuestionnaireAgreementTermT, QuestionnaireAgreementTermModel>()
				.ForMember(
					dest => dest.FilterableAgreementTermType,
					opt => opt.MapFrom(source => source.QuesAgreementTermTypeN));

			#endregion

			#region ReportResultModel <-> ReportResultT

			// The report result's person comes from PersT.
			CreateMap<ReportResultT, ReportResultModel>()
				.ForMember(dest => dest.FilterablePerson, opt => opt.MapFrom(source => source.PersT));

			#endregion

			#region SignupFormLocationModel <-> SignupFormLocationN

			// The location's signup form is the SignupFormT navigation in both directions.
			CreateMap<SignupFormLocationN, SignupFormLocationModel>()
				.ForMember(dest => dest.FilterableSignupForm, opt => opt.MapFrom(source => source.SignupFormT));

			CreateMap<SignupFormLocationModel, SignupFormLocationN>()
				.ForMember(dest => dest.SignupFormT, opt => opt.MapFrom(source => source.FilterableSignupForm));

			CreateMap<SignupFormLocationN, SignupFormLocationModel>()
				.ForMember(dest => dest.FilterableSignupForm, opt => opt.MapFrom(source => source.SignupFormT));

			CreateMap<SignupFormLocationModel, SignupFormLocationN>()
				.ForMember(dest => dest.SignupFormT, opt => opt.MapFrom(source => source.FilterableSignupForm));

			#endregion

			#region SignupFormModel <-> SignupFormT

			// The signup form's email template comes from EmailTemplateT, converted by the
			// EmailTemplateT map above.
			CreateMap<SignupFormT, SignupFormModel>()
				.ForMember(
					dest => dest.FilterableEmailTemplate,
					opt => opt.MapFrom(source => source.EmailTemplateT));

			CreateMap<SignupFormT, SignupFormModel>()
				.ForMember(
					dest => dest.FilterableEmailTemplate,
					opt => opt.MapFrom(source => source.EmailTemplateT));

			#endregion

			#region USStateElectionDataModel <-> StateElectionDataT

			// State election data carries its language rows from StateElectionDataL; the lite
			// model further down uses the same source.
			CreateMap<StateElectionDataT, USStateElectionDataModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.StateElectionDataL));

			// Reverse: language entries return to StateElectionDataL.
			CreateMap<USStateElectionDataModel, StateElectionDataT>()
				.ForMember(
					dest => dest.StateElectionDataL,
					opt => opt.MapFrom(source => source.LanguageModelList));

			// Lite variant of the state election model; it is mapped one way only.
			CreateMap<StateElectionDataT, USStateElectionDataLiteModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.StateElectionDataL));

			#endregion

			#region USStateElectionDataLanguageModel <-> StateElectionDataL

			// State election language rows expose their translation data as TranslationDataModel.
			CreateMap<StateElectionDataL, USStateElectionDataLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<USStateElectionDataLanguageModel, StateElectionDataL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region PersonQuestionnaireLinkModel <-> PersSurveyT

			// DateCompleted is skipped, so the model keeps whatever value its own initialisation
			// gives it and nothing from PersSurveyT is copied into it.
			CreateMap<PersSurveyT, PersonQuestionnaireLinkModel>()
				.ForMember(
					dest => dest.DateCompleted,
					opt => opt.Ignore());

			#endregion

			#region QuestionnaireModel <-> SurveyT

			// Questionnaire-to-question links come from SurveyQuesR, converted by the SurveyQuesR
			// map below.
			CreateMap<SurveyT, QuestionnaireModel>()
				.ForMember(
					dest => dest.QuestionnaireQuestionLinkList,
					opt => opt.MapFrom(source => source.SurveyQuesR));

			// Person links come from the PersSurveyT rows.
			CreateMap<SurveyT, QuestionnaireModel>()
				.ForMember(
					dest => dest.PersonQuestionnaireLinkList,
					opt => opt.MapFrom(source => source.PersSurveyT));

			// Flattens every office's FiledCandidateT rows, keeps those whose StageN.Id is 3 and
			// StateId is 1, then flattens their person links (a null link list counts as empty)
			// and counts 1 for each linked person whose DiscussionLog is not null. For example,
			// one kept candidate with two linked persons, one with a log and one without, plus a
			// candidate at another stage, gives 1.
			CreateMap<SurveyT, QuestionnaireModel>()
				.ForMember(
					dest => dest.CandidateConsultantsCountTotal,
					opt => opt.MapFrom(
						source => source.OfficeT
							.SelectMany(x => x.FiledCandidateT)
							.Where(x => x.StageN.Id == 3 && x.StateId == 1)
							.SelectMany(x => x.FiledCandidatePersonR ?? new List<FiledCandidatePersonR>())
							.Select(x => x.PersT.DiscussionLog)
							.Sum(x => x == null ? 0 : 1)));

			#endregion

			#region QuestionnaireQuestionLinkModel <-> SurveyQuesR

			// The linked question comes from QuesT, converted by the QuesT map below.
			CreateMap<SurveyQuesR, QuestionnaireQuestionLinkModel>()
				.ForMember(
					dest => dest.FilterableQuestionnaireQuestion,
					opt => opt.MapFrom(source => source.QuesT));

			// The linked questionnaire comes back from SurveyT, so a link mapped on its own
			// carries its whole questionnaire model.
			CreateMap<SurveyQuesR, QuestionnaireQuestionLinkModel>()
				.ForMember(
					dest => dest.FilterableQuestionnaire,
					opt => opt.MapFrom(source => source.SurveyT));

			#endregion

			#region QuestionnaireQuestionModel <-> QuesT

			// Questions carry their language rows from QuesL.
			CreateMap<QuesT, QuestionnaireQuestionModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.QuesL));

			// The question's category comes from CategoryN, converted by the category map above.
			CreateMap<QuesT, QuestionnaireQuestionModel>()
				.ForMember(
					dest => dest.FilterableCategory,
					opt => opt.MapFrom(source => source.CategoryN));

			// The answer type comes from AnsTypeNT, converted by the answer type map above.
			CreateMap<QuesT, QuestionnaireQuestionModel>()
				.ForMember(
					dest => dest.FilterableAnswerType,
					opt => opt.MapFrom(source => source.AnsTypeNT));

			// Only the language list has a reverse override for questions.
			CreateMap<QuestionnaireQuestionModel, QuesT>()
				.ForMember(dest => dest.QuesL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region QuestionnaireQuestionLanguageModel <-> QuesL

			// Question language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.QuesL, QuestionnaireQuestionLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<QuestionnaireQuestionLanguageModel, Db.VG.QuesL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region SectionWeightModel <-> QuesT

			// SectionWeightModel is a second model over QuesT that keeps only the language
			// override.
			CreateMap<QuesT, SectionWeightModel>()
				.ForMember(dest => dest.LanguageModelList, opt => opt.MapFrom(source => source.QuesL));

			// Reverse: language entries return to QuesL.
			CreateMap<SectionWeightModel, QuesT>()
				.ForMember(dest => dest.QuesL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region QuestionnaireAnswerModel <-> AnsT

			// Questionnaire answers carry their language rows from AnsL.
			CreateMap<Db.VG.AnsT, QuestionnaireAnswerModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.AnsL));

			// Reverse: language entries return to AnsL.
			CreateMap<QuestionnaireAnswerModel, Db.VG.AnsT>()
				.ForMember(dest => dest.AnsL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region QuestionnaireAnswerLanguageModel <-> AnsL

			// Answer language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.AnsL, QuestionnaireAnswerLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<QuestionnaireAnswerLanguageModel, Db.VG.AnsL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region PersAuthorizationRoleLinkModel <-> PersAuthorizationRoleR

			// A person's role link exposes its role through AuthorizationRoleN, converted by the
			// role map above.
			CreateMap<PersAuthorizationRoleR, PersAuthorizationRoleLinkModel>()
				.ForMember(dest => dest.FilterableRole, opt => opt.MapFrom(source => source.AuthorizationRoleN));

			// Reverse: FilterableRole goes back to AuthorizationRoleN.
			CreateMap<PersAuthorizationRoleLinkModel, PersAuthorizationRoleR>()
				.ForMember(
					dest => dest.AuthorizationRoleN,
					opt => opt.MapFrom(source => source.FilterableRole));

			#endregion

			#region PersonModel <-> PersT

			// FilterableRace1 and FilterableRace2, in this map and the next, are both read from
			// the one RaceT navigation.
			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterableRace1, opt => opt.MapFrom(source => source.RaceT));

			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterableRace2, opt => opt.MapFrom(source => source.RaceT));

			// The political party comes from PoliticalPartyT.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.FilterablePoliticalParty,
					opt => opt.MapFrom(source => source.PoliticalPartyT));

			// The partner comes from PartnerT.
			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterablePartner, opt => opt.MapFrom(source => source.PartnerT));

			// The state falls back to Addr2StateN only when UsStateT is null; if both are null the
			// member gets null.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.FilterableState,
					opt => opt.MapFrom(source => source.UsStateT ?? source.Addr2StateN));

			// Training comes from TrainingT.
			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterableTraining, opt => opt.MapFrom(source => source.TrainingT));

			// Only addresses whose AddrTypeN.Name equals "mailing" or "candidate" exactly are
			// kept; other address types do not appear in AddrList.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.AddrList,
					opt => opt.MapFrom(
						source => source.AddrT
							.Where(a => a.AddrTypeN.Name == "mailing" || a.AddrTypeN.Name == "candidate")));

			// Questionnaire links come from PersSurveyT, converted by the PersSurveyT map above
			// with DateCompleted left unmapped.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.PersonQuestionnaireLinkList,
					opt => opt.MapFrom(source => source.PersSurveyT));

			// The person's answers come from AnsT, converted by the AnsT map above.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.QuestionnaireAnswerList,
					opt => opt.MapFrom(source => source.AnsT));

			// Active status comes from ActiveTypeN.
			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterableIfIsActive, opt => opt.MapFrom(source => source.ActiveTypeN));

			// Record type comes from RecordTypeN.
			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterableRecordType, opt => opt.MapFrom(source => source.RecordTypeN));

			// Candidate type comes from CandidateTypeN.
			CreateMap<PersT, PersonModel>()
				.ForMember(dest => dest.FilterableCandidateType, opt => opt.MapFrom(source => source.CandidateTypeN));

			// Picks the onboarding type of the newest status row that has Present set. A null
			// CreatedOn sorts as DateTime.MinValue, so undated rows lose to dated ones; with no
			// qualifying rows the result is null. Example: a present row with an earlier date, a
			// present row with no date, and a non-present row with a later date yield the
			// earlier-dated row's type.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.FilterableOnboardingStatus,
					opt => opt.MapFrom(
						source => source.OnboardingStatusLst
							.Where(r => r.Present != null)
							.OrderByDescending(r => r.CreatedOn ?? DateTime.MinValue)
							.Select(r => r.StaffOnboardingTypeN)
							.FirstOrDefault()));

			// Same rule for position: the StaffPositionTypeN of the newest row with Present set,
			// undated rows ranked last, null if none qualify.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.FilterablePosition,
					opt => opt.MapFrom(
						source => source.StaffPositionTypeLst
							.Where(r => r.Present != null)
							.OrderByDescending(r => r.CreatedOn ?? DateTime.MinValue)
							.Select(r => r.StaffPositionTypeN)
							.FirstOrDefault()));

			// URL links come from PersUrlTypeR, converted by the PersUrlTypeR map below.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.FilterableUrlTypeLinkList,
					opt => opt.MapFrom(source => source.PersUrlTypeR));

			// The contact person comes from ContactPersT.
			CreateMap<PersT, PersonModel>()
				.ForMember(
					dest => dest.FilterableContact,
					opt => opt.MapFrom(source => source.ContactPersT));

			// Reverse: AddrList is written to AddrT; when the list came from the forward map it
			// holds only the two address types kept there.
			CreateMap<PersonModel, PersT>()
				.ForMember(dest => dest.AddrT, opt => opt.MapFrom(source => source.AddrList));

			// Reverse: URL links go back to PersUrlTypeR.
			CreateMap<PersonModel, PersT>()
				.ForMember(dest => dest.PersUrlTypeR, opt => opt.MapFrom(source => source.FilterableUrlTypeLinkList));

			#endregion

			#region PersUrlTypeLinkModel <-> PersUrlTypeR

			// The URL type comes from UrlTypeN.
			CreateMap<PersUrlTypeR, PersUrlTypeLinkModel>()
				.ForMember(dest => dest.FilterableUrlType, opt => opt.MapFrom(source => source.UrlTypeN));

			// The URL text itself is copied from PersUrlText.
			CreateMap<PersUrlTypeR, PersUrlTypeLinkModel>()
				.ForMember(dest => dest.FilterableUrlTypeString, opt => opt.MapFrom(source => source.PersUrlText));

			// Reverse: only the URL type has an override; the text is not written back by these
			// rules.
			CreateMap<PersUrlTypeLinkModel, PersUrlTypeR>()
				.ForMember(dest => dest.UrlTypeN, opt => opt.MapFrom(source => source.FilterableUrlType));

			#endregion

			#region RaceModel <-> RaceT

			// Races carry their language rows from RaceL.
			CreateMap<RaceT, RaceModel>()
				.ForMember(dest => dest.LanguageModelList, opt => opt.MapFrom(source => source.RaceL));

			// The race's office comes from OfficeT.
			CreateMap<RaceT, RaceModel>()
				.ForMember(dest => dest.FilterableOffice, opt => opt.MapFrom(source => source.OfficeT));

			// The race's panel comes from PanelT.
			CreateMap<RaceT, RaceModel>()
				.ForMember(dest => dest.FilterablePanel, opt => opt.MapFrom(source => source.PanelT));

			// SortOrder is always set to 0 here, whatever the source row holds.
			CreateMap<RaceT, RaceModel>()
				.ForMember(dest => dest.SortOrder, opt => opt.MapFrom(source => 0));

			// BasePercent is named explicitly even though the names match on both sides.
			CreateMap<RaceT, RaceModel>()
				.ForMember(dest => dest.BasePercent, opt => opt.MapFrom(source => source.BasePercent));

			// Reverse: language entries return to RaceL.
			CreateMap<RaceModel, RaceT>()
				.ForMember(dest => dest.RaceL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region RaceLanguageModel <-> RaceL

			// Race language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.RaceL, RaceLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<RaceLanguageModel, Db.VG.RaceL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion

			#region ScoreQuestionModel <-> ScoreQuesT

			// Question scores link two people: the one voting comes from PersT and the one scored
			// from PersT1 in the next map.
			CreateMap<ScoreQuesT, ScoreQuestionModel>()
				.ForMember(
					dest => dest.FilterableVoterVoting,
					opt => opt.MapFrom(source => source.PersT));

			CreateMap<ScoreQuesT, ScoreQuestionModel>()
				.ForMember(
					dest => dest.FilterableVoterScored,
					opt => opt.MapFrom(source => source.PersT1));

			// The scored question comes from QuesT.
			CreateMap<ScoreQuesT, ScoreQuestionModel>()
				.ForMember(
					dest => dest.FilterableQuestion,
					opt => opt.MapFrom(source => source.QuesT));

			#endregion

			#region ScoreCandidateModel <-> ScoreCanT

			// Candidate scores use the same PersT and PersT1 split between voting and scored
			// person.
			CreateMap<ScoreCanT, ScoreCandidateModel>()
				.ForMember(
					dest => dest.FilterableVoterVoting,
					opt => opt.MapFrom(source => source.PersT));

			CreateMap<ScoreCanT, ScoreCandidateModel>()
				.ForMember(
					dest => dest.FilterableVoterScored,
					opt => opt.MapFrom(source => source.PersT1));

			// The grade given comes from GradeCanN.
			CreateMap<ScoreCanT, ScoreCandidateModel>()
				.ForMember(
					dest => dest.FilterableGrade,
					opt => opt.MapFrom(source => source.GradeCanN));

			#endregion

			#region VoteRatingOrganizationModel <-> VRatingOrgT

			// Takes the UsStateN of the first UsStateR link in collection order, with no sort
			// applied; an organisation with no state links gets null.
			CreateMap<VRatingOrgT, VoteRatingOrganizationModel>()
				.ForMember(
					dest => dest.FilterableState,
					opt => opt.MapFrom(source => source.UsStateR.Select(r => r.UsStateN).FirstOrDefault()));

			// The organisation type comes from VRatingTypeN.
			CreateMap<VRatingOrgT, VoteRatingOrganizationModel>()
				.ForMember(
					dest => dest.FilterableType,
					opt => opt.MapFrom(source => source.VRatingTypeN));

			// The weight comes from VRatingWeightN.
			CreateMap<VRatingOrgT, VoteRatingOrganizationModel>()
				.ForMember(
					dest => dest.FilterableVoteRatingWeight,
					opt => opt.MapFrom(source => source.VRatingWeightN));

			#endregion

			#region VoteRatingScorecardModel <-> VRatingScorecardT

			// The scorecard's organisation comes from VRatingOrgT, converted by the organisation
			// map above.
			CreateMap<VRatingScorecardT, VoteRatingScorecardModel>()
				.ForMember(
					dest => dest.FilterableOrganization,
					opt => opt.MapFrom(source => source.VRatingOrgT));

			#endregion

			#region VoteRatingModel <-> VRatingRT

			// The rating's author comes from PersT.
			CreateMap<VRatingRT, VoteRatingModel>()
				.ForMember(dest => dest.FilterableCreatedBy, opt => opt.MapFrom(source => source.PersT));

			// The rating organisation comes from VRatingOrgT.
			CreateMap<VRatingRT, VoteRatingModel>()
				.ForMember(
					dest => dest.FilterableVoteRatingOrganization,
					opt => opt.MapFrom(source => source.VRatingOrgT));

			// The scorecard comes from VRatingScorecardT.
			CreateMap<VRatingRT, VoteRatingModel>()
				.ForMember(
					dest => dest.FilterableVoteRatingScorecard,
					opt => opt.MapFrom(source => source.VRatingScorecardT));

			#endregion

			#region TranslationDataModel <-> TranslationDataT

			// Shared target of every TranslationDataT conversion in this profile; the culture
			// comes from CultureInfoN.
			CreateMap<Db.VG.TranslationDataT, TranslationDataModel>()
				.ForMember(
					dest => dest.FilterableCultureInfo,
					opt => opt.MapFrom(source => source.CultureInfoN));

			// The table the translation belongs to comes from TranslatableTableN.
			CreateMap<Db.VG.TranslationDataT, TranslationDataModel>()
				.ForMember(
					dest => dest.FilterableTable,
					opt => opt.MapFrom(source => source.TranslatableTableN));

			// Reverse: the culture goes back into CultureInfoN.
			CreateMap<TranslationDataModel, Db.VG.TranslationDataT>()
				.ForMember(dest => dest.CultureInfoN, opt => opt.MapFrom(source => source.FilterableCultureInfo));

			// Reverse: the table goes back into TranslatableTableN.
			CreateMap<TranslationDataModel, Db.VG.TranslationDataT>()
				.ForMember(dest => dest.TranslatableTableN, opt => opt.MapFrom(source => source.FilterableTable));

			#endregion

			#region VoterWebContentModel <-> VoterWebContentN

			// VotingMethodLst is given a new empty list instead of being filled from any source
			// member.
			CreateMap<VoterWebContentN, VoterWebContentModel>()
				.ForMember(
					dest => dest.VotingMethodLst,
					opt => opt.MapFrom(source => new List<VoterWebContentKeyValuePairModel>()));

			#endregion

			#region WinnerStatusModel <-> WinnerStatusN

			// Winner statuses carry their language rows from WinnerStatusL.
			CreateMap<WinnerStatusN, WinnerStatusModel>()
				.ForMember(
					dest => dest.LanguageModelList,
					opt => opt.MapFrom(source => source.WinnerStatusL));

			// Reverse: language entries return to WinnerStatusL.
			CreateMap<WinnerStatusModel, WinnerStatusN>()
				.ForMember(dest => dest.WinnerStatusL, opt => opt.MapFrom(source => source.LanguageModelList));

			#endregion

			#region WinnerStatusLanguageModel <-> WinnerStatusL

			// Winner status language rows expose their translation data as TranslationDataModel.
			CreateMap<Db.VG.WinnerStatusL, WinnerStatusLanguageModel>()
				.ForMember(
					dest => dest.TranslationDataModel,
					opt => opt.MapFrom(source => source.TranslationDataT));

			// Reverse: TranslationDataModel goes back to TranslationDataT.
			CreateMap<WinnerStatusLanguageModel, Db.VG.WinnerStatusL>()
				.ForMember(
					dest => dest.TranslationDataT,
					opt => opt.MapFrom(source => source.TranslationDataModel));

			#endregion
		}
	}
}
