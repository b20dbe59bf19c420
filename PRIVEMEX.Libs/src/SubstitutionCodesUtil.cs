/*
 * Fills [[...]] placeholder codes in HTML email text with values taken from people, voters,
 * pending updates, events, trainings, partners, elections and signup forms. The private core
 * Substitute runs a fixed series of per-group passes, each working on the previous pass's output,
 * and the public overloads only choose which models reach it. Most passes ask the static lookup
 * service for the codes of one group, handle some codes with fixed logic and resolve others
 * through the code's PropertyName. Configure must run before any pass that reads the lookup
 * service. Some passes catch, log and return the partly substituted text, while others let
 * exceptions reach the caller.
 */
using AutoMapper.Execution;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Services;
using PRIVEMEX.Libs.Exceptions;
using System.Text;
using System.Web;

namespace PRIVEMEX.Libs;

public static class SubstitutionCodesUtil
{
    /// <summary>
    /// Used only by SubsDate: full weekday, full month name and a day without a leading zero, so
    /// under an English culture a date prints like "Tuesday, November 5"; the current culture
    /// decides the names.
    /// </summary>
    private const string DATE_FORMAT = "dddd, MMMM d";

    /// <summary>
    /// Static and shared by every caller in the process; it stays null until Configure runs, and a
    /// pass that reads it before then throws NullReferenceException, which the catching passes only
    /// log while returning the text unchanged.
    /// </summary>
    private static ILookupService _lookupService { get; set; }

    /// <summary>
    /// Sets the lookup service for all later calls; calling it again replaces the service for every
    /// caller.
    /// </summary>
    public static void Configure(ILookupService lookupService)
    {
        // This static code needs access to lookup service. Must inject it.
        _lookupService = lookupService;
    }

    // For Voters, and the candidates that get sheared from their answers.
    public static async Task<string> Substitute(string codedString, string siteUrl, EmailListSubscriberModel voter, SignupFormModel signupForm)
    {
        // Only the voter and form are passed, so the sender is null and [[signed-in-person]] is
        // replaced with nothing, and the recipient, candidate, contact and election passes are all
        // skipped.
        return await Substitute(codedString, siteUrl, null, null, null, voter, signupForm, null, null);
    }

    // For Trackers, when they add a voter from the list of subscribers
    public static async Task<string> Substitute(string codedString,
        string siteUrl,
        EmailListSubscriberModel voter, SignupFormModel signupForm,
        EmailListSubscriberUpdatePendingModel pending,
        MarketingEventModel marketingEvent)
    {
        // The pending update supplies the -new voter values and the confirm-update link, and the
        // event supplies [[marketing-event-name]].
        return await Substitute(codedString, siteUrl, null, null, null, voter, signupForm, pending, marketingEvent);
    }

    // For Quest (Confirm data updates from subscribers)
    public static async Task<string> Substitute(string codedString,
        string siteUrl,
        EmailListSubscriberModel voter, SignupFormModel signupForm,
        EmailListSubscriberUpdatePendingModel pending)
    {
        // Same as the overload above without an event, so marketing event codes stay in the text.
        return await Substitute(codedString, siteUrl, null, null, null, voter, signupForm, pending, null);
    }

    public static string Substitute(
        string codedString, string siteUrl,
        PersonModel sender, PersonModel recipient, PersonModel priveMexContact)
    {
        // Blocks on the async core; the task it returns has already completed because the only
        // await in the chain is on Task.CompletedTask, and GetResult rethrows an exception
        // directly rather than wrapped in an AggregateException.
        return Substitute(codedString, siteUrl, sender, recipient, priveMexContact, null, null, null, null).GetAwaiter().GetResult();
    }

    public static async Task<string> Substitute(string codedString, string siteUrl, PersonModel sender, PersonModel recipient, PersonModel priveMexContact, TrainingModel training, PersonModel host)
    {
        // The host is read only by the training pass, for the meeting host name and email codes.
        return await Substitute(codedString, siteUrl, sender, recipient, priveMexContact, null, null, null, null, training, host);
    }

    public static async Task<string> Substitute(string codedString, string siteUrl, PersonModel sender, PersonModel recipient, PersonModel priveMexContact, TrainingModel training, PartnerModel partner)
    {
        // Host is null here, so [[meeting-host]] and [[meeting-host-email]] are replaced with
        // nothing if present.
        return await Substitute(codedString, siteUrl, sender, recipient, priveMexContact, null, null, null, null, training, null, partner);
    }

    public static async Task<string> Substitute(string codedString, string siteUrl, PersonModel sender, PersonModel recipient, TrainingModel training)
    {
        // No contact person, so contact group codes stay in the text.
        return await Substitute(codedString, siteUrl, sender, recipient, null, null, null, null, null, training);
    }

    // voter-notification.razor
    public static async Task<string> Substitute(string codedString, string siteUrl, EmailListSubscriberModel voter, PartnerModel partner)
    {
        // No signup form or pending update is passed, so the voter pass gets null for both.
        return await Substitute(codedString, siteUrl, null, null, null, voter, null, null, null, null, null, partner, null);
    }

    // For training, invite.razor
    public static async Task<string> Substitute(string codedString, string siteUrl, PersonModel sender, PersonModel recipient, PersonModel priveMexContact, TrainingModel training, PartnerModel partner, ElectionModel election)
    {
        // The recipient is also handed to the election pass as the staff person for the preview
        // link.
        return await Substitute(codedString, siteUrl, sender, recipient, priveMexContact, null, null, null, null, training, null, partner, election);
    }

    // For Candidates
    private static async Task<string> Substitute(string codedString,
        string siteUrl,
        PersonModel sender, PersonModel recipient,
        PersonModel priveMexContact = null,
        EmailListSubscriberModel voter = null, SignupFormModel signupForm = null, EmailListSubscriberUpdatePendingModel pending = null,
        MarketingEventModel marketingEvent = null, TrainingModel training = null, PersonModel host = null,
        PartnerModel partner = null, ElectionModel election = null)
    {
        // The sender's contact info HTML becomes the value of [[signed-in-person]]; with no sender
        // it is null, and string.Replace with a null value removes the code.
        var loggedinUser = sender?.ContactInfoAsHtml();
        // Global codes are handled before any per-entity pass, and an unknown code in that group
        // throws here with no catch, so the whole call fails.
        codedString = await SubstituteForNoDependency(codedString, loggedinUser);

        // From here each pass sees the previous pass's output, so the order of these blocks
        // decides which pass claims a code text that appears in more than one group.
        if (sender != null)
        {
            codedString = SubstitueForSender(codedString, sender);
        }

        if (recipient != null)
        {
            codedString = SubstituteForRecipient(codedString, siteUrl, recipient);

            // Candidate codes are handled only for a recipient flagged IsCandidate;
            // SubstituteForCandidate checks the flag again.
            if (recipient.IsCandidate)
            {
                codedString = SubstituteForCandidate(codedString, recipient);
            }
        }

        if (voter != null)
        {
            codedString = SubstituteForVoter(codedString, siteUrl, voter, signupForm, pending);
        }

        if (marketingEvent != null)
        {
            codedString = SubstituteForMarketingEvent(codedString, siteUrl, marketingEvent);
        }

        if (priveMexContact != null)
        {
            codedString = SubstituteForPrivemexContact(codedString, priveMexContact);
        }

        if (training != null)
        {
            codedString = SubstituteForTraining(codedString, training, host);
        }

        if (partner != null)
        {
            codedString = SubstituteForPartner(codedString, partner);
        }

        if (election != null)
        {
            // The recipient doubles as the staff person whose IsStaff and Email decide the
            // election preview link.
            codedString = SubstituteForElection(codedString, election, recipient);
        }

        return codedString;
    }

    /// <summary>
    /// Walks the Sender group codes that appear in the text: name, email and phone are fixed, and
    /// any other code is read from the sender via Lib.GetPropertyValue using the code's
    /// PropertyName. Inside the loop, continue and break both move on to the next code because
    /// nothing follows the switch.
    /// </summary>
    public static string SubstitueForSender(string codedString, PersonModel sender)
    {
        try
        {
            foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Sender))
            {
                if (codedString.Contains(code.CodeK))
                {
                    switch (code.CodeK)
                    {
                        case "[[sender-name]]":
                            // A null full name is replaced with an empty string.
                            codedString = codedString.Replace(code.CodeK, sender.FullName ?? "");
                            continue;
                        case "[[sender-email]]":
                            codedString = codedString.Replace(code.CodeK, sender.Email);
                            continue;
                        case "[[sender-phone]]":
                            codedString = codedString.Replace(code.CodeK, sender.PhonePermanent);
                            continue;

                        default:
                            if (string.IsNullOrWhiteSpace(code.PropertyName))
                            {
                                // This exception is caught just below, so it stops the loop, is
                                // logged, and the codes not yet reached remain in the text.
                                throw new InvalidSubstitutionCodeException($"ERROR. Please report the following tech info: Substitute() codeK={code.CodeK}, name={code.PropertyName}, persK={sender.PersK}");
                            }

                            codedString = codedString.Replace(code.CodeK, Lib.GetPropertyValue<PersonModel>(sender, code.PropertyName));
                            break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Swallowing the error here means the caller always gets a string, with whatever
            // substitutions were done before the failure.
            Log.SimpleError(ex);
        }

        return codedString;
    }

    /// <summary>
    /// Same scheme as the sender pass for Recipient group codes, with fixed handling for state
    /// text, sign-in links, the password reset link and the full contact info HTML; errors are
    /// logged and the partial text returned.
    /// </summary>
    public static string SubstituteForRecipient(string codedString, string siteUrl, PersonModel recipient)
    {
        try
        {
            foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Recipient))
            {
                if (codedString.Contains(code.CodeK))
                {
                    switch (code.CodeK)
                    {
                        case "[[state]]":
                            // A recipient with no state yields null, so the code is removed rather
                            // than left.
                            codedString = codedString.Replace(code.CodeK, recipient?.USState?.Text);
                            continue;
                        case "[[state-info]]":
                            codedString = codedString.Replace(code.CodeK, recipient?.USState?.CanEMailInfo);
                            continue;
                        case "[[quest-signin-link]]":
                            codedString = codedString.Replace(code.CodeK, ComputeQuestSignInLink(siteUrl));
                            continue;
                        case "[[quest-signin-email-link]]":
                            // The -email variants put the recipient's address in the link so the
                            // sign-in page gets it as a query value.
                            codedString = codedString.Replace(code.CodeK, ComputeQuestSignInLink(siteUrl, recipient.Email));
                            continue;
                        case "[[signin-link]]":
                            codedString = codedString.Replace(code.CodeK, ComputeSignInLink(siteUrl));
                            continue;
                        case "[[signin-email-link]]":
                            codedString = codedString.Replace(code.CodeK, ComputeSignInLink(siteUrl, recipient.Email));
                            continue;
                        case "[[reset-password-link]]":
                            codedString = codedString.Replace(code.CodeK, ResetPasswordLink(siteUrl, recipient));
                            continue;
                        case "[[all-contact-info]]":
                            codedString = codedString.Replace(code.CodeK, recipient.ContactInfoAsHtml());
                            continue;

                        default:
                            {
                                if (string.IsNullOrWhiteSpace(code.PropertyName))
                                {
                                    throw new InvalidSubstitutionCodeException($"ERROR. Please report the following tech info: Substitute() codeK={code.CodeK}, name={code.PropertyName}, persK={recipient.PersK}");
                                }

                                codedString = codedString.Replace(code.CodeK, Lib.GetPropertyValue<PersonModel>(recipient, code.PropertyName));
                                break;
                            }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Log.SimpleError(ex);
        }

        return codedString;
    }

    private static string ComputeSignInLink(string siteUrl, string email = "")
    {
        var siteMiddle = (siteUrl.ToLower().Contains("test") || siteUrl.ToLower().Contains("localhost")) ? "test." : "";
        var parms = !string.IsNullOrWhiteSpace(email) ? ("?email=" + HttpUtility.UrlEncode(email)) : "";
        var url = "https://" + siteMiddle + "input.ballotinfo.example/signin" + parms;

        return $"<a href='{url}' style='font-weight:bold; color:red;'>Click here to sign in</a>";
    }

    /// <summary>
    /// Same test-prefix and email rules as ComputeSignInLink but for the quest sign-in host; both
    /// return a bold red anchor.
    /// </summary>
    private static string ComputeQuestSignInLink(string siteUrl, string email = "")
    {
        var siteMiddle = (siteUrl.ToLower().Contains("test") || siteUrl.ToLower().Contains("localhost")) ? "test." : "";
        var parms = !string.IsNullOrWhiteSpace(email) ? ("?email=" + HttpUtility.UrlEncode(email)) : "";
        var url = $"https://{siteMiddle}quest.ballotinfo.example/signin{parms}";

        return $"<a href='{url}' style='font-weight:bold; color:red;'>Click here to sign in</a>";
    }

    /// <summary>
    /// The reset URL comes entirely from Security.GetPasswordResetURL with the "ResetPassword"
    /// argument; this only wraps it in an anchor.
    /// </summary>
    private static string ResetPasswordLink(string siteUrl, PersonModel recipient)
    {
        var forgotPasswordUrl = Security.GetPasswordResetURL(recipient, siteUrl, "ResetPassword");

        return $"<a href='{forgotPasswordUrl}' style='font-weight:bold; color:red;'>Click here to set or reset password</a>";
    }

    /// <summary>
    /// Runs only for a candidate, with no try/catch, so an InvalidRaceException from the preview
    /// link or an InvalidSubstitutionCodeException reaches the caller. Date codes need the primary
    /// race's office election and that date to be present, since the cast to DateTime throws on a
    /// missing value.
    /// </summary>
    public static string SubstituteForCandidate(string codedString, PersonModel candidate)
    {
        if (candidate != null && candidate.IsCandidate)
        {
           foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Candidate))
            {
                if (codedString.Contains(code.CodeK))
                {
                    switch (code.CodeK)
                    {
                        case "[[candidate-preview-link]]":
                            var previewLink = ComputeCandidatePreviewLink(codedString, candidate);
                            codedString = codedString.Replace(code.CodeK, previewLink);
                            continue;
                        case "[[website]]":
                            // Each campaign link code maps to a URL type name: "Campaign Website",
                            // "Facebook" and "X".
                            var websiteUrl = ComputeCandidateCampaignLink(codedString, candidate, "Campaign Website");
                            codedString = codedString.Replace(code.CodeK, websiteUrl);
                            continue;
                        case "[[facebook]]":
                            var facebookUrl = ComputeCandidateCampaignLink(codedString, candidate, "Facebook");
                            codedString = codedString.Replace(code.CodeK, facebookUrl);
                            continue;
                        case "[[twitter]]":
                            var twitterUrl = ComputeCandidateCampaignLink(codedString, candidate, "X");
                            codedString = codedString.Replace(code.CodeK, twitterUrl);
                            continue;
                        case "[[release-date]]":
                            codedString = SubsDate(codedString, code.CodeK, candidate, (DateTime)candidate.PrimaryRace?.Office?.Election?.EstimPublicOn!);
                            continue;
                        case "[[election-day]]":
                            codedString = SubsDate(codedString, code.CodeK, candidate, (DateTime)candidate.PrimaryRace?.Office?.Election?.ElecDay!);
                            continue;
                        case "[[survey-deadline]]":
                            // The later of the survey close date and the candidate's own extension
                            // wins; e.g. close on Oct 1 and extension on Oct 8 gives Oct 8, while
                            // a null extension compares false and leaves the close date.
                            DateTime deadline = (DateTime)candidate.PrimaryRace?.Office?.Election?.SurveyCloses!;
                            if (deadline < candidate.DeadlineExt)
                            {
                                deadline = (DateTime)candidate.DeadlineExt!;
                            }

                            codedString = SubsDate(codedString, code.CodeK, candidate, deadline);
                            continue;

                        default:
                            if (string.IsNullOrWhiteSpace(code.PropertyName))
                            {
                                throw new InvalidSubstitutionCodeException($"ERROR. Please report the following tech info: Substitute() codeK={code.CodeK}, name={code.PropertyName}, persK={candidate.PersK}");
                            }

                            codedString = codedString.Replace(code.CodeK, Lib.GetPropertyValue<PersonModel>(candidate, code.PropertyName));
                            break;
                    }
                }
            }

        }

        return codedString;
    }

    /// <summary>
    /// Matches URL type names ignoring case and surrounding spaces, so "X" matches " x ", and
    /// returns the first match's Text, or an empty string when there is no match or its Text is
    /// null.
    /// </summary>
    private static string ComputeCandidateCampaignLink(string codedString, PersonModel candidate, string linkType)
    {
        if (candidate.PersUrlTypes.FirstOrDefault(x => x.UrlTypeName.ToLower().Trim() == linkType.ToLower().Trim())?.Text != null)
        {
            return candidate.PersUrlTypes.FirstOrDefault(x =>
                x.UrlTypeName.ToLower().Trim() == linkType.ToLower().Trim())?.Text;
        }

        return "";
    }

    /// <summary>
    /// Needs a RaceK and a primary race with an office, else it throws InvalidRaceException. The
    /// election key goes through ElecK_ForPreview, and p carries a hash of a string built from that
    /// key and the person key, so the same keys always give the same p.
    /// </summary>
    private static string ComputeCandidatePreviewLink(string codedString, PersonModel candidate)
    {
        if (candidate.RaceK == null || candidate.PrimaryRace?.Office == null)
        {
            throw new InvalidRaceException("The candidate " + candidate.FullName + " does not have a valid Race assigned in order to compute a preview link.");
        }

        var persK = candidate.PersK;
        var raceK = candidate.PrimaryRace.RaceK;
        var elecK = PRIVEMEX.Data.Models.VgFinal.ElectionModel.ElecK_ForPreview(candidate.PrimaryRace.Office.ElecK);
        var check = $"E{elecK}!{persK}Preview-91112019".GetDeterministicHashCode();

        // /candidate/preview/persK/race/raceK/election/electionK?email=email&p=check
        var relativeUrl = $"/candidate/preview/{persK}/race/{raceK}/election/{elecK}?email={candidate.Email}&p={check}";

        // SystemUtil.SitePrefix is put in front of the host name, the same as for the election
        // preview and the logo.
        var prefix = SystemUtil.SitePrefix;
        var previewUrl = "https://" + prefix + "ballotinfo.example" + relativeUrl;
        return $"<a href='{previewUrl}' style='font-weight:bold; color:blue;'>Click here to see the preview of your candidate profile.</a>";
    }

    private static string SubsDate(string codedString, string codeK, PersonModel candidate, DateTime? date)
    {
        // Returns the text unchanged, leaving the code in place, when there is no candidate, RaceK
        // is 1 or less, or the date is not strictly between DateTimeUtil.MinDate and MaxDate.
        if (candidate == null || candidate.RaceK <= 1 || date <= DateTimeUtil.MinDate || date >= DateTimeUtil.MaxDate)
        {
            return codedString;
        }

        if (candidate.RaceK <= 1)
        {
            throw new InvalidRaceException($"This email cannot be sent to {candidate.FullName} because it contains code {codeK} and he is not in a race.");
        }

        if (date <= DateTimeUtil.MinDate || DateTimeUtil.MaxDate <= date)
        {
            throw new InvalidSubstitutionCodeException($"This email cannot be sent to {candidate.FullName} because there is no value for code {codeK}.");
        }

        // The date is rendered with DATE_FORMAT, so all occurrences of the code get the same text.
        return codedString.Replace(codeK, date?.ToString(DATE_FORMAT));
    }

    /// <summary>
    /// Uses fixed code names instead of the lookup service and has no try/catch. The two date codes
    /// use "MMMM dd, yyyy", so Nov 5, 2024 prints as "November 05, 2024", unlike DATE_FORMAT; a
    /// null date interpolates as an empty string.
    /// </summary>
    public static string SubstituteForElection(string codedString, ElectionModel election, PersonModel staff)
    {
        if (codedString.Contains("[[election-name]]"))
        {
            codedString = codedString.Replace("[[election-name]]", election.Text);
        }

        if (codedString.Contains("[[election-state]]"))
        {
            codedString = codedString.Replace("[[election-state]]", election.StateK);
        }

        if (codedString.Contains("[[election-preview-link]]"))
        {
            // Only staff get a preview link; for anyone else the code is replaced with an empty
            // string.
            var url = staff.IsStaff ? ComputePreviewLink(election, staff) : "";
            codedString = codedString.Replace("[[election-preview-link]]", url);
        }

        if (codedString.Contains("[[election-date]]"))
        {
            codedString = codedString.Replace("[[election-date]]", $"{election.ElecDay:MMMM dd, yyyy}");
        }

        if (codedString.Contains("[[election-release-date]]"))
        {
            codedString = codedString.Replace("[[election-release-date]]", $"{election.EstimPublicOn:MMMM dd, yyyy}");
        }

        return codedString;
    }

    private static string ComputePreviewLink(ElectionModel election, PersonModel staff)
    {
        var prefix = SystemUtil.SitePrefix;
        // The election key is mapped through ElecK_ForPreview before building the URL, and the
        // staff email is passed along with an empty second argument and the site prefix.
        var previewUrl = ElectionUtil.GetPreviewURL(PRIVEMEX.Data.Models.VgFinal.ElectionModel.ElecK_ForPreview(election.ElecK), "", staff.Email!, prefix);

        return $"<a href='{previewUrl}' style='font-weight:bold; color:blue;'>Click this link to see the Preview.</a>";
    }

    /// <summary>
    /// Resolves every contact group code purely through property names via SubstituteForPerson,
    /// with no fixed cases and no try/catch.
    /// </summary>
    public static string SubstituteForPrivemexContact(string codedString, PersonModel priveMexContact)
    {
        if (priveMexContact != null)
        {
            codedString = SubstituteForPerson(_lookupService.MatchingCodes(DbEnums.EmailSubsType.RecipientsiVGContact), priveMexContact, codedString);
        }

        return codedString;
    }

    /// <summary>
    /// Walks the Voter group codes found in the text and HTML-encodes every voter value. The -new
    /// codes read the pending update and are removed when it is null, because HtmlEncode returns
    /// null for null. A code with a PropertyName that has no case here stays in the text, and one
    /// without a PropertyName throws, is logged and ends the pass.
    /// </summary>
    public static string SubstituteForVoter(string codedString, string siteUrl, EmailListSubscriberModel voter, SignupFormModel signupForm, EmailListSubscriberUpdatePendingModel pending = null)
    {
        if (voter != null)
        {
            try
            {
                foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Voter))
                {
                    if (codedString.Contains(code.CodeK))
                    {
                        switch (code.CodeK)
                        {
                            // leave those alone. They are used in base model.
                            case "[[voter-display-if-election-start]]":
                                // The start and end markers must survive this pass because
                                // HandleStartEndTags needs them later.
                                break;
                            case "[[voter-display-if-election-end]]":
                                break;

                            case "[[voter-confirm-link]]":
                                codedString = codedString.Replace(code.CodeK, ComputeValidateSignUpLink(voter, siteUrl, signupForm));
                                break;

                            case "[[voter-confirm-update-link]]":
                                codedString = codedString.Replace(code.CodeK, ComputeConfirmUpdateLink(pending, siteUrl, signupForm));
                                break;

                            case "[[voterguide-link]]":
                                codedString = codedString.Replace(code.CodeK, ComputeVoterGuideLink(voter, siteUrl));
                                break;
                            case "[[voter-firstname]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(voter.FirstName));
                                break;
                            case "[[voter-firstname-new]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(pending?.FirstName));
                                break;
                            case "[[voter-lastname]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(voter.LastName));
                                break;
                            case "[[voter-lastname-new]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(pending?.LastName));
                                break;
                            case "[[voter-email]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(voter.EmailAddress));
                                break;
                            case "[[voter-fulladdress]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(voter.FullAddress));
                                break;
                            case "[[voter-fulladdress-new]]":
                                codedString = codedString.Replace(code.CodeK, HttpUtility.HtmlEncode(pending?.FullAddress));
                                break;

                            default:
                                if (string.IsNullOrWhiteSpace(code.PropertyName))
                                {
                                    throw new InvalidSubstitutionCodeException($"ERROR. Please report the following tech info: SubstituteForVoter() codeK={code.CodeK}, name={code.PropertyName}");
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SimpleError(ex);
            }
        }

        return codedString;
    }

    /// <summary>
    /// An active election keeps the content and strips only the markers. Otherwise it removes
    /// everything from the first start marker through the first end marker, which is 33 characters
    /// long: with the start at 10 and the end at 60 it removes 83 characters. A marker at index 0
    /// counts as not found.
    /// </summary>
    public static string HandleStartEndTags(string codedString, bool isActiveElection)
    {
        if (isActiveElection)
        {
            codedString = codedString.Replace("[[voter-display-if-election-start]]", "").Replace("[[voter-display-if-election-end]]", "");
        }
        else
        {
            var positionStartTag = codedString.IndexOf("[[voter-display-if-election-start]]");
            var positionEndTag = codedString.IndexOf("[[voter-display-if-election-end]]");

            // Expects the start marker before the end marker; with the end first the computed
            // length can be wrong or negative, and Remove throws on a negative count.
            if (positionStartTag > 0 && positionEndTag > 0)
            {
                var totalLengthToGoodbye = (positionEndTag - positionStartTag) + "[[voter-display-if-election-end]]".Length;
                codedString = codedString.Remove(positionStartTag, totalLengthToGoodbye);
            }

            // Cleans up any markers left over, such as a lone start marker, or pairs after the
            // first one.
            codedString = codedString.Replace("[[voter-display-if-election-start]]", "").Replace("[[voter-display-if-election-end]]", "");
        }

        return codedString;
    }

    /// <summary>
    /// The subscriber key is encrypted by Security.GetEncryptedInt and sent as the s value under
    /// home; the form's NewSubscriberButtonText is the link text unless it is empty. It reads
    /// signupForm directly, so it needs a form.
    /// </summary>
    private static string ComputeValidateSignUpLink(EmailListSubscriberModel recipient, string siteUrl, SignupFormModel signupForm)
    {
        var encodedStr = Security.GetEncryptedInt(recipient.EmailListSubscriberK);
        var url = siteUrl.ConfirmTrailingSlash() + "home?s=" + encodedStr;
        var linkText = signupForm.NewSubscriberButtonText.IsNullOrEmpty() ? "Yes, confirm my subscription!" : signupForm.NewSubscriberButtonText;

        return CreateHtmlAnchor(url, linkText);
    }

    /// <summary>
    /// With no pending update the code becomes an empty string; otherwise the encrypted pending key
    /// goes in the u value.
    /// </summary>
    private static string ComputeConfirmUpdateLink(EmailListSubscriberUpdatePendingModel recipient, string siteUrl, SignupFormModel signupForm)
    {
        if (recipient == null)
        {
            return "";
        }

        var encodedStr = Security.GetEncryptedInt(recipient.EmailListSubscriberUpdatePendingK);
        var url = siteUrl.ConfirmTrailingSlash() + "home?u=" + encodedStr;
        var linkText = signupForm.UpdateSubscriberButtonText.IsNullOrEmpty() ? "Click here to confirm you wish to update your data." : signupForm.UpdateSubscriberButtonText;

        return CreateHtmlAnchor(url, linkText);
    }

    /// <summary>
    /// The voter's full address is URL-encoded into the Address query value of the guide link.
    /// </summary>
    private static string ComputeVoterGuideLink(EmailListSubscriberModel recipient, string siteUrl)
    {
        var address = HttpUtility.UrlEncode(recipient.FullAddress);
        var url = siteUrl.ConfirmTrailingSlash() + "teltanix?Address=" + address;
        var linkText = "Click here to see your teltanix.";

        return CreateHtmlAnchor(url, linkText);
    }

    /// <summary>
    /// Only [[marketing-event-name]] is replaced, with the event's Text; other codes in the group
    /// stay in the text unless they lack a PropertyName, which throws, is logged and ends the pass.
    /// </summary>
    public static string SubstituteForMarketingEvent(string codedString, string siteUrl, MarketingEventModel marketingEvent)
    {
        if (marketingEvent != null)
        {
            try
            {
                foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.MarketingEvent))
                {
                    if (codedString.Contains(code.CodeK))
                    {
                        if (code.CodeK == "[[marketing-event-name]]")
                        {
                            codedString = codedString.Replace(code.CodeK, marketingEvent.Text);
                        }
                        else if (string.IsNullOrWhiteSpace(code.PropertyName))
                        {
                            throw new InvalidSubstitutionCodeException($"ERROR. Please report the following tech info: SubstituteForVoter() codeK={code.CodeK}, name={code.PropertyName}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SimpleError(ex);
            }
        }

        return codedString;
    }

    /// <summary>
    /// Has no try/catch: besides the partner key and the partner's HTML summary, any other Partner
    /// group code found in the text throws InvalidSubstitutionCodeException to the caller.
    /// </summary>
    public static string SubstituteForPartner(string codedString, PartnerModel partner)
    {
        if (partner != null)
        {
            foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Partner))
            {
                if (codedString.Contains(code.CodeK))
                {
                    switch (code.CodeK)
                    {
                        case "[[partner-code]]":
                            codedString = codedString.Replace(code.CodeK, partner.PartnerK);
                            break;

                        case "[[partner-all-info]]":
                            codedString = codedString.Replace(code.CodeK, partner.ToHtml());
                            break;

                        default:
                            if (codedString.Contains(code.CodeK))
                            {
                                throw new InvalidSubstitutionCodeException("ERROR. Please report the following tech info: SubstituteForPartner() Invalid CodeK " + code.CodeK);
                            }

                            break;
                    }
                }
            }
        }

        return codedString;
    }

    /// <summary>
    /// Handles the four meeting codes; any other Meeting group code in the text throws to the
    /// caller. A null host replaces the host codes with nothing.
    /// </summary>
    public static string SubstituteForTraining(string codedString, TrainingModel training, PersonModel host)
    {
        if (training != null)
        {
            foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Meeting))
            {
                if (codedString.Contains(code.CodeK))
                {
                    switch (code.CodeK)
                    {
                        case "[[meeting]]":
                            codedString = codedString.Replace(code.CodeK, training?.SessionString);
                            break;

                        case "[[meeting-url]]":
                            codedString = codedString.Replace(code.CodeK, training?.MeetingUrl);
                            break;

                        case "[[meeting-host]]":
                            codedString = codedString.Replace(code.CodeK, host?.FullName);
                            break;

                        case "[[meeting-host-email]]":
                            codedString = codedString.Replace(code.CodeK, host?.Email);
                            break;

                        default:
                            throw new InvalidSubstitutionCodeException("ERROR. Please report the following tech info: SubstituteForMeeting() Invalid TypeK " + code.CodeK);
                    }
                }
            }
        }

        return codedString;
    }

    /// <summary>
    /// Not part of the core chain, so callers run it on their own. Only [[signup-premium-link]] is
    /// substituted, and errors are logged with the text returned as it stands.
    /// </summary>
    public static string SubstituteForForm(string codedString, string siteUrl, SignupFormModel signupForm)
    {
        if (signupForm != null)
        {
            try
            {
                foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.Forms))
                {
                    if (codedString.Contains(code.CodeK))
                    {
                        if (code.CodeK == "[[signup-premium-link]]")
                        {
                            codedString = codedString.Replace(code.CodeK, ComputePremiumLink(siteUrl, signupForm));
                        }
                        else if (string.IsNullOrWhiteSpace(code.PropertyName))
                        {
                            throw new InvalidSubstitutionCodeException($"ERROR. Please report the following tech info: SubstituteForVoter() codeK={code.CodeK}, name={code.PropertyName}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SimpleError(ex);
            }
        }

        return codedString;
    }

    /// <summary>
    /// The premium URL is siteUrl, a slash and the form's PremiumUrl joined as given; the link text
    /// is fixed.
    /// </summary>
    private static string ComputePremiumLink(string siteUrl, SignupFormModel signupForm)
    {
        var url = siteUrl + "/" + signupForm.PremiumUrl;
        var linkText = "Download My eBook";

        return CreateHtmlAnchor(url, linkText);
    }

    /// <summary>
    /// Global codes that need no model: the reset-link lifetime from the lookup singleton, the
    /// signed-in person HTML, the logo and the current year from DateTimeUtil.CTNow(). Any other
    /// code in this group throws, and with no catch that reaches the caller. The method completes
    /// synchronously; the await on Task.CompletedTask is its only await.
    /// </summary>
    public static async Task<string> SubstituteForNoDependency(string codedString, string persInfo = "", string sitePrefix = "")
    {
        foreach (var code in _lookupService.MatchingCodes(DbEnums.EmailSubsType.NoDependency))
        {
            if (codedString.Contains(code.CodeK))
            {
                switch (code.CodeK)
                {
                    case "[[password-email-good-for-hours]]":
                        codedString = codedString.Replace(code.CodeK, _lookupService.Singleton.PasswordResetGoodForHours.ToString());
                        break;

                    case "[[signed-in-person]]":
                        codedString = codedString.Replace(code.CodeK, persInfo);
                        break;

                    case "[[privemex-logo]]":
                        // sitePrefix defaults to empty, and the core call passes none, so the logo
                        // uses the host without a prefix.
                        codedString = codedString.Replace(code.CodeK, LogoHtml("priveMex", sitePrefix));
                        break;

                    case "[[year]]":
                        codedString = codedString.Replace(code.CodeK, DateTimeUtil.CTNow().Year.ToString());
                        break;

                    default:
                        throw new InvalidSubstitutionCodeException("ERROR. Please report the following tech info: SubsGlobal() Invalid CodeK " + code.CodeK);
                }
            }
        }

        await Task.CompletedTask;

        return codedString;
    }

    /// <summary>
    /// Unlike SubstitueForSender, this resolves every Sender code by property name only, with no
    /// special cases and no error handling.
    /// </summary>
    public static string SubstituteForSender(string codedString, PersonModel person)
    {
        return SubstituteForPerson(_lookupService.MatchingCodes(DbEnums.EmailSubsType.Sender), person, codedString);
    }

    /// <summary>
    /// For the four link codes it returns a styled button div around the code text itself, with no
    /// link, so a later substitution puts the anchor inside the div; other codes come back
    /// unchanged.
    /// </summary>
    public static string CodeAsButton(string codeK)
    {
        var result = codeK;

        if (codeK == "[[voterguide-link]]" || codeK == "[[voter-confirm-link]]" || codeK == "[[voter-confirm-update-link]]" || codeK == "[[signup-premium-link]]")
        {
            result = CreateHtmlButton("", codeK);
        }

        return result;
    }

    /// <summary>
    /// Wraps either an anchor or, when link is null or empty, the plain text in an inline-styled
    /// div; the colours default to the same pair as CreateHtmlAnchor.
    /// </summary>
    public static string CreateHtmlButton(string? link, string buttonText, string bgColor = "#fab54b", string txtColor = "#294e7b")
    {
        StringBuilder outerSb = new();

        outerSb.Append("<div style=\"");
        outerSb.Append("display:inline-block;");
        outerSb.Append($"color:{txtColor};");
        outerSb.Append("border:1px solid #FFF;");
        outerSb.Append($"background:{bgColor};");
        outerSb.Append("box-shadow: 0 0 5px -1px rgba(0,0,0,0.2);");
        outerSb.Append("cursor:pointer;");
        outerSb.Append("vertical-align:middle;");
        outerSb.Append("max-width: 500px;");
        outerSb.Append("padding: 15px;");
        outerSb.Append("font-family: Roboto, HelveticaNeue, Helvetica Neue, Helvetica, Arial, sans-serif;");
        outerSb.Append("font-size: 20px;");
        outerSb.Append("font-weight: bold;");
        outerSb.Append("line-height: 40px;");
        outerSb.Append("border-radius: 8px;");
        outerSb.Append("text-align: center;");

        outerSb.Append("\">");
        if (!link.IsNullOrEmpty())
        {
            outerSb.Append(CreateHtmlAnchor(link!, buttonText, bgColor, txtColor));
        }
        else
        {
            outerSb.Append($"{buttonText}");
        }

        outerSb.Append("</div>");

        return outerSb.ToString();
    }

    /// <summary>
    /// Builds an anchor that opens in a new window and uses a 10px border in the background colour
    /// to give it the look of a padded button; link and text are inserted as given, so callers pass
    /// a formed URL and final text.
    /// </summary>
    public static string CreateHtmlAnchor(string link, string buttonText, string bgColor = "#fab54b", string txtColor = "#294e7b")
    {
        StringBuilder innerSb = new();
        innerSb.Append("<a ");
        innerSb.Append($"href=\"{link}\" target=\"_blank\" ");
        innerSb.Append("style=\"");
        innerSb.Append("padding: 8px 12px; ");
        innerSb.Append($"color:{txtColor};");
        innerSb.Append($"border: 10px solid {bgColor}; ");
        innerSb.Append("font-family: Roboto, HelveticaNeue, Helvetica Neue, Helvetica, Arial, sans-serif; ");
        innerSb.Append("font-weight:bold; ");
        innerSb.Append("text-decoration: underline; ");
        innerSb.Append("\">");
        innerSb.Append($"{buttonText}");
        innerSb.Append("</a>");

        return innerSb.ToString();
    }

    // eg. Used for [firstname], [lastname], [email] but not for [voter-....]
    private static string SubstituteForPerson(EmailSubstitutionCodeModel[] list, PersonModel person, string codedString)
    {
        foreach (var code in list)
        {
            if (codedString.Contains(code.CodeK))
            {
                var result = Lib.GetPropertyValue<PersonModel>(person, code.PropertyName);
                if (result.StartsWith("do.not.reply", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = "";
                }

                codedString = codedString.Replace(code.CodeK, result);
            }
        }

        return codedString;
    }

    /// <summary>
    /// The image URL gets sitePrefix in front of the images host, and the image is drawn at a fixed
    /// 200 by 65 size inside a padded centred div.
    /// </summary>
    private static string LogoHtml(string partnerK, string sitePrefix)
    {
        var logo = "https://" + sitePrefix + "images.ballotinfo.example/Logos/Signature_Logo.png";
        var logoHtm = "<div style='margin:auto; padding:2em;'><img src='" + logo + "' alt='BallotInfo Logo' width=200px; height=65px; /></div>";

        return logoHtm;
    }
}
