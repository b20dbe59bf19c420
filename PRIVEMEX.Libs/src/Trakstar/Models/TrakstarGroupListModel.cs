/*
 * Group list wrapper; Groups binds to a JSON key matched by name, case-insensitively.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarGroupListModel
    {
        public List<TrakstarGroupModel> Groups { get; set; }
    }
}
