/*
 * Holds one postal address as four string parts and classifies it by which parts are empty. Each
 * check compares against "" rather than null, so a null part counts as filled. Force2LetterState
 * turns a longer state value into its abbreviation through AddressUtil.
 */
namespace PRIVEMEX.Libs
{
    internal class AddressInfo
    {
        public string Address { get; set; }         // Could have a Unit # and/or Name
        public string City { get; set; }
        public string State { get; set; }           // 2-letter abbrev
        public string Zip { get; set; }             // 5-digit ZIP or ZIP+4


        public bool IsCompleteAddress()
        {
            return ((Address != "") && (City != "") && (State != "") && (Zip != ""));
        }

        public bool IsBlankAddress()
        {
            return ((Address == "") && (City == "") && (State == "") && (Zip == ""));
        }

        public bool HasStateOnly()
        {
            return ((Address == "") && (City == "") && (State != "") && (Zip == ""));
        }

        public bool HasZipOnly()
        {
            return ((Address == "") && (City == "") && (State == "") && (Zip != ""));
        }

        public void Force2LetterState()
        {
            // Values of two characters or fewer are left as they are. A longer value such as a
            // full state name is replaced by the matching lookup key, and a name the lookup does
            // not know becomes "".
            if ((State != "") && (State.Length > 2))
            {
                State = AddressUtil.StateAbbrevFromName(State);
            }
        }
    }
}
