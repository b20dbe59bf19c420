/*
 * A plain holder for an event's key, its Enum name, its text and its SubsCodeTypes string.
 */
namespace PRIVEMEX.Data.Models.VG;

public class EventModel
{
    public int EventK { get; set; }

    public string Enum { get; set; }

    public string Text { get; set; }

    public string SubsCodeTypes { get; set; }
}
