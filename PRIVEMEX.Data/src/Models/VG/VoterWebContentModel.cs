/*
 * Stores a web-content entry with its key-value pairs and renders the pairs for one culture as a
 * flat JSON object. VoterWebContentKvpsToJson filters the pairs by culture and writes each one as
 * a quoted label and value, in list order, separated by commas.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoterWebContentModel
    {
        [Key]
        [StringLength(50)]
        [Unicode(false)]
        public string VoterWebContentK { get; set; }

        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }

        [Unicode(false)]
        public string? Description { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreatedDateTime { get; set; }

        public int CreatedBy { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime ModifiedDateTime { get; set; }

        public int ModifiedBy { get; set; }

        public List<VoterWebContentKeyValuePairModel>? VoterWebContentKeyValuePairs { get; set; }

        public string? VoterWebContentKvpsToJson(string cultureInfoK)
        {
            // An absent or empty list gives an empty string. A list whose pairs match no culture
            // gives "{}", so callers can receive two different empty results.
            if (VoterWebContentKeyValuePairs == null || VoterWebContentKeyValuePairs.Count == 0)
                return string.Empty;

            StringBuilder jsonOut = new StringBuilder();
            jsonOut.Append("{");
            int counter = 0;
            // Culture match ignores case; a null cultureInfoK throws, and a pair with a null
            // CultureInfoK is skipped.
            foreach (VoterWebContentKeyValuePairModel pair in VoterWebContentKeyValuePairs.Where(x => x.CultureInfoK?.ToLower() == cultureInfoK.ToLower()))
            {
                // The counter puts a comma before every pair but the first. A label shared by two
                // pairs is written twice, giving a duplicate JSON key. For example, pairs Title=Hi
                // and Body=Yo for "en" give {"Title":"Hi","Body":"Yo"}.
                if (counter!= 0)
                    jsonOut.Append(",");

                // Labels and values are escaped as JSON strings before quoting.
                jsonOut.Append($"\"{JsonEncodedText.Encode(pair.Label ?? string.Empty)}\"");
                jsonOut.Append(":");
                jsonOut.Append($"\"{JsonEncodedText.Encode(pair.Value ?? string.Empty)}\"");
                counter++;
            }
            jsonOut.Append("}");

            return jsonOut.ToString();
        }
    }
}
