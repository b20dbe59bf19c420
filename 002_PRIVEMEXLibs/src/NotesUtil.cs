using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Libs
{
    /// <summary>
    /// Decides whether a signed-in person may create, edit, delete or copy each kind of note. A
    /// QuesK of 10000 or more is an issue note. Smaller values map to QuesT, and any value not
    /// listed is denied.
    /// </summary>
    public static class NotesUtil
    {
        /// <summary>
        /// Thread kinds accept their specific right, the thread-wide right, or FreePass. Rule kinds
        /// accept the site-wide equivalents. Thread notes can never be created here.
        /// </summary>
        public static bool CanCreateNote(PersonModel signedInPerson, int quesK)
        {
            if (quesK >= 10000)
            {
                // Issue is authorized.
                return signedInPerson.IsAuthorized(AuthorizationItem.CreateIssueNote)
                    || signedInPerson.IsAuthorized(AuthorizationItem.CreateThreadNotes)
                    || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
            }

            else switch ((QuesT)quesK)
                {
                    case QuesT.ThreadShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CreateMetaNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CreateThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadNotes:
                        return false;
                    case QuesT.ThreadShortWhyIsDebatable:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CreateWhyIsDebatableNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CreateThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadShortBib:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CreateBibNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CreateThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.RuleShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CreateSiteWideMetaNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CreateSiteWideNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    case QuesT.RuleNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CreateSiteWideNotesNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CreateSiteWideNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    default:
                        return false;
                }
        }

        public static bool CanEditNote(PersonModel signedInPerson, NoteModel note)
        {
            if (note == null) return false;

            // Authors may always edit their own notes, whatever the note kind and even when the
            // kind would fall to the default deny.
            if (note.AuthK == signedInPerson.PersK)
            {
                return true;
            }

            if (note.QuesK >= 10000)
            {
                // Issue note.
                return signedInPerson.IsAuthorized(AuthorizationItem.EditAnyIssueNote)
                    || signedInPerson.IsAuthorized(AuthorizationItem.EditAnyThreadNotes)
                    || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
            }

            else switch ((QuesT)note.QuesK)
                {
                    case QuesT.ThreadShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.EditAnyMetaNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.EditAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.EditAnyNotesNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.EditAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadShortWhyIsDebatable:
                        return signedInPerson.IsAuthorized(AuthorizationItem.EditAnyWhyIsDebatableNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.EditAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadShortBib:
                        return signedInPerson.IsAuthorized(AuthorizationItem.EditAnyBibNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.EditAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.RuleShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.EditSiteWideMetaNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.EditSiteWideNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    case QuesT.RuleNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.EditSiteWideNotesNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.EditSiteWideNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.SiteWideFreePass);
                    default:
                        return false;
                }
        }

        public static bool CanDeleteNote(PersonModel signedInPerson, NoteModel note)
        {
            // An unsaved note (NoteK 0) cannot be deleted.
            if (note == null || note.NoteK == 0) return false;

            // This check comes before the author check, so even the author cannot delete a thread
            // notes note.
            if (note.QuesK == (int)QuesT.ThreadNotes) return false;
            // The thread notes note must always remain present, since they are a join between threads and rebuttals.
            // The rebuttals collection is populated from the TopNotes collection, so deleting the thread notes will destroy the collection of rebuttals.
            // Allowing a person to delete their own note is included in the issue note, because there used to be another layer of permission and it's just messy to test for both.

            if (note.AuthK == signedInPerson.PersK)
            {
                return true;
            }

            if (note.QuesK >= 10000)
            {
                // Issue note.
                return signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyIssueNote)
                    || signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyThreadNotes)
                    || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
            }

            else switch ((QuesT)note.QuesK)
                {
                    case QuesT.ThreadShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyMetaNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyThreadNotes)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
                    case QuesT.ThreadNotes:
                        return false;
                    case QuesT.ThreadShortWhyIsDebatable:
                        return signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyWhyIsDebatableNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyThreadNotes)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
                    case QuesT.ThreadShortBib:
                        return signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyBibNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.DeleteAnyThreadNotes)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.FreePass);
                    case QuesT.RuleShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.DeleteSiteWideMetaNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.DeleteSiteWideNotes)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.SiteWideFreePass);
                    case QuesT.RuleNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.DeleteSiteWideNotesNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.DeleteSiteWideNotes)
                            || signedInPerson.IsAuthorized(Data.Libs.DbEnums.AuthorizationItem.SiteWideFreePass);
                    default:
                        return false;
                }

        }

        /// <summary>
        /// Unlike edit and delete, there is no author exception. Copying always needs a right. A
        /// null note throws.
        /// </summary>
        public static bool CanCopyNote(PersonModel signedInPerson, NoteModel note)
        {
            // Anyone can copy a key note since its their source towards creating a note type that they can edit.
            // No one can copy a rule note, since these are not part of the common key questionaire but are unique to that specific rule.

            if (note.QuesK == (int)QuesT.RuleShortMeta
                || note.QuesK == (int)QuesT.RuleNotes)
                return false;

            if (note.QuesK >= 10000)
            {
                // Issue note.
                return signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyIssueNote)
                    || signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyThreadNotes)
                    || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
            }

            else switch ((QuesT)note.QuesK)
                {
                    case QuesT.ThreadShortMeta:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyMetaNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadNotes:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyNotesNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadShortWhyIsDebatable:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyWhyIsDebatableNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    case QuesT.ThreadShortBib:
                        return signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyBibNote)
                            || signedInPerson.IsAuthorized(AuthorizationItem.CopyAnyThreadNotes)
                            || signedInPerson.IsAuthorized(AuthorizationItem.FreePass);
                    default:
                        return false;
                }
        }
    }
}
