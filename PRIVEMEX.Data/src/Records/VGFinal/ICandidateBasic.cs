/*
 * Four settable keys: integers ElecK, RaceK and CanK, plus string PartyK.
 */
using System;

namespace PRIVEMEX.Data.Records.VGFinal
{
    public interface ICandidateBasic
    {
        Int32 ElecK { get; set; }
        Int32 RaceK { get; set; }
        Int32 CanK { get; set; }
        string PartyK { get; set; }

    }
}
