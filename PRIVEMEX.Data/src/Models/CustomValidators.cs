/*
 * Holds a validation attribute that fails when an email is already stored on a different person
 * record, querying the database during standard DataAnnotations validation.
 */
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace PRIVEMEX.Data.Models;

public class CustomValidators
{
    /// <summary>
    ///     Validator to check unique person by a dependent property value.
    ///     This is useful for checking unique Email values before saving.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class UniquePersonValidationAttribute : ValidationAttribute
    {
        public UniquePersonValidationAttribute(string dependentProperty)
        {
            DependentProperty = dependentProperty;
        }

        public string DependentProperty { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The property named by DependentProperty is read from the object being validated; if
            // it doesn't exist or the value is blank, validation passes with no database query.
            var propInfo = validationContext.ObjectInstance.GetType().GetProperty(DependentProperty);
            if (propInfo != null)
                if (!string.IsNullOrWhiteSpace(value?.ToString()))
                {
                    var dependentvalue = propInfo.GetValue(validationContext.ObjectInstance, null);

                    // A new context is created for each validation call and disposed once the
                    // lookup ends.
                    using (var context = DbContextFactory.NewContext<VGContext>(300))
                    {
                        var match = context.PersTs
                            .Where(p => p.Email.Trim().ToUpper().Equals(value.ToString().Trim().ToUpper()) &&
                                        p.PersK != (int) dependentvalue).FirstOrDefault();
                        // A set ErrorMessage takes priority; otherwise the message names the
                        // matching record, and the error is tied to the validated member.
                        if (match != null)
                            return new ValidationResult(
                                !string.IsNullOrWhiteSpace(ErrorMessage)
                                    ? ErrorMessage
                                    : $"Email address is already assigned to record: {match.FullName} ({match.PersK})",
                                new[] {validationContext.MemberName});
                    }
                }

            return ValidationResult.Success;
        }
    }
}
