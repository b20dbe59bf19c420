/*
 * Holds an in-memory cache of partner rows read from the VG database, keyed by the partner key in
 * upper case and holding only active partners, so lookups need no query. The static constructor
 * reads the Defaults and priveMex rows by their exact keys, fills the cache through RefreshCache,
 * and then derives the two key orderings from it. RefreshCache can be called again later to reload
 * the cache, but the two ordering arrays are built only once. The logo helpers only format paths
 * from a partner key and a site prefix.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Xml.XPath;

namespace PRIVEMEX.Libs
{
    public static class PartnerUtil
    {
        public static readonly PartnerT Defaults;

        public static readonly PartnerT priveMex;

        public static Dictionary<string, PRIVEMEX.Data.Db.VG.PartnerT> PartnerTs { get; private set; }

        public static Dictionary<string, List<int>> EndorsedCanKs { get; private set; }

        public static readonly string[] AlphaOrderKeys;

        public static readonly string[] PrioOrderKeys;

        static PartnerUtil()
        {
            using (var context = PRIVEMEX.Data.Db._Customization.Contexts.DbContextFactory.NewContext<PRIVEMEX.Data.Db.Context.VGContext>(300))
            {
                // Find goes straight to the table, so these two rows are loaded whether or not
                // they are active.
                Defaults = context.PartnerTs.Find("Defaults");
                priveMex = context.PartnerTs.Find("priveMex");
                RefreshCache();

                // Built from the cache just filled, so it holds the upper-case keys of active
                // partners only.
                AlphaOrderKeys = PartnerTs.Keys.ToArray();
                Array.Sort(AlphaOrderKeys);

                // Higher PartnerTypeK comes first and ties are broken by key, so a type 2 partner
                // B is listed before a type 1 partner A.
                PrioOrderKeys =
                    (from p in PartnerTs
                     where p.Value.IsActive.Value
                     orderby p.Value.PartnerTypeK descending, p.Value.PartnerK
                     select p.Key
                     ).ToArray();
            }

            EndorsedCanKs = new Dictionary<string, List<int>>();

        }

        public static void RefreshCache()
        {
            using (var context = PRIVEMEX.Data.Db._Customization.Contexts.DbContextFactory.NewContext<PRIVEMEX.Data.Db.Context.VGContext>(300))
            {
                // The new dictionary is filled separately and then assigned in one step, so
                // PartnerTs is never seen half filled.
                var partnerTs = new Dictionary<string, PartnerT>();
                foreach (var partner in context.PartnerTs)
                {
                    // Inactive partners are skipped, and Add throws if two keys differ only in
                    // case, since both map to the same upper-case key.
                    if (partner.IsActive.Value)
                        partnerTs.Add(partner.PartnerK.ToUpper(), partner);
                }
                PartnerTs = partnerTs;

                EndorsedCanKs = new Dictionary<string, List<int>>();
            }
        }

        public static bool IsPriveMexK(string partnerK)
        {
            // A null key counts as priveMex, so callers with no partner get the house behaviour.
            return (partnerK?.ToLower() ?? "privemex") == "privemex";
        }

        public static PartnerT Find(string partnerK)
        {
            if (partnerK == null)
                return null;

            // Matching ignores case because the cache keys are upper case; a missing key leaves
            // result null.
            PartnerTs.TryGetValue(partnerK.ToUpper(), out PartnerT result);

            return result;
        }

        public static string[] FindKeysByPrefix(string prefix)
        {
            // Upper-cased to match the cache keys; the returned keys are not sorted.
            prefix = prefix.ToUpper();
            return
                (from p in PartnerTs
                 where p.Key.StartsWith(prefix)
                 select p.Key)
                .ToArray();
        }

        public const int LogoWidth = 250;
        public const int LogoHeight = 200;

        public static string LogoBwUrl(string partnerK, string sitePrefix)
        {
            // The leading // keeps the page's own scheme, and sitePrefix is put in front of the
            // host, so prefix dev. and key X1 give
            // //dev.images.ballotsite.example/Partners/X1/bw-logo.png.
            return $"//{sitePrefix}images.ballotsite.example/Partners/{partnerK}/bw-logo.png";
        }

        public static string LogoColorUrl(string partnerK, string sitePrefix)
        {
            return $"//{sitePrefix}images.ballotsite.example/Partners/{partnerK}/color-logo.png";
        }

        public static string LogoLargeUrl(string partnerK, string sitePrefix)
        {
            return $"//{sitePrefix}images.ballotsite.example/Partners/{partnerK}/large-logo.png";
        }

        public static string LogoBannerUrl(string partnerK, string sitePrefix)
        {
            return $"//{sitePrefix}images.ballotsite.example/partners/{partnerK}/banner-logo.png";
        }

    }
}
