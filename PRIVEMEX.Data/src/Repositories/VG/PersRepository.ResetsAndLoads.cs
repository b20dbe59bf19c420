/*
 * Resets, loads and edits the data tied to one person: raw SQL deletes and updates keyed on the
 * person's key, loaders that fill collections on a passed PersonModel, and
 * lookup-then-insert-or-update code for profile images, addresses and URL links. Most methods open
 * their own VGContext through DbContextFactory.NewContext and dispose it before returning, so no
 * entity state is shared between calls and a caller can run them in any order. Load methods change
 * the PersonModel they are given in place instead of returning a result. The upsert methods find a
 * row by key, either copy values onto it or add a mapped entity, save, and write the saved key
 * back to the caller's model.
 */
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;

#nullable disable

namespace PRIVEMEX.Data.Repositories.VG;

public partial class PersRepository : IPersRepository
{
    /// <summary>
    /// Replaces entity.ScoreCandidates with the candidate's ScoreCanT rows fetched by PersK and
    /// mapped with AutoMapper; any list already on the model is discarded.
    /// </summary>
    public async Task LoadScoreCanTsAsync(PersonModel entity)
    {
        List<ScoreCanT> scoreCanTsForCandidate = await GetScoreCanTsForCandidateAsync(entity.PersK);
        entity.ScoreCandidates =
            _mapper.Map<List<ScoreCanT>, List<ScoreCandidateModel>>(scoreCanTsForCandidate);
    }

    #region Resets

    public async Task ClearScoreCanTsAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // ExecuteSqlInterpolatedAsync turns each interpolated value into a DbParameter, so
            // PersK is sent as a parameter and not spliced into the SQL text; the same holds for
            // every raw command below.
            FormattableString command = $"DELETE from ScoreCanT where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
            // The model's list is emptied to match the table without a reload; of the Clear
            // methods, only this one and ClearAllQuestionnaireAnswersAsync touch the model.
            entity.ScoreCandidates = new List<ScoreCandidateModel>();
        }
    }

    public async Task ClearQuestionnaireAnnotationsAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // Only notes whose QuesK is above this bound are removed: a note with QuesK 10001 is
            // deleted, one with QuesK 10000 or lower stays.
            int upperBoundOfAnnotationRange = 10000;
            FormattableString command = $"DELETE NoteT where CanK = {entity.PersK} AND QuesK > {upperBoundOfAnnotationRange}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearAllNotesForCandidateAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // Removes every note for the candidate whatever its QuesK, so it covers the rows
            // ClearQuestionnaireAnnotationsAsync deletes and more.
            FormattableString command = $"DELETE NoteT where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearAllQuestionnaireAnswersAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            FormattableString command = $"DELETE AnsT where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
            // Keeps the model consistent with the emptied AnsT rows, as ClearScoreCanTsAsync does
            // for scores.
            entity.QuestionnaireAnswers = new List<QuestionnaireAnswerModel>();
        }
    }

    public async Task ClearPanelCommentsAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            FormattableString command = $"DELETE PanCommentT where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearVoteRatingsAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            FormattableString command = $"DELETE VRatingRT where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearVoteEndorsementsAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            FormattableString command = $"DELETE EndorserR where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearPartnerGradeOverridesAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            FormattableString command = $"DELETE PartnerGrOverT where CanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearPersURLTypeAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // This table is matched on its PersK column, not CanK as in the commands above.
            FormattableString command = $"DELETE PersUrlTypeR where PersK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearPersSurveyAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            FormattableString command = $"DELETE PersSurveyT where PersK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearRunningMateAssignmentsAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // Nothing is deleted here: every PersT row that names this person as RunningMateCanK
            // has that column set to null, so the other person rows remain without the link.
            FormattableString command = $"UPDATE PersT SET RunningMateCanK = null where RunningMateCanK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }

    public async Task ClearMostRecentlyViewedAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // Rows are matched on WorkingOnK, the column that holds the person's key in this
            // table.
            FormattableString command = $"DELETE MostRecentlyViewedT where WorkingOnK = {entity.PersK}";
            await context.Database.ExecuteSqlInterpolatedAsync(command);
        }
    }
    #endregion Clears

    /// <summary>
    /// Puts the person's URL links, already mapped to PersUrlTypeLinkModel by
    /// GetPersonUrlTypeLinksAsync, on entity.PersUrlTypes through the mapper.
    /// </summary>
    public async Task LoadPersUrlTypes(PersonModel entity)
    {
        List<PersUrlTypeLinkModel> entities = await GetPersonUrlTypeLinksAsync(entity);
        entity.PersUrlTypes = _mapper.Map<List<PersUrlTypeLinkModel>>(entities);
    }

    /// <summary>
    /// Assigns PersT entities directly, not mapped models, so PanelMembers holds untracked database
    /// rows.
    /// </summary>
    public async Task LoadPanelMembersAsync(PersonModel entity)
    {
        List<PersT> panelMemberModels = await GetPanelMembersForCandidateAsync(entity.PersK);
        entity.PanelMembers = panelMemberModels;
    }
    
    /// <summary>
    /// Replaces entity.SurveyQuesAnswers with the per-question list built by
    /// GetSurveyQuesAnswersForPersonAsync.
    /// </summary>
    public async Task LoadSurveyQuesAnswer(PersonModel entity)
    {
        List<SurveyQuesAnswer> answers = await GetSurveyQuesAnswersForPersonAsync(entity.PersK);
        entity.SurveyQuesAnswers = answers;
    }

    /// <summary>
    /// The person's URL links, with their URL type so the type name comes through the map.
    /// </summary>
    private async Task<List<PersUrlTypeLinkModel>> GetPersonUrlTypeLinksAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            List<PersUrlTypeR> persUrlTypeRs = await context.PersUrlTypeRs
                .Where(x => x.PersK == entity.PersK)
                .Include(x => x.UrlTypeKNavigation)
                .AsNoTracking()
                .ToListAsync();
            // Mapping runs before the using block disposes the context, with the included
            // UrlTypeKNavigation already loaded.
            return _mapper.Map<List<PersUrlTypeLinkModel>>(persUrlTypeRs);
        }
    }

    /// <summary>
    /// The people on the panel of the candidate's primary race, only rows with IsOnPanel, ordered
    /// by LastFirst and untracked. Empty when the candidate has no primary race or that race no
    /// panel.
    /// </summary>
    private async Task<List<PersT>> GetPanelMembersForCandidateAsync(int canK)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // The navigation is projected inside one SQL query; the result is also null when no
            // PersT row has canK, since FirstOrDefaultAsync on an int? yields null for no rows.
            int? panelK = await context.PersTs
                .Where(p => p.PersK == canK)
                .Select(p => p.RaceKNavigation.PanelK)
                .FirstOrDefaultAsync();
            if (panelK == null)
            {
                return new List<PersT>();
            }

            // The PanelK and IsOnPanel filter and the ordering are translated together into one
            // query, and the Select returns the member PersT rows rather than the PanelMemR link
            // rows.
            return await context.PanelMemRTs
                .Include(x => x.PersKNavigation)
                .OrderBy(pm => pm.PersKNavigation.LastFirst)
                .Where(pm => pm.PanelK == panelK.Value && pm.IsOnPanel)
                .Select(pm => pm.PersKNavigation)
                .AsNoTracking()
                .ToListAsync();
        }
    }

    /// <summary>
    /// One entry per question of each questionnaire linked to the person, in SeqInSurvey order,
    /// with the person's answer when there is one (null otherwise). Notes are not loaded here;
    /// QuestionnaireRepository.LoadNotesForSurveyQuestions fills them.
    /// </summary>
    private async Task<List<SurveyQuesAnswer>> GetSurveyQuesAnswersForPersonAsync(int persK)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
        {
            // When the person has no PersSurveyT rows this list is empty, the Contains filter
            // below matches nothing, and the method returns an empty list.
            List<int> surveyKs = await context.PersSurveyTs
                .Where(x => x.PersK == persK)
                .Select(x => x.SurveyK)
                .ToListAsync();

            // Loads question, category, their translations and the answer type up front so the
            // mapping below works on untracked objects with no further queries.
            List<SurveyQuesR> links = await context.SurveyQuesRs
                .Where(sq => surveyKs.Contains(sq.SurveyK))
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(c => c.CategoryKNavigation)
                        .ThenInclude(c => c.CategoryLs)
                            .ThenInclude(l => l.TranslationDataT)
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(a => a.QuesLs)
                        .ThenInclude(l => l.TranslationDataTNavigation)
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(a => a.AnsTypeKNavigation)
                .OrderBy(sq => sq.SeqInSurvey)
                .AsNoTracking()
                .ToListAsync();

            // All of the person's answers are fetched once and matched to questions in memory,
            // instead of one query per question.
            List<AnsT> answers = await context.AnsTs
                .Where(a => a.CanK == persK)
                .Include(a => a.AnsLs)
                    .ThenInclude(l => l.TranslationDataT)
                .AsNoTracking()
                .ToListAsync();

            // Each answer is matched by QuesK alone, so a question that appears in two of the
            // person's surveys gets the same answer in both entries. QuesNum is the position in
            // the survey and Seq the category's order: a question at SeqInSurvey 3 in a category
            // with Seq 2 gives QuesNum 3, Seq 2.
            return links.Select(sq => new SurveyQuesAnswer()
            {
                QuesNum = sq.SeqInSurvey,
                QuesK = sq.QuesK,
                Seq = sq.QuesKNavigation.CategoryKNavigation.Seq,
                Category = _mapper.Map<QuestionnaireCategoryModel>(sq.QuesKNavigation.CategoryKNavigation),
                Question = _mapper.Map<QuestionnaireQuestionModel>(sq.QuesKNavigation),
                AnswerType = _mapper.Map<QuestionnaireAnswerTypeModel>(sq.QuesKNavigation.AnsTypeKNavigation),
                Answer = _mapper.Map<QuestionnaireAnswerModel>(answers.FirstOrDefault(a => a.QuesK == sq.QuesK))
            }).ToList();
        }
    }

    /// <summary>
    /// Inserts or updates the image row keyed on PersK; the lookup uses the synchronous
    /// FirstOrDefault.
    /// </summary>
    public async Task UpsertProfileImage(ProfileImageModel entity)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
             PersProfileImageT objectToUpsert = context.PersProfileImageTs.Where(x => x.PersK == entity.PersK).FirstOrDefault();

             if (objectToUpsert == null)
             {
                 // New row: the whole entity is built from the model by the mapper.
                 objectToUpsert = _mapper.Map<ProfileImageModel, PersProfileImageT>(entity);
                 await context.PersProfileImageTs.AddAsync(objectToUpsert);
             }
             else
             {
                 // Existing row: the mapper copies the model onto the tracked entity, and Update
                 // marks it Modified.
                 _mapper.Map(entity, objectToUpsert);
                 context.PersProfileImageTs.Update(objectToUpsert);
             }

             // Add leaves the entity Added and Update leaves it Modified, so the tracker reports
             // changes on either branch.
             if(context.ChangeTracker.HasChanges())
                await context.SaveChangesAsync();
        }
    }

    public async Task LoadProfileImage(PersonModel entity)
    {
        // A null model is ignored and nothing is loaded.
        if (entity == null) return;
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // FindAsync looks up by primary key, so PersK is used as the key of
            // PersProfileImageTs.
            PersProfileImageT imageData = await context.PersProfileImageTs.FindAsync(entity.PersK);

            if (imageData == null)
                imageData = await context.PersProfileImageTs.FindAsync(0); // default image

            // Produces a data URL from the stored MIME type and base64 text; GetProfileImageUrl
            // builds the same string.
            entity.ProfileImageUrl = $"data:{imageData.ImageMimeType}; base64,{imageData.ProfileImageBase64}";
        }
    }

    /// <summary>
    /// Optional filter expression plus comma-separated navigation names for Include; names are
    /// trimmed and empty entries skipped, so "A, B," gives Include("A") and Include("B").
    /// </summary>
    public async Task<IEnumerable<ProfileImageModel>> GetProfileImageAsync(
    Expression<Func<PersProfileImageT, bool>> filter = null, string includeProperties = "")
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            IQueryable<PersProfileImageT> query = context.PersProfileImageTs;
            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                             (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty.Trim());
                }
            }

            // Read untracked, since the context is disposed as soon as the mapped list is
            // returned.
            var modelList = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<PersProfileImageT>, IEnumerable<ProfileImageModel>>(modelList);
        }
    }

    /// <summary>
    /// Same string as LoadProfileImage, but with no fallback to the key-0 image: a missing row
    /// gives an empty string.
    /// </summary>
    public async Task<string> GetProfileImageUrl(int persK)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            PersProfileImageT imageData = await context.PersProfileImageTs.FindAsync(persK);

            if (imageData != null)
                return $"data:{imageData.ImageMimeType}; base64,{imageData.ProfileImageBase64}";
            return "";
        }
    }

    public async Task DeleteProfileImage(PersonModel entity)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // A missing row is left alone and nothing is saved.
            PersProfileImageT imageToDelete = await context.PersProfileImageTs.FindAsync(entity.PersK);

            if (imageToDelete != null)
                context.PersProfileImageTs.Remove(imageToDelete);

            if (context.ChangeTracker.HasChanges())
                await context.SaveChangesAsync();

            // Reloads entity.ProfileImageUrl after the delete, so the model now carries the key-0
            // image.
            await LoadProfileImage(entity);
        }
    }

    /// <summary>
    /// Returns address texts for the person, stored rows first and then one line built from the
    /// model's own fields.
    /// </summary>
    public async Task<List<string>> GetPhysicalAddressList(PersonModel entity)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // Only rows whose AddrTypeK starts with "S" or "x", ordered by type key and, within a
            // type, highest IdentityK first.
            List<string> personAddresses = await context.AddrTs
                .Where(a => a.PersK == entity.PersK
                            && (a.AddrTypeK.StartsWith("S") || a.AddrTypeK.StartsWith("x")))
                .OrderBy(a => a.AddrTypeK)
                .ThenByDescending(a => a.IdentityK)
                .Select(a => a.Text)
                .AsNoTracking()
                .ToListAsync();

            // Joins Address, City, StateK and Zip with ", " before City and StateK and " " before
            // Zip, through the AppendToStringList extension.
            string addressFromPersT = entity.Address;
            addressFromPersT = addressFromPersT.AppendToStringList(entity.City, ", ");
            addressFromPersT = addressFromPersT.AppendToStringList(entity.StateK, ", ");
            addressFromPersT = addressFromPersT.AppendToStringList(entity.Zip, " ");
            addressFromPersT = addressFromPersT.Trim();
             
            // The built line is added only when it is not empty after trimming and no stored text
            // equals it exactly.
            if (addressFromPersT.Length > 0
                && !personAddresses.Contains(addressFromPersT)) personAddresses.Add(addressFromPersT);

            return personAddresses;
        }
    }

    /// <summary>
    /// People whose primary or secondary race is raceK, fetched through GetAsync with that one
    /// predicate and no includes, then sorted by LastFirst in memory.
    /// </summary>
    public async Task<List<PersonModel>> GetSameRaceCandidates(int raceK)
    {
        List<Expression<Func<PersT, bool>>> personPredicates = new List<Expression<Func<PersT, bool>>>
        {
            x => x.RaceK == raceK || x.RaceSecK == raceK
        };
        string includeProperties = "";
        List<PersonModel> candidates = (await GetAsync(personPredicates, includeProperties)).ToList();
        List<PersonModel> sameRace = candidates.OrderBy(x => x.LastFirst).ToList();
        return sameRace;
    }

    public async Task<List<AddrModel>> GetPersonAddressesAsync(PersonModel entity)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>())
        {
            // Every AddrT row of the person, of any type, unlike the filtered list in
            // GetPhysicalAddressList.
            List<AddrT> addrTs = await context.AddrTs.Where(x => x.PersK == entity.PersK).ToListAsync();
            return this._mapper.Map<List<AddrModel>>(addrTs);
        }
    }

    public async Task UpsertPersonAddressAsync(AddrModel entityToUpsert)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>())
        {
            // A matching IdentityK means update: Text, AddrTypeK and PersK are copied onto the
            // row.
            AddrT objectToUpsert = await context.AddrTs.Where(x => x.IdentityK == entityToUpsert.IdentityK)
                .FirstOrDefaultAsync();
            if (objectToUpsert != null)
            {
                objectToUpsert.Text = entityToUpsert.Text;
                objectToUpsert.AddrTypeK = entityToUpsert.AddrTypeK;
                objectToUpsert.PersK = entityToUpsert.PersK;
                context.AddrTs.Update(objectToUpsert);
            }
            else

            if (entityToUpsert.IdentityK == 0)
            {
                objectToUpsert = _mapper.Map<AddrModel, AddrT>(entityToUpsert);
                context.AddrTs.Add(objectToUpsert);
            }

            // After Update or Add the state is Modified or Added, so the save runs, and the
            // entity's IdentityK after saving is copied back so the caller's model can be used for
            // later upsert or delete calls.
            if (context.Entry(objectToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.IdentityK = objectToUpsert.IdentityK;
            }
        }
    }

    public async Task DeletePersonAddressAsync(AddrModel entityToDelete)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>())
        {
            // Looks up by IdentityK; when no row matches nothing is removed or saved.
            AddrT objectToDelete = await context.AddrTs.Where(x => x.IdentityK == entityToDelete.IdentityK)
                .FirstOrDefaultAsync();

            if (objectToDelete != null)
            {
                context.AddrTs.Remove(objectToDelete);
                await context.SaveChangesAsync();
            }
        }
    }

    public async Task UpsertPersonUrlTypeLinksAsync(PersUrlTypeLinkModel entityToUpsert)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>())
        {
            // Same insert-or-update flow as UpsertPersonAddressAsync, keyed on PersUrlTypeK, but
            // only Text and UrlTypeK are updated, so an existing link never moves to another
            // person.
            PersUrlTypeR objectToUpsert = await context.PersUrlTypeRs.Where(x => x.PersUrlTypeK == entityToUpsert.PersUrlTypeK)
                .FirstOrDefaultAsync();
            if (objectToUpsert != null)
            {
                objectToUpsert.Text = entityToUpsert.Text;
                objectToUpsert.UrlTypeK = entityToUpsert.UrlTypeK;
                context.PersUrlTypeRs.Update(objectToUpsert);
            }
            else

            if (entityToUpsert.PersUrlTypeK == 0)
            {
                objectToUpsert = _mapper.Map<PersUrlTypeLinkModel, PersUrlTypeR>(entityToUpsert);
                context.PersUrlTypeRs.Add(objectToUpsert);
            }

            // The saved PersUrlTypeK is written back to the caller's model.
            if (context.Entry(objectToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.PersUrlTypeK = objectToUpsert.PersUrlTypeK;
            }
        }
    }

    public async Task DeletePersonUrlTypeLinksAsync(PersUrlTypeLinkModel entityToDelete)
    {
        using (VGContext context = DbContextFactory.NewContext<VGContext>())
        {
            // Looks up by PersUrlTypeK; when no row matches nothing is removed or saved.
            PersUrlTypeR objectToDelete = await context.PersUrlTypeRs.Where(x => x.PersUrlTypeK == entityToDelete.PersUrlTypeK)
                .FirstOrDefaultAsync();

            if (objectToDelete != null)
            {
                context.PersUrlTypeRs.Remove(objectToDelete);
                await context.SaveChangesAsync();
            }
        }
    }

    /// <summary>
    /// Loads one person by PersK with the standard includes; useTracking picks the async tracked
    /// query, otherwise a synchronous untracked one. SingleOrDefault throws if more than one row
    /// matches.
    /// </summary>
    static async Task<PersT> GetPersTByID(int persK, bool useTracking = false)
    {
        using VGContext context = DbContextFactory.NewContext<VGContext>();
        IQueryable<PersT> query = context.PersTs.Where(p => p.PersK == persK);
        query = AddStandardPersTIncludes(query);

        PersT persT = useTracking
            ? await query.SingleOrDefaultAsync()
            : query.AsNoTracking().SingleOrDefault()
            ;

        // LoadPersT gets whatever came back, including null when no row matches, while the context
        // is still open, since the using declaration disposes it only at method end.
        await LoadPersT(persT);
        return persT;
    }

    /// <summary>
    /// Loads one person by email with the standard includes; more than one person with the same
    /// email makes SingleOrDefault throw.
    /// </summary>
    static async Task<PersT> GetPersTByEmail(string emailAddress, bool useTracking = false)
    {
        using VGContext context = DbContextFactory.NewContext<VGContext>();
        IQueryable<PersT> query = context.PersTs.Where(p => p.Email == emailAddress);
        query = AddStandardPersTIncludes(query);

        PersT persT = useTracking
            ? await query.SingleOrDefaultAsync()
            : query.AsNoTracking().SingleOrDefault()
            ;

        // LoadPersT runs only when a person was found; otherwise null is returned.
        if (persT != null) await LoadPersT(persT);
        return persT;
    }
}
