/*
 * Holds string settings under one SettingsK. Most of them drive outgoing email: the sender
 * identity, the recipients of new-subscriber notices, and SendGrid credentials with two template
 * IDs.
 */
#nullable disable

namespace PRIVEMEX.Data.Models.PFL;

public class PflSettingsModel
{
    public string SettingsK { get; set; }

    public string SpeakerOfHouseAddress { get; set; }
    public string EmailFromAddress { get; set; }
    public string EmailFromName { get; set; }
    public string EmailNewSubscriberNotice { get; set; }
    public string EmailNewSubscriberBCC { get; set; }
    public string SendGridAPIKey { get; set; }
    public string SendGridTemplateID { get; set; }
    public string SendGridSchoolTemplateID { get; set; }
}
