/*
 * Adds two queries to the person repository: one checks whether a partner is linked through its
 * endorsers to a given can key, the other fills a person model's panel member list. Each method
 * opens and disposes its own VGContext. LoadPanelMembers reads PrimaryRace and ScoreQuestions from
 * the model and writes PanelMembers back to it.
 */
using System;
using PRIVEMEX.Data.Db;
using System.Linq;
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using System.Threading.Tasks;
using PRIVEMEX.Data.Models.VG;
using AutoMapper.QueryableExtensions;
using System.Collections.Generic;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using Microsoft.Extensions.Caching.Memory;
using PRIVEMEX.Data.Db._Customization.Contexts;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Dynamic;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class PersRepository : IPersRepository
    {
        
        /// <summary>
        /// Joins EndorserTs to PartnerTs on the partner key, then to EndorserRs on the endorser
        /// key, and returns true when any joined row matches both partnerK and canK. Any runs
        /// synchronously; only the exception logging is awaited.
        /// </summary>
        public async Task<bool> GetCanView(string partnerK, int? canK)
        {
            // This check sits outside the try, so a null partnerK throws without being logged.
            ArgumentNullException.ThrowIfNull(partnerK, nameof(partnerK));

            try
            {
                using var _ctxVG = DbContextFactory.NewContext<VGContext>(300);
                var canTPartnerT = from e in _ctxVG.EndorserTs
                                   join p in _ctxVG.PartnerTs on e.VgPartnerK equals p.PartnerK    // joined query on key values       => Start with EndorserT and PartnerT collections based on EndorserT.VgPartnerK == PartnerT.PartnerK
                                   select new { e, p };
                                                                                                // Outer Results         =>      EndorserT entity
                var joinedCanK = from ep in canTPartnerT                                        //                              + PartnerT.PartnerK == partnerK
                                 join r in _ctxVG.EndorserRs on ep.e.EndorserK equals r.EndorserK // + joined query on key values    => Join that to the EndorserR collection where EndorserT.EndorserK == EndorserR.EndorserK
                                 select new { p = ep.p, r = r };

                return joinedCanK.Any(x => x.p.PartnerK == partnerK && x.r.CanK == canK);       // joined query against CanK         => Return true if any results in the EndorserR collection with CanK == canK
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
                // The error is logged first, then rethrown with its original stack.
                throw;
            }
        }

        public async Task LoadPanelMembers(PersonModel entity)
        {
            using var _ctxVG = DbContextFactory.NewContext<VGContext>(300);

            // With no primary race or no panel key, the list is set to empty rather than null, so
            // the Count and AddRange calls below still work.
            if (entity.PrimaryRace?.PanelK == null)
            {
                entity.PanelMembers = new List<PersT>();
            }
            else
            {
                // Keeps only members still marked on the panel, sorted by LastFirst and loaded
                // without change tracking.
                entity.PanelMembers = await _ctxVG.PanelMemRTs
                    .Include(x => x.PersKNavigation)
                    .OrderBy(pm => pm.PersKNavigation.LastFirst)
                    .Where(pm => pm.PanelK == entity.PrimaryRace.PanelK.Value && pm.IsOnPanel)
                    .Select(pm => pm.PersKNavigation)
                    .AsNoTracking()
                    .ToListAsync();
            }

            if (entity.ScoreQuestions != null)
            {
                List<int> scorePersKs;
                if (entity.PanelMembers.Count > 0)
                {
                    var panelMemberPersKs = entity.PanelMembers.Select(x => x.PersK).ToList();
                    // Collects scorers who are not panel members. For example, with members {5, 7}
                    // and questions scored by 5, 9 and 9, this gives [9, 9], and the query below
                    // returns person 9 once.
                    scorePersKs = entity.ScoreQuestions
                        .Where(x => !panelMemberPersKs.Contains(x.PanelistK))
                        .Select(x => x.PanelistK)
                        .ToList();
                }
                else
                {
                    scorePersKs = entity.ScoreQuestions.Select(x => x.PanelistK).ToList();
                }

                if (scorePersKs.Count > 0)
                {
                    var scorers = await _ctxVG.PersTs
                        .Where(x => scorePersKs.Contains(x.PersK))
                        .AsNoTracking()
                        .ToListAsync();
                    // Scorers are appended after the sorted members and are not sorted themselves.
                    entity.PanelMembers.AddRange(scorers);
                }
            }
        }
    }
}
