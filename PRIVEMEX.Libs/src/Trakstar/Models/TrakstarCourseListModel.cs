/*
 * Course list wrapper; Courses binds to a JSON key matched by name, case-insensitively.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarCourseListModel
    {
        public List<TrakstarCourseModel> Courses { get; set; }
    }
}
