/*
 * Decides which email-template actions a signed-in person may take, from the template's EmailCatK
 * and the person's authorizations. Categories "-" and "A" can never be created, copied or deleted
 * here and each has its own edit permission, while all other categories use the general add, edit,
 * copy and delete permissions.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Libs
{
    public static class EmailTemplateUtil
    {
        public static bool CanCreateTemplate(PersonModel signedInPerson, string emailCatK)
        {
            bool canCreate = false;
            // emailCatK is the category the new template would have; the two special categories
            // are refused before any permission is checked.
            switch (emailCatK)
            {
                case "-":
                    canCreate = false;
                    break;
                case "A":
                    canCreate = false;
                    break;
                default:
                    canCreate = signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates_Add);
                    break;
            }
            return canCreate;
        }
        public static bool CanViewTemplate(PersonModel signedInPerson, EmailTemplateModel emailTemplate)
        {
            return signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates);
        }
        public static bool CanEditTemplate(PersonModel signedInPerson, EmailTemplateModel emailTemplate)
        {
            bool canEdit = false;
            // Unlike create, copy and delete, the special categories can be edited, each behind
            // its own permission: "-" needs the password permission and "A" the automatic-edit
            // one.
            switch (emailTemplate.EmailCatK)
            {
                case "-":
                    canEdit = signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates_Password);
                    break;
                case "A":
                    canEdit = signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates_AutomaticEdit);
                    break;
                default:
                    canEdit = signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates_Edit);
                    break;

            }
            return canEdit;
        }
        public static bool CanDeleteTemplate(PersonModel signedInPerson, EmailTemplateModel emailTemplate)
        {
            bool canDelete = false;
            // The checks run in order with the permission read last: a template with EventK above
            // zero, or with IfPersIsK or SendToK set to a value other than "-", is refused first,
            // whatever the person's rights.
            if (emailTemplate.EventK > 0 || (!emailTemplate.IfPersIsK.IsNullOrEmpty() && emailTemplate.IfPersIsK != '-'.ToString())
              || (!emailTemplate.SendToK.IsNullOrEmpty() && emailTemplate.SendToK != '-'.ToString()))
            {
                return canDelete; // don't want to delete it if it is in use
            };
            if (emailTemplate.EmailCatK == 'A'.ToString()) // but you can delete any template not being used for anything
            {
                return canDelete; // can't delete admin email templates (which are used in other places in the code
            };
            if (emailTemplate.EmailCatK == '-'.ToString())
            {
                return canDelete; // can't delete Global email templates
            };
            canDelete = signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates_Delete);
            return canDelete;
        }
        public static bool CanCopyTemplate(PersonModel signedInPerson, EmailTemplateModel emailTemplate)
        {
            bool canCopy = false;
            // Same rule as CanCreateTemplate, with the copy permission.
            switch (emailTemplate.EmailCatK)
            {
                case "-":
                    canCopy = false;
                    break;
                case "A":
                    canCopy = false;
                    break;
                default:
                    canCopy = signedInPerson.IsAuthorized(AuthorizationItem.SETUP_EmailTemplates_Copy);
                    break;
            }
            return canCopy;
        }
    }
}
