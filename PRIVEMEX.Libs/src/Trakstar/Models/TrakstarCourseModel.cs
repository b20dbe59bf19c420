/*
 * Receives a course from GetAllCourses, one per array element, and from GetCourseInfo, with its
 * module list when the reply carries one. Each property maps from the camelCase key in its
 * JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarCourseModel
    {
        [JsonProperty("id")]
        public long ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("thumbUrl")]
        public string ThumbUrl { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("trainerName")]
        public string TrainerName { get; set; }

        [JsonProperty("trainerEmail")]
        public string TrainerEmail { get; set; }

        /// <summary>
        /// Nullable flags: null means the reply omitted them, not that they are false.
        /// </summary>
        [JsonProperty("moduleOrderEnforced")]
        public bool? ModuleOrderEnforced { get; set; }

        [JsonProperty("moduleFailureEnforced")]
        public bool? ModuleFailureEnforced { get; set; }

        /// <summary>
        /// Null, not empty, when the reply has no modules key.
        /// </summary>
        [JsonProperty("modules")]
        public List<TrakstarCourseModuleModel>? Modules { get; set; }
    }
}
