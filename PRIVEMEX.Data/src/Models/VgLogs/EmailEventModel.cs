/*
 * Lookup row for email event types, with Text and Enum capped at 100 characters.
 * EmailEventLogModel refers to it through an enum-typed key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VgLogs
{
    public class EmailEventModel
    {
        public int EmailEventK { get; set; }
        [StringLength(100)]
        public string Text { get; set; }
        [StringLength(100)]
        public string Enum { get; set; }
        public string Description { get; set; }
    }
}
