/*
 * Person type lookup row; IfPersIs maps its Category code to an email audience value.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PersonTypeModel
{
    public byte PersTypeK { get; set; }
    public string Text { get; set; }
    public string ShowPublicAs { get; set; }
    public string Category { get; set; }
    public string Enum { get; set; }
    public int AccessMask { get; set; }

    /// <summary>
    /// Upper-cases Category first, so "a" and "A" both give Staff. "C" gives Candidate and any
    /// other code gives NotApplicable. Category must not be null.
    /// </summary>
    public Libs.DbEnums.EmailIfPersIs IfPersIs()
    {
        switch (Category.ToUpper())
        {
            case "C":
                return Libs.DbEnums.EmailIfPersIs.Candidate;

            case "P":
            case "A":
                return Libs.DbEnums.EmailIfPersIs.Staff;

            default:
                return Libs.DbEnums.EmailIfPersIs.NotApplicable;
        }
    }
}
