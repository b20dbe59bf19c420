/*
 * Flattens an entity record into one grid row. Three constructors copy the same fields from an
 * ExEntityT, an ExEntityModel or a DonFindEntityMatchesResult. Each one derives the same extra
 * values: MatchStatus, GridIDName, FullAddress and CombinedName, the last two built by the static
 * helpers. Only the DonFindEntityMatchesResult path fills DisplayName; the other two leave it
 * null. The helpers are public and static, so callers can format addresses and names without
 * building a row.
 */
#nullable disable

using System.Text;
using PRIVEMEX.Data.Db.VgContribs;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Models.VgContribs
{
    public class ExEntityGridItem
    {
        public int ExEntityK { get; set; }

        public string ExIdentifierK { get; set; }

        public string StateK { get; set; }

        public string ExName { get; set; }

        public string ExFirstName { get; set; }

        public string ExLastName { get; set; }

        public string ExParty { get; set; }

        public string ExAddress { get; set; }

        public string ExAddress2 { get; set; }

        public string ExCity { get; set; }

        public string ExState { get; set; }

        public string ExZip { get; set; }

        /// <summary>
        /// FullAddress and CombinedName are computed once in the constructors; changing the Ex
        /// address or name properties afterwards does not refresh them.
        /// </summary>
        public string FullAddress { get; set; }

        public string Employer { get; set; }

        public string Occupation { get; set; }

        public string FECCommitteeType { get; set; }

        public string FECInterestGroup { get; set; }

        public string DisplayName { get; set; }

        public int? DonK { get; set; }

        public string GridIDName { get; set; }

        public bool Verified { get; set; }

        /// <summary>
        /// Holds the entity key, a hyphen and the status passed in, e.g. key 42 with status "Match"
        /// gives "42-Match".
        /// </summary>
        public string MatchStatus { get; set; }

        /// <summary>
        /// Every constructor sets it to false, and nothing in this class sets it to true.
        /// </summary>
        public bool StatusHasChanged { get; set; }

        public string CombinedName { get; set; }

        /// <summary>
        /// Leaves every property at its default (null, 0 or false); none of the derived fields are
        /// computed.
        /// </summary>
        public ExEntityGridItem() { }

        /// <summary>
        /// Copies from an ExEntityT using the same mapping as the other two constructors, except
        /// that DisplayName stays null.
        /// </summary>
        public ExEntityGridItem(ExEntityT exEntityT, string matchStatus)
        {
            this.ExEntityK = exEntityT.ExEntityK;
            this.ExIdentifierK = exEntityT.ExIdentifierK;
            this.StateK = exEntityT.StateK;
            this.ExName = exEntityT.ExName;
            this.ExFirstName = exEntityT.ExFirstName;
            this.ExLastName = exEntityT.ExLastName;
            this.ExParty = exEntityT.ExParty;
            this.ExAddress = exEntityT.ExAddress;
            this.ExAddress2 = exEntityT.ExAddress2;
            this.ExCity = exEntityT.ExCity;
            this.ExState = exEntityT.ExState;
            this.ExZip = exEntityT.ExZip;
            this.Employer = exEntityT.Employer;
            this.Occupation = exEntityT.Occupation;
            this.FECCommitteeType = exEntityT.FECCommitteeType;
            this.FECInterestGroup = exEntityT.FECInterestGroup;
            this.DisplayName = null;
            this.DonK = exEntityT.DonK;
            this.Verified = exEntityT.Verified;
            this.MatchStatus = $"{exEntityT.ExEntityK.ToString()}-{matchStatus}";
            // Builds "ID_" plus the key, e.g. "ID_42" for key 42.
            this.GridIDName = "ID_" + exEntityT.ExEntityK.ToString();
            this.StatusHasChanged = false;
            this.FullAddress = ExEntityGridItem.GetFullAddress(exEntityT.ExAddress, exEntityT.ExAddress2, exEntityT.ExCity, exEntityT.ExState, exEntityT.ExZip);
            this.CombinedName = ExEntityGridItem.GetCombinedName(exEntityT.ExName, exEntityT.ExFirstName, exEntityT.ExLastName);
        }

        /// <summary>
        /// Same mapping from an ExEntityModel; its members outside the grid, such as HaPersonK,
        /// ExLinkedIDs, ExPhone and AllText, are not copied.
        /// </summary>
        public ExEntityGridItem(ExEntityModel exEntity, string matchStatus)
        {
            this.ExEntityK = exEntity.ExEntityK;
            this.ExIdentifierK = exEntity.ExIdentifierK;
            this.StateK = exEntity.StateK;
            this.ExName = exEntity.ExName;
            this.ExFirstName = exEntity.ExFirstName;
            this.ExLastName = exEntity.ExLastName;
            this.ExParty = exEntity.ExParty;
            this.ExAddress = exEntity.ExAddress;
            this.ExAddress2 = exEntity.ExAddress2;
            this.ExCity = exEntity.ExCity;
            this.ExState = exEntity.ExState;
            this.ExZip = exEntity.ExZip;
            this.Employer = exEntity.Employer;
            this.Occupation = exEntity.Occupation;
            this.FECCommitteeType = exEntity.FECCommitteeType;
            this.FECInterestGroup = exEntity.FECInterestGroup;
            this.DisplayName = null;
            this.DonK = exEntity.DonK;
            this.Verified = exEntity.Verified;
            this.MatchStatus = $"{exEntity.ExEntityK.ToString()}-{matchStatus}";
            this.GridIDName = "ID_" + exEntity.ExEntityK.ToString();
            this.StatusHasChanged = false;
            this.FullAddress = ExEntityGridItem.GetFullAddress(exEntity.ExAddress, exEntity.ExAddress2, exEntity.ExCity, exEntity.ExState, exEntity.ExZip);
            this.CombinedName = ExEntityGridItem.GetCombinedName(exEntity.ExName, exEntity.ExFirstName, exEntity.ExLastName);
        }

        /// <summary>
        /// Same mapping from a match result; this is the only constructor that sets DisplayName.
        /// </summary>
        public ExEntityGridItem(DonFindEntityMatchesResult entity, string matchStatus)
        {
            this.ExEntityK = entity.ExEntityK;
            this.ExIdentifierK = entity.ExIdentifierK;
            this.StateK = entity.StateK;
            this.ExName = entity.ExName;
            this.ExFirstName = entity.ExFirstName;
            this.ExLastName = entity.ExLastName;
            this.ExParty = entity.ExParty;
            this.ExAddress = entity.ExAddress;
            this.ExAddress2 = entity.ExAddress2;
            this.ExCity = entity.ExCity;
            this.ExState = entity.ExState;
            this.ExZip = entity.ExZip;
            this.Employer = entity.Employer;
            this.Occupation = entity.Occupation;
            this.FECCommitteeType = entity.FECCommitteeType;
            this.FECInterestGroup = entity.FECInterestGroup;
            // Appends " (Deceased)" when Deceased is true; a null DisplayName concatenates as
            // empty, giving "" or " (Deceased)".
            this.DisplayName = (entity.DisplayName + (entity.Deceased ? " (Deceased)" : ""));
            this.DonK = entity.DonK;
            this.Verified = entity.Verified;
            this.MatchStatus = $"{entity.ExEntityK.ToString()}-{matchStatus}";
            this.GridIDName = "ID_" + entity.ExEntityK.ToString();
            this.StatusHasChanged = false;
            this.FullAddress = ExEntityGridItem.GetFullAddress(entity.ExAddress, entity.ExAddress2, entity.ExCity, entity.ExState, entity.ExZip);
            this.CombinedName = ExEntityGridItem.GetCombinedName(entity.ExName, entity.ExFirstName, entity.ExLastName);
        }

        /// <summary>
        /// Joins the non-blank parts in order and trims each one. The first part goes in bare, each
        /// later part follows ", ", and zip follows a single space. E.g. ("1 Main St", "",
        /// "Austin", "TX", "78701") gives "1 Main St, Austin, TX 78701". Null or blank parts are
        /// skipped, and a zip on its own appears with no leading space. The 1000 is only a starting
        /// capacity.
        /// </summary>
        public static string GetFullAddress(string address1 = "", string address2 = "", string city = "", string state = "", string zip = "")
        {
            System.Text.StringBuilder stb = new StringBuilder(1000);
            AppendWithPrefixAuto(stb, address1);
            AppendWithPrefixAuto(stb, address2);
            AppendWithPrefixAuto(stb, city);
            AppendWithPrefixAuto(stb, state);
            AppendWithPrefixAuto(stb, zip, " ");
            return stb.ToString();
        }

        /// <summary>
        /// Uses exName when it is non-empty and appends the first-and-last name in parentheses when
        /// that differs; otherwise returns just the first-and-last name. E.g. ("Smith Fund", "Jo",
        /// "Ray") gives "Smith Fund (Jo Ray)", while ("", "Jo", "Ray") gives "Jo Ray".
        /// </summary>
        public static string GetCombinedName(string exName = "", string exFirstName = "", string exLastName = "")
        {
            // A null part concatenates as empty, so (null, "Ray") gives "Ray", and two empty parts
            // trim down to "".
            string combined = (exFirstName + " " + exLastName).Trim();
            StringBuilder stb = new StringBuilder(500);

            if (!string.IsNullOrEmpty(exName))
            {
                stb.Append(exName.Trim());

                // The comparison is case-sensitive and uses exName as given, not trimmed, so
                // exName "JO RAY" with first "Jo" and last "Ray" still adds "(Jo Ray)".
                if (!string.IsNullOrEmpty(combined) && (combined != exName))
                {
                    stb.Append(" (");
                    stb.Append(combined);
                    stb.Append(")");
                }
            }
            else
            {
                // When exName is null or empty, the result is only the trimmed first-and-last
                // name, which may itself be "".
                stb.Append(combined);
            }

            return stb.ToString();
        }

        /// <summary>
        /// Appends str trimmed, preceded by prefix only if sb already has text; a null, empty or
        /// whitespace-only str adds nothing. Because the test is on sb.Length, the first non-blank
        /// part gets no prefix wherever it falls, e.g. a city given alone yields "Austin", not ",
        /// Austin".
        /// </summary>
        public static void AppendWithPrefixAuto(StringBuilder sb, string str, string prefix = ", ")
        {
            if (string.IsNullOrWhiteSpace(str))
                return;

            if (sb.Length > 0)
                sb.Append(prefix + str.Trim());
            else
                sb.Append(str.Trim());
        }
    }
}
