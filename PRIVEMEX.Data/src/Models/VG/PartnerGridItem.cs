/*
 * A flat row for a partner grid: the string PartnerK, name, state text, status, an active flag and
 * the type description.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class PartnerGridItem
{
    public string PartnerK { get; set; }

    public string PartnerName { get; set; }

    public string StateText { get; set; }

    public string Status { get; set; }

    public bool IsActive { get; set; }

    public string PartnerTypeDescription { get; set; }
}
