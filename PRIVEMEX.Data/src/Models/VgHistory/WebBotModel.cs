/*
 * Stores one browser moniker of up to 100 characters in a non-Unicode column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class WebBotModel
    {
        [StringLength(100)]
        [Unicode(false)]
        public string BrowserMoniker { get; set; }
    }
}
