/*
 * Lookup row for email bounce classifications, with Text and Enum capped at 50 characters.
 * EmailEventLogModel refers to it through an enum-typed key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VgLogs
{
    public class EmailBounceClassificationModel
    {
        public int EmailBounceClassificationK { get; set; }
        [StringLength(50)]
        public string Text { get; set; }
        [StringLength(50)]
        public string Enum { get; set; }
        public string Description { get; set; }
    }
}
