/*
 * Decides whether a signed-in person may create, edit, delete or copy a note, judged by the note's
 * QuesK. Values at or above QuesT.MinRealQuesK are questionnaire issues that share one rule, while
 * lower values pick a fixed category through a switch, and unnamed values are refused. Each
 * granting branch accepts the action's specific right, a broader right (AnyNote for research
 * categories, PEOPLE_Notes for people notes), or a pass: FreePass for research notes,
 * SiteWideFreePass for people notes. Edit and delete let a note's author through before rights are
 * checked.
 */
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Libs
{
    /// <summary>
    /// Stateless checks over the person's rights and the note's QuesK, AuthK and NoteK; nothing is
    /// cached between calls.
    /// </summary>
    public static class NotesUtil
    {
        /// <summary>
        /// Takes a QuesK rather than a note because the note does not exist yet, so authorship
        /// plays no part. For example, PanComments needs PanelComments_Create, AnyNote_Create or
        /// FreePass.
        /// </summary>
        public static bool CanCreateNote(PersonModel signedInPerson, int quesK)
        {
            // Every QuesK at or above MinRealQuesK is handled alike as a questionnaire issue.
            if (quesK >= (int)QuesT.MinRealQuesK)
            {
                // Issue is authorized.
                return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_Questionnaire_Annotate)
                    || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Create)
                    || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
            }

            else switch ((QuesT)quesK)
                {
                    case QuesT.PanComments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_PanelComments_Create)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Create)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    // Panel archive notes cannot be created by anyone, not even with FreePass.
                    case QuesT.PanArchives:
                        return false;
                    case QuesT.FromOtherSources:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_InfoFromOtherSources_Create)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Create)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.FinancialSourceDocuments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_FinancialSourceDocuments_Create)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Create)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    // The two people-note categories use PEOPLE rights, with the general Notes_Add
                    // right as the catch-all and SiteWideFreePass in place of FreePass.
                    case QuesT.PrivemexContactLog:
                        return signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_ContactLog_Add)
                            || signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_Add)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    case QuesT.PrivemexPermanentNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_PermanentNote_Add)
                            || signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_Add)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    // Values below MinRealQuesK that the switch does not name are refused.
                    default:
                        return false;
                }
        }

        /// <summary>
        /// A null note is refused. Otherwise the author may always edit, whatever the category,
        /// panel archives included.
        /// </summary>
        public static bool CanEditNote(PersonModel signedInPerson, NoteModel note)
        {
            if (note == null) return false;

            // Authorship compares AuthK with the person's PersK, so it covers every category below
            // and stands in for any missing right.
            if (note.AuthK == signedInPerson.PersK)
            {
                return true;
            }

            // Non-authors editing questionnaire notes need Questionnaire_Edit, AnyNote_Edit or
            // FreePass.
            if (note.QuesK >= (int)QuesT.MinRealQuesK)
            {
                // Issue note.
                return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_Questionnaire_Edit)
                    || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Edit)
                    || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
            }

            else switch ((QuesT)note.QuesK)
                {
                    case QuesT.PanComments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_PanelComments_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    // Unlike creation and deletion, archived panel notes can be edited with the
                    // PanelArchives_Edit right.
                    case QuesT.PanArchives:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_PanelArchives_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.FromOtherSources:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_InfoFromOtherSources_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.FinancialSourceDocuments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_FinancialSourceDocuments_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    // Contact log edits accept ContactLog_Edit, the broader Notes_Edit or
                    // SiteWideFreePass.
                    case QuesT.PrivemexContactLog:
                        return signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_ContactLog_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    case QuesT.PrivemexPermanentNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_PermanentNote_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_Edit)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    default:
                        return false;
                }
        }

        /// <summary>
        /// Refuses a null note or one with NoteK 0, then refuses panel archives for everyone before
        /// the author check.
        /// </summary>
        public static bool CanDeleteNote(PersonModel signedInPerson, NoteModel note)
        {
            if (note == null || note.NoteK == 0) return false;

            // Because this test comes before the author test, even the author of an archive note
            // cannot delete it, and the PanArchives case in the switch is never reached.
            if (note.QuesK == (int)QuesT.PanArchives) return false;
            // The thread notes note must always remain present, since they are a join between threads and rebuttals.
            // The rebuttals collection is populated from the TopNotes collection, so deleting the thread notes will destroy the collection of rebuttals.
            // Allowing a person to delete their own note is included in the issue note, because there used to be another layer of permission and it's just messy to test for both.

            if (note.AuthK == signedInPerson.PersK)
            {
                // Any other note can be deleted by its author.
                return true;
            }

            // Non-authors deleting questionnaire notes need Questionnaire_Delete, AnyNote_Delete
            // or FreePass.
            if (note.QuesK >= (int)QuesT.MinRealQuesK)
            {
                // Issue note.
                return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_Questionnaire_Delete)
                    || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Delete)
                    || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
            }

            else switch ((QuesT)note.QuesK)
                {
                    case QuesT.PanComments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_PanelComments_Delete)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Delete)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
                    case QuesT.PanArchives:
                        return false;
                    case QuesT.FromOtherSources:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_InfoFromOtherSources_Delete)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Delete)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
                    case QuesT.FinancialSourceDocuments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_FinancialSourceDocuments_Delete)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Delete)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
                    // Deleting people notes needs the specific right, PEOPLE_Notes_Delete or
                    // SiteWideFreePass.
                    case QuesT.PrivemexContactLog:
                        return signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_ContactLog_Delete)
                            || signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_Delete)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.SiteWideFreePass);
                    case QuesT.PrivemexPermanentNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_PermanentNote_Delete)
                            || signedInPerson.IsAuthorized(AuthorizationItem.PEOPLE_Notes_Delete)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.SiteWideFreePass);
                    default:
                        return false;
                }

        }

        /// <summary>
        /// Copying has no author shortcut and always depends on rights, and the two people-note
        /// categories are refused before anything else.
        /// </summary>
        public static bool CanCopyNote(PersonModel signedInPerson, NoteModel note)
        {
            // Anyone can copy a key note since its their source towards creating a note type that they can edit.
            // No one can copy a rule note, since these are not part of the common key questionaire but are unique to that specific rule.

            if (note.QuesK == (int)QuesT.PrivemexContactLog
                || note.QuesK == (int)QuesT.PrivemexPermanentNotes)
                return false;

            // A note whose QuesK is MinRealQuesK or any higher value takes this questionnaire
            // branch and needs Questionnaire_Copy, AnyNote_Copy or FreePass.
            if (note.QuesK >= (int)QuesT.MinRealQuesK)
            {
                // Issue note.
                return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_Questionnaire_Copy)
                    || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Copy)
                    || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
            }

            else switch ((QuesT)note.QuesK)
                {
                    case QuesT.PanComments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_PanelComments_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    // Archived panel notes, which cannot be created or deleted, can be copied with
                    // PanelArchives_Copy.
                    case QuesT.PanArchives:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_PanelArchives_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.FromOtherSources:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_InfoFromOtherSources_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.FinancialSourceDocuments:
                        return signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_FinancialSourceDocuments_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_CandidateScoring_AnyNote_Copy)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    // Contact log and permanent notes never reach this switch, so only unnamed
                    // categories land here.
                    default:
                        return false;
                }
        }
    }
}
