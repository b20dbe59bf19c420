/*
 * Stores one label and value of a web-content entry for one culture, with creation and change
 * stamps.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoterWebContentKeyValuePairModel
    {
        [Key]
        public int VoterWebContentKeyValuePairK { get; set; }

        /// <summary>
        /// Matches the VoterWebContentK key of VoterWebContentModel, whose
        /// VoterWebContentKvpsToJson reads these pairs.
        /// </summary>
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string VoterWebContentK { get; set; }

        /// <summary>
        /// Nullable; the culture filter in VoterWebContentKvpsToJson skips a pair with a null
        /// culture.
        /// </summary>
        [StringLength(5)]
        [Unicode(false)]
        public string? CultureInfoK { get; set; }

        /// <summary>
        /// Label and Value are required but have no length limit.
        /// </summary>
        [Required]
        [Unicode(false)]
        public string Label { get; set; }
        
        [Required]
        [Unicode(false)]
        public string Value { get; set; }

        /// <summary>
        /// Both timestamps use the SQL datetime column type.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CreatedDateTime { get; set; }

        public int CreatedBy { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime ModifiedDateTime { get; set; }

        public int ModifiedBy { get; set; }
    }
}
