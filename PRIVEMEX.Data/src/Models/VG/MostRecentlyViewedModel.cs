/*
 * Pairs a signed-in person key with a worked-on person key and a LookupTime, plus both person
 * navigations.
 */
namespace PRIVEMEX.Data.Models.VG;

public class MostRecentlyViewedModel
{
    public int MostRecentlyViewedK { get; set; }

    public int SignedInK { get; set; }

    public int WorkingOnK { get; set; }

    public DateTime LookupTime { get; set; }


    public PersonModel SignedIn { get; set; }

    public PersonModel WorkingOn { get; set; }
}
