/*
 * Export run settings, with admin and token notification emails; notifications stay off unless
 * enabled.
 */
namespace PRIVEMEX.Data.Models;

public class ExportDataArgs
{
    public string Title { get; set; }

    public string StateKs { get; set; }

    public int Year { get; set; }

    public int ExportStyle { get; set; }

    public string AdminNotificationEmails { get; set; }

    public string TokenNotificationEmails { get; set; }
    
    public bool DoSendNotification { get; set; } = false;
}
