/*
 * Classifies a VoterT by which address columns hold empty strings; a null voter counts as blank
 * but as neither complete nor state-only.
 */
namespace PRIVEMEX.Data.Db.VgHistory
{
    public static class VoterTExtensions
    {
        public static bool IsCompleteAddress(this VoterT voterT)
        {
            if (voterT == null) { return false; }
            // Returns true when address, city and state are all set, or when the matched address
            // is longer than five characters: a length of 6 alone passes, a length of 5 fails.
            return ((voterT.mrAddress != "" && voterT.mrCity != "" && voterT.mrState != "") || (voterT.mrMatchedAddr.Length > 5));
        }

        public static bool IsBlankAddress(this VoterT voterT)
        {
            if (voterT == null) { return true; }
            // Only exact empty strings count, so a field holding a space makes the voter not
            // blank.
            return (voterT.mrAddress == "" && voterT.mrCity == "" && voterT.mrState == "" && voterT.mrZip == "" && voterT.mrMatchedAddr == "");
        }

        public static bool HasStateOnly(this VoterT voterT)
        {
            if (voterT == null) { return false; }
            // mrMatchedAddr is not checked here, so a voter can be both state-only and complete.
            return (voterT.mrAddress == "" && voterT.mrCity == "" && voterT.mrZip == "" && (voterT.mrState != ""));
        }
    }
}
