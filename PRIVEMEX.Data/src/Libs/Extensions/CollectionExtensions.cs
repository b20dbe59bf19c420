using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Data.Libs.Extensions;

public static class CollectionExtensions
{
    /// <summary>
    /// A copy of the list and of every item in it, so that changes to the copy leave the source
    /// alone. Null stays null.
    /// </summary>
    public static List<T> DeepClone<T>(this List<T> list) =>
        list is null ? null : JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(list,
            new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));

    public static bool IsNullOrZero(this int? value) => value is null or 0;
}
