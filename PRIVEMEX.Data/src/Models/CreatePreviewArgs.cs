using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models;

public class CreatePreviewArgs
{
    // --- Required ---
    [Required]
    public string Title { get; set; }

    [Required]
    public int ElecK { get; set; }

    public string[] PartyKsToPublish { get; set; }

    /// <summary>
    /// Must be present and is marked as an e-mail address type; the DataType attribute by itself
    /// does not check the format.
    /// </summary>
    [Required]
    [DataType(DataType.EmailAddress)]
    public string NotificationEmail { get; set; }

    /// <summary>
    ///     New candidates that joined after election created.
    /// </summary>
    public int ElectionPublishTypeK { get; set; }

    // --- Optional ---
    public bool AutoPublish { get; set; }

    /// <summary>
    ///     If We have chosen individual races.
    /// </summary>
    public bool? IncludeUncontested { get; set; } = true;

    /// <summary>
    ///     Send email when preview loaded/built.
    ///     This is a backend Preview Building start.
    /// </summary>
    public bool DoSendNotification { get; set; } = true;
}
