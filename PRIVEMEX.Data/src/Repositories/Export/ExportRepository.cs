/*
 * Builds an export of elections with their races and candidates from the ElecFs table, then fills
 * in each candidate's background, endorsements, donations, notes and questionnaire answers.
 * GetAsync first loads and maps the elections and reports totals through OnStatusChanged, and it
 * can stop there when quickReturn is set. Otherwise it walks elections, races and candidates in
 * nested loops, sending a progress message at each level and making three candidate-repository
 * queries per candidate. Running counters shared by the loops number those messages. Any exception
 * is logged and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.Export;
using PRIVEMEX.Data.Repositories.VgFinal;

namespace PRIVEMEX.Data.Repositories.Export;

public class ExportRepository : IExportRepository
{
    /// <summary>
    /// Turns the loaded ElecF rows into the ExportElection graph that the rest of GetAsync walks
    /// and fills in.
    /// </summary>
    private readonly IMapper _mapper;
    /// <summary>
    /// Source of the per-candidate data rows, notes and questionnaire rows that are merged into
    /// each exported candidate.
    /// </summary>
    private readonly ICandidateRepository _candidateRepository;

    public ExportRepository(IMapper mapper, ICandidateRepository candidateRepository)
    {
        this._mapper = mapper;
        this._candidateRepository = candidateRepository;
    }

    /// <summary>
    /// Progress sink keyed by callerId; every raise is guarded by a null check because nothing may
    /// be subscribed.
    /// </summary>
    public event StatusCallback OnStatusChanged;

    /// <summary>
    /// Returns the mapped elections, enriched unless quickReturn is true; a null or empty
    /// filterList exports every ElecF row.
    /// </summary>
    public async Task<ExportDorviNia> GetAsync(int callerId, List<System.Linq.Expressions.Expression<Func<Db.VgFinal.ElecF, bool>>> filterList = null, string includeProperties = "", bool quickReturn = false)
    {
        using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>(300);

        try
        {
            // The context is disposed when the method returns, so the election rows are fully
            // loaded by ToListAsync before it is disposed.
            IQueryable<Db.VgFinal.ElecF> queryable = context.ElecFs;

            // Each filter adds its own Where, so all filters must match: two filters behave like
            // one predicate joined with AND.
            if (filterList is {Count: > 0})
            {
                foreach (System.Linq.Expressions.Expression<Func<Db.VgFinal.ElecF, bool>> filter in filterList)
                {
                    queryable = queryable.Where(filter);
                }
            }

            // Include paths come comma-separated, and empty entries are dropped, so "A,,B" yields
            // Include("A") then Include("B").
            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    queryable = queryable.Include(includeProperty);
                }
            }


            // This is the only query on the local context; the elections are materialized here
            // before any mapping or counting.
            var elecList = await queryable.ToListAsync();
            var elections = this._mapper.Map<List<Db.VgFinal.ElecF>, IEnumerable<ExportElection>>(elecList);

            // Election count; the "states" figure below is the count of distinct states.
            int electionCount = elections.Count();
            // Two elections in the same state count as one state, so the totals can show fewer
            // states than elections.
            int stateCount = elections.Select(e => e.StateK).Distinct().Count();
            int raceCount = elections.Sum(e => e.Races.Count());
            // Candidates are counted across all races of all elections, which gives the
            // denominator used in the candidate progress messages.
            int candidateCount = elections.Sum(e => e.Races.Sum(r => r.Candidates.Count()));
            int ballotMeasureCount = elections.Sum(e => e.BallotMeasures.Count());

            // These counters are not reset inside the loops, so they number races and candidates
            // across the whole export; with two elections of 3 and 2 races, the first race of the
            // second election reports 4/5.
            int electionIndex = 0;
            int raceIndex = 0;
            int candidateIndex = 0;

            // The totals message goes out before the quickReturn check, so callers get the counts
            // in both modes.
            if (this.OnStatusChanged is not null)
            {
                await this.OnStatusChanged.Invoke(callerId, $"Found {stateCount} states, {electionCount} elections, {raceCount} races, {candidateCount} candidates, {ballotMeasureCount} ballot measures to export");
            }

            // Quick mode returns the mapped elections without the per-candidate lookups below, so
            // candidates carry no background, endorsements, donations, notes or questionnaire
            // results.
            if (quickReturn)
            {
                return new ExportDorviNia
                {
                    Elections = elections,
                };
            }

            // Each status callback is awaited before work continues, so a slow subscriber slows
            // down the whole export.
            foreach (ExportElection election in elections)
            {
                electionIndex++;

                if (this.OnStatusChanged is not null)
                {
                    await this.OnStatusChanged.Invoke(callerId, $"Processing {election.StateK} {election.Name} election [{electionIndex}/{electionCount}]");
                }

                foreach (ExportRace race in election.Races)
                {
                    raceIndex++;

                    if (this.OnStatusChanged is not null)
                    {
                        await this.OnStatusChanged.Invoke(callerId, $"Processing {election.StateK} {race.Name} race [{electionIndex}/{electionCount}:{raceIndex}/{raceCount}]");
                    }

                    foreach (ExportCandidate candidate in race.Candidates)
                    {
                        candidateIndex++;

                        if (this.OnStatusChanged is not null)
                        {
                            await this.OnStatusChanged.Invoke(callerId, $"Processing {election.StateK} candidate {candidate.First} {candidate.Last}  [{electionIndex}/{electionCount}:{raceIndex}/{raceCount}:{candidateIndex}/{candidateCount}]");
                        }

                        // The candidate data row is matched on the election, race and candidate
                        // keys together; no include paths are requested.
                        var candidates = await this._candidateRepository.GetAsync((Db.VgFinal.CanDataF x) => x.ElecK == candidate.ElecK && x.RaceK == candidate.RaceK && x.CanK == candidate.CanK, "");
                        // Only the first match is used; when nothing matches, background,
                        // endorsements and donations are skipped, but notes and questionnaire
                        // results are still added below.
                        var cand = candidates.FirstOrDefault();

                        if (cand is not null)
                        {
                            // A fresh Background is created for each candidate that has a data row
                            // and carries that candidate's CanK.
                            candidate.Background = new()
                            {
                                CanK = candidate.CanK,
                            };

                            if (!cand.BgEduc.IsNullOrWhiteSpace())
                            {
                                // The count passed here equals the number of fields read from each
                                // slice below: four for education, three for vocation and two for
                                // the other lists.
                                foreach (string slice in StringUtil.StringSliceDice(cand.BgEduc, '\n', 4))
                                {
                                    ExportCandidateEducation ceed = new();
                                    // Splitting on '\n' and trimming each field tolerates CRLF
                                    // text; a missing trailing field comes back null from
                                    // ElementAtOrDefault rather than throwing.
                                    var spl = slice.Split('\n');

                                    ceed.InstitutionName = spl.ElementAtOrDefault(0)?.Trim();

                                    // An entry is kept only when its first field is non-blank; a
                                    // slice like "\nCity\nBA\n2001" is dropped whole even though
                                    // its later fields have values.
                                    if (!string.IsNullOrWhiteSpace(ceed.InstitutionName))
                                    {
                                        ceed.InsitutionLocation = spl.ElementAtOrDefault(1)?.Trim();
                                        ceed.Degree = spl.ElementAtOrDefault(2)?.Trim();
                                        ceed.Year = spl.ElementAtOrDefault(3)?.Trim();

                                        candidate.Background.Education.Add(ceed);
                                    }
                                }
                            }

                            // Vocation entries follow the same rule: a blank institution drops the
                            // entry, and title and years are read by position.
                            if (!cand.BgVocation.IsNullOrWhiteSpace())
                            {
                                foreach (string slice in StringUtil.StringSliceDice(cand.BgVocation, '\n', 3))
                                {
                                    ExportCandidateVocation cvoc = new();
                                    var spl = slice.Split('\n');

                                    cvoc.InstitutionName = spl.ElementAtOrDefault(0)?.Trim();

                                    if (!string.IsNullOrWhiteSpace(cvoc.InstitutionName))
                                    {
                                        cvoc.Title = spl.ElementAtOrDefault(1)?.Trim();
                                        cvoc.Years = spl.ElementAtOrDefault(2)?.Trim();

                                        candidate.Background.Vocation.Add(cvoc);
                                    }
                                }
                            }

                            // For organizations and for political offices held or sought, the
                            // first line is the position, and an entry is kept only when that
                            // position is non-blank.
                            if (!cand.BgAffilOrgs.IsNullOrWhiteSpace())
                            {
                                foreach (string slice in StringUtil.StringSliceDice(cand.BgAffilOrgs, '\n', 2))
                                {
                                    ExportCandidateAffilOrg caff = new();
                                    var spl = slice.Split('\n');

                                    caff.Position = spl.ElementAtOrDefault(0)?.Trim();

                                    if (!string.IsNullOrWhiteSpace(caff.Position))
                                    {
                                        caff.Info = spl.ElementAtOrDefault(1)?.Trim();

                                        candidate.Background.AffliatedOrganizations.Add(caff);
                                    }
                                }
                            }


                            if (!cand.BgPolHeld.IsNullOrWhiteSpace())
                            {
                                foreach (string slice in StringUtil.StringSliceDice(cand.BgPolHeld, '\n', 2))
                                {
                                    ExportCandidatePoliticalOffice cpop = new();
                                    var spl = slice.Split('\n');

                                    cpop.Position = spl.ElementAtOrDefault(0)?.Trim();

                                    if (!string.IsNullOrWhiteSpace(cpop.Position))
                                    {
                                        cpop.Years = spl.ElementAtOrDefault(1)?.Trim();

                                        candidate.Background.PoliticalOfficesHeld.Add(cpop);
                                    }
                                }
                            }

                            // Offices sought use the same ExportCandidatePoliticalOffice shape as
                            // offices held but are added to a separate list.
                            if (!cand.BgPolSought.IsNullOrWhiteSpace())
                            {
                                foreach (string slice in StringUtil.StringSliceDice(cand.BgPolSought, '\n', 2))
                                {
                                    ExportCandidatePoliticalOffice cpof = new();
                                    var spl = slice.Split('\n');

                                    cpof.Position = spl.ElementAtOrDefault(0)?.Trim();

                                    if (!string.IsNullOrWhiteSpace(cpof.Position))
                                    {
                                        cpof.Years = spl.ElementAtOrDefault(1)?.Trim();

                                        candidate.Background.PoliticalOfficesSought.Add(cpof);
                                    }
                                }
                            }

                            // Each non-blank endorsement field adds one detail whose whole trimmed
                            // text becomes the name; Conservative, Other and Liberal use Direction
                            // "To".
                            if (!cand.EndorseCons.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail endc = new()
                                {
                                    DetailType = "Conservative",
                                    Direction = "To",
                                    Name = cand.EndorseCons?.Trim(),
                                };

                                candidate.Endorsements.Add(endc);
                            }

                            if (!cand.EndorseOther.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail endo = new()
                                {
                                    DetailType = "Other",
                                    Direction = "To",
                                    Name = cand.EndorseOther?.Trim(),
                                };

                                candidate.Endorsements.Add(endo);
                            }

                            if (!cand.EndorseLib.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail endl = new()
                                {
                                    DetailType = "Liberal",
                                    Direction = "To",
                                    Name = cand.EndorseLib?.Trim(),
                                };

                                candidate.Endorsements.Add(endl);
                            }

                            // The endorsement from a candidate is the only endorsement entry
                            // tagged with Direction "From".
                            if (!cand.EndorseFrCan.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail fcan = new()
                                {
                                    DetailType = "Candidate",
                                    Direction = "From",
                                    Name = cand.EndorseFrCan?.Trim(),
                                };

                                candidate.Endorsements.Add(fcan);
                            }




                            // Donation fields map to details by source field: the DonFr fields
                            // produce "From" entries and the DonTo fields produce "To" entries,
                            // each labelled Conservative or Liberal.
                            if (!cand.DonFrConsDet.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail donc = new()
                                {
                                    DetailType = "Conservative",
                                    Direction = "From",
                                    Name = cand.DonFrConsDet?.Trim(),
                                };

                                candidate.Donations.Add(donc);
                            }

                            if (!cand.DonFrLibDet.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail donl = new()
                                {
                                    DetailType = "Liberal",
                                    Direction = "From",
                                    Name = cand.DonFrLibDet?.Trim(),
                                };

                                candidate.Donations.Add(donl);
                            }

                            if (!cand.DonToConsDet.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail dontc = new()
                                {
                                    DetailType = "Conservative",
                                    Direction = "To",
                                    Name = cand.DonToConsDet?.Trim(),
                                };

                                candidate.Donations.Add(dontc);
                            }

                            if (!cand.DonToLibDet.IsNullOrWhiteSpace())
                            {
                                ExportCandidateDataDetail dontl = new()
                                {
                                    DetailType = "Liberal",
                                    Direction = "To",
                                    Name = cand.DonToLibDet?.Trim(),
                                };

                                candidate.Donations.Add(dontl);
                            }


                        }

                        // Notes are loaded with their localized rows and section navigation so
                        // that NoteText("en-US") and SectionK can be read without further queries.
                        var candNotes = await this._candidateRepository.GetAsync((Db.VgFinal.CanNoteF x) => x.ElecK == candidate.ElecK && x.RaceK == candidate.RaceK && x.CanK == candidate.CanK, "CanNoteLs,SectionKNavigation");

                        // Each note becomes an ExportPublishedNote with English text, sort order
                        // and source link, and is then placed by section.
                        foreach (CandidateNoteModel candNote in candNotes)
                        {

                            ExportPublishedNote notes = new()
                            {
                                Note = candNote.NoteText("en-US"),
                                SortOrder = candNote.SortOrder,
                                SourceUrl = candNote.SourceUrl,
                                SourceLinkText = candNote.SourceLinkText,
                            };

                            // Only section values 9 and 13 are exported; a note in any other
                            // section is built and then dropped.
                            if (candNote.SectionK is 9)
                            {
                                candidate.InformationFromOtherSources.Add(notes);
                            }

                            if (candNote.SectionK is 13)
                            {
                                candidate.FinancialSourceDocuments.Add(notes);
                            }

                        }


                        // Questionnaire rows are loaded with their localized rows and their notes'
                        // localized rows so that the English question, answer and note text are
                        // available.
                        var candQuests = await this._candidateRepository.GetAsync((Db.VgFinal.CanQuestF x) => x.ElecK == candidate.ElecK && x.RaceK == candidate.RaceK && x.CanK == candidate.CanK, "CanQuestLs,CanQuestNoteFs.CanQuestNoteLs");

                        foreach (CandidateQuestionModel candQuest in candQuests)
                        {
                            ExportCandidateQuestionnaireResult quest = new();

                            // Question notes keep only their English text; sort order and source
                            // fields are not copied for these.
                            foreach (CandidateQuestionNoteModel questNote in candQuest.QuestionNotes)
                            {
                                ExportPublishedNote notes = new()
                                {
                                    Note = questNote.NoteText("en-US"),
                                };

                                quest.Notes.Add(notes);
                            }

                            quest.Question = candQuest.EnglishQuestion;
                            quest.Answer = candQuest.EnglishAnswer;
                            quest.Annotation = candQuest.EnglishAnnotations;
                            // A missing category becomes an empty string instead of null.
                            quest.Category = candQuest.Category?.EnglishText ?? "";

                            candidate.QuestionnaireResult.Add(quest);
                        }

                    }


                }

            }

            // The same election objects that the loops modified are returned, now with the
            // candidate details added.
            return new ExportDorviNia
            {
                Elections = elections,
            };

        }
        catch (Exception exc)
        {
            // The exception is logged first; the bare throw then rethrows it with its original
            // stack trace, so callers still see the failure, including one raised by a status
            // callback.
            await StaticLog.LogException(exc);


            throw;
        }

    }
}
