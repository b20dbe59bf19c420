/*
 * Describes a marketing event keyed by a string: text, description, three notification texts, an
 * auto-update flag and a linked signup form.
 */
using PRIVEMEX.Data.Models.Interfaces;

namespace PRIVEMEX.Data.Models.VG;

public class MarketingEventModel
{
    public string MarketingEventK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(100)]
    public string Text { get; set; }

    public string Description { get; set; }

    [StringLength(16)]
    public string SignupFormK { get; set; }

    public string NewSubscriberNotification { get; set; }

    public string OldSubscriberNotification { get; set; }

    public string UpdateSubscriberNotification { get; set; }

    /// <summary>
    /// Nullable, so the flag can be unset as well as true or false.
    /// </summary>
    public bool? DoAutoUpdate { get; set; }

    public SignupFormModel SignupForm { get; set; }
}
