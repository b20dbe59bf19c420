// Part of the stand-in server: the API services the library calls, which these machines can't reach.
// - deepl/: the DeepL API under the DeepL.net client (v2/usage, v2/translate); a translation is the
//   text marked with its target language, e.g. "[ES] Hello", and usage counts the characters sent.
// - trakstar/: the Trakstar (Mindflash) training API v3: users, groups, courses and enrolments.
// - virtuous/: the Virtuous CRM API: contacts, individuals, addresses, custom collections, email lists.
// - api/ and functions/: the service's own API and its cloud functions, both called at paths the
//   caller gives: a store that keeps what is posted to a path and answers a GET of that path from it.
// - / (the root): the caller-IP service, answering with the caller's own address.
// Everything is kept in memory and answered from what was posted; an input that can't be used gets
// the error status the calling class checks for (400, 401/403, 404, 409, 456).
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace PRIVEMEX.Stubs;

public static class ApiServices
{
    private static readonly object gate = new();

    public static void MapApiServices(this IEndpointRouteBuilder app)
    {
        MapDeepL(app.MapGroup("/deepl"));
        MapTrakstar(app.MapGroup("/trakstar"));
        MapVirtuous(app.MapGroup("/virtuous"));
        MapStore(app.MapGroup("/api"), withDelete: true);
        MapStore(app.MapGroup("/functions"), withDelete: false);
        app.MapGet("/", (HttpContext context) =>
        {
            var address = context.Connection.RemoteIpAddress;
            if (address is { IsIPv4MappedToIPv6: true }) address = address.MapToIPv4();
            return Results.Json(new JsonObject { ["ip"] = address?.ToString() });
        });
    }

    // ---------------------------------------------------------------- common

    private static async Task<JsonNode?> ReadJson(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        if (string.IsNullOrWhiteSpace(text)) return null;
        try { return JsonNode.Parse(text); }
        catch (JsonException) { return null; }
    }

    private static IResult Error(int status, string message) => Results.Json(new JsonObject { ["message"] = message }, statusCode: status);

    /// <summary>A member as text: a string as it is, a number or boolean as written, else null.</summary>
    private static string? Str(JsonNode? node, string name) =>
        node is JsonObject o && o[name] is JsonValue v
            ? v.GetValueKind() switch
            {
                JsonValueKind.String => v.GetValue<string>(),
                JsonValueKind.Number or JsonValueKind.True or JsonValueKind.False => v.ToJsonString(),
                _ => null,
            }
            : null;

    private static bool? Bool(JsonNode? node, string name) =>
        node is JsonObject o && o[name] is JsonValue v && v.GetValueKind() is JsonValueKind.True or JsonValueKind.False
            ? v.GetValueKind() == JsonValueKind.True : null;

    private static long? Long(JsonNode? node, string name) => long.TryParse(Str(node, name), out var l) ? l : null;

    private static IEnumerable<JsonNode> Items(JsonNode? node, string name) =>
        node is JsonObject o && o[name] is JsonArray a ? a.Where(x => x is not null).Select(x => x!) : [];

    private static JsonArray Array(IEnumerable<JsonNode?> items) => new(items.ToArray());

    // ---------------------------------------------------------------- DeepL

    private const long DeepLCharacterLimit = 500_000;
    private static long deepLCharacterCount;

    private static void MapDeepL(RouteGroupBuilder deepl)
    {
        // DeepL answers 403 without a "DeepL-Auth-Key" authorization.
        static bool Authorized(HttpRequest r) =>
            r.Headers.Authorization.ToString() is var auth && auth.StartsWith("DeepL-Auth-Key ", StringComparison.Ordinal) && auth.Length > 15;

        deepl.MapGet("v2/usage", (HttpRequest request) =>
        {
            if (!Authorized(request)) return Error(403, "Authorization failure");
            lock (gate)
                return Results.Json(new JsonObject { ["character_count"] = deepLCharacterCount, ["character_limit"] = DeepLCharacterLimit });
        });

        deepl.MapPost("v2/translate", async (HttpRequest request) =>
        {
            if (!Authorized(request)) return Error(403, "Authorization failure");
            List<string> texts;
            string? target, source;
            if (request.HasFormContentType)
            {
                var form = await request.ReadFormAsync();
                texts = form["text"].Select(t => t ?? "").ToList();
                target = form["target_lang"].FirstOrDefault();
                source = form["source_lang"].FirstOrDefault();
            }
            else
            {
                var body = await ReadJson(request);
                texts = Items(body, "text").Select(t => t.GetValue<string>()).ToList();
                target = Str(body, "target_lang");
                source = Str(body, "source_lang");
            }
            if (texts.Count == 0) return Error(400, "Parameter 'text' not specified.");
            if (string.IsNullOrWhiteSpace(target)) return Error(400, "Parameter 'target_lang' not specified.");
            var characters = texts.Sum(t => (long)t.Length);
            lock (gate)
            {
                if (deepLCharacterCount + characters > DeepLCharacterLimit) return Error(456, "Quota exceeded");
                deepLCharacterCount += characters;
            }
            var detected = string.IsNullOrWhiteSpace(source) ? "EN" : source.ToUpperInvariant();
            return Results.Json(new JsonObject
            {
                ["translations"] = Array(texts.Select(t => (JsonNode)new JsonObject
                {
                    ["detected_source_language"] = detected,
                    ["text"] = $"[{target.ToUpperInvariant()}] {t}",
                    ["billed_characters"] = t.Length,
                })),
            });
        });
    }

    // ---------------------------------------------------------------- Trakstar

    private sealed class TsUser
    {
        public long Id;
        public string FirstName = "", LastName = "", Email = "";
        public string Status = "Active", Type = "Trainee";
        public DateTime Created, Modified;
    }

    private sealed class TsEnrolment
    {
        public long CourseId, UserId;
        public bool Required;
        public DateTime Invited;
        public string Status = "Invited";
    }

    private static readonly Dictionary<long, TsUser> tsUsers = [];
    private static readonly Dictionary<long, string> tsGroups = [];
    private static readonly HashSet<(long Group, long User)> tsMembers = [];
    private static readonly Dictionary<long, string> tsCourses = [];
    private static readonly List<TsEnrolment> tsEnrolments = [];
    private static long tsNextUserId = 5000, tsNextBatchId = 1;

    private static void MapTrakstar(RouteGroupBuilder ts)
    {
        // Every call carries the API key header; without it the API answers 401.
        ts.AddEndpointFilter(async (context, next) =>
            string.IsNullOrEmpty(context.HttpContext.Request.Headers["x-mindflash-apikey"].ToString())
                ? Error(401, "Missing x-mindflash-apikey header.")
                : await next(context));

        ts.MapGet("auth", (string? email) =>
        {
            lock (gate)
            {
                var user = tsUsers.Values.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
                if (user is null) return Error(404, $"No user with email {email}.");
                return Results.Json(new JsonObject
                {
                    ["userId"] = user.Id,
                    ["userFirstName"] = user.FirstName,
                    ["userLastName"] = user.LastName,
                    ["userEmail"] = user.Email,
                    ["userDisplayName"] = $"{user.FirstName} {user.LastName}",
                    ["dashboardUrl"] = $"/dashboard/{user.Id}",
                });
            }
        });

        ts.MapGet("user", (HttpRequest request) =>
        {
            var q = request.Query;
            DateTime? createdAfter = null, modifiedAfter = null;
            if (q.ContainsKey("_createdAfter"))
            {
                if (!DateTime.TryParseExact(q["_createdAfter"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var d))
                    return Error(400, "_createdAfter must be yyyy-MM-dd.");
                createdAfter = d;
            }
            if (q.ContainsKey("_modifiedAfter"))
            {
                if (!DateTime.TryParseExact(q["_modifiedAfter"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var d))
                    return Error(400, "_modifiedAfter must be yyyy-MM-dd.");
                modifiedAfter = d;
            }
            string status = q["_status"].ToString(), type = q["_type"].ToString();
            lock (gate)
            {
                var users = tsUsers.Values
                    .Where(u => status is "" or "All" || u.Status.Equals(status, StringComparison.OrdinalIgnoreCase))
                    .Where(u => type is "" or "All" || u.Type.Equals(type, StringComparison.OrdinalIgnoreCase))
                    .Where(u => createdAfter is null || u.Created >= createdAfter)
                    .Where(u => modifiedAfter is null || u.Modified >= modifiedAfter);
                return Results.Json(Array(users.Select(TsUserJson)));
            }
        });

        ts.MapGet("user/{id}", (string id) =>
        {
            lock (gate)
                return TsFindUser(id) is { } user ? Results.Json(TsUserJson(user)) : Error(404, $"No user {id}.");
        });

        ts.MapPost("user", async (HttpRequest request) =>
        {
            var body = await ReadJson(request);
            var people = Items(body, "users").ToList();
            if (people.Count == 0 || people.Any(p => string.IsNullOrWhiteSpace(Str(p, "email"))))
                return Error(400, "Every user needs an email.");
            var groupIds = Items(body, "groupIds").Select(g => long.Parse(g.ToJsonString())).ToList();
            var required = Items(body, "requiredCourseIds").Select(c => long.Parse(c.ToJsonString())).ToList();
            var optional = Items(body, "courseIds").Select(c => long.Parse(c.ToJsonString())).ToList();
            lock (gate)
            {
                var emails = people.Select(p => Str(p, "email")!).ToList();
                if (emails.Distinct(StringComparer.OrdinalIgnoreCase).Count() != emails.Count
                    || tsUsers.Values.Any(u => emails.Contains(u.Email, StringComparer.OrdinalIgnoreCase)))
                    return Error(409, "A user with this email already exists.");
                var now = DateTime.UtcNow;
                foreach (var person in people)
                {
                    var user = new TsUser
                    {
                        Id = tsNextUserId++,
                        FirstName = Str(person, "firstName") ?? "",
                        LastName = Str(person, "lastName") ?? "",
                        Email = Str(person, "email")!,
                        Created = now,
                        Modified = now,
                    };
                    tsUsers[user.Id] = user;
                    foreach (var g in groupIds) TsAddToGroup(g, user);
                    foreach (var c in required) TsInvite(c, user, true, now);
                    foreach (var c in optional.Except(required)) TsInvite(c, user, false, now);
                }
                var batch = Long(body, "batchId") is long given && given > 0 ? given : tsNextBatchId++;
                return Results.Json(new JsonObject { ["batchId"] = batch });
            }
        });

        ts.MapPost("user/{id}/archive", (string id) =>
        {
            lock (gate)
            {
                if (TsFindUser(id) is not { } user) return Error(404, $"No user {id}.");
                user.Status = "Archived";
                user.Modified = DateTime.UtcNow;
                return Results.Json(TsUserJson(user));
            }
        });

        ts.MapPost("user/archive", async (HttpRequest request) =>
        {
            var ids = Items(await ReadJson(request), "userIds").Select(x => x.ToString()).ToList();
            lock (gate)
            {
                var users = ids.Select(TsFindUser).ToList();
                if (ids.Count == 0 || users.Any(u => u is null)) return Error(404, "Unknown or missing user ids.");
                foreach (var user in users) { user!.Status = "Archived"; user.Modified = DateTime.UtcNow; }
                return Results.Json(new JsonObject { ["userIds"] = Array(users.Select(u => (JsonNode)u!.Id.ToString())) });
            }
        });

        ts.MapGet("group", () =>
        {
            lock (gate)
                return Results.Json(Array(tsGroups.Select(g => (JsonNode)new JsonObject
                {
                    ["id"] = g.Key,
                    ["name"] = g.Value,
                    ["userCount"] = tsMembers.Count(m => m.Group == g.Key),
                })));
        });

        ts.MapGet("group/{id}", (string id) =>
        {
            lock (gate)
            {
                if (!long.TryParse(id, out var gid) || !tsGroups.ContainsKey(gid)) return Error(404, $"No group {id}.");
                return Results.Json(Array(tsMembers.Where(m => m.Group == gid).Select(m => TsUserJson(tsUsers[m.User]))));
            }
        });

        ts.MapPost("group/{gid}/user/{uid}", (string gid, string uid) =>
        {
            lock (gate)
            {
                if (!long.TryParse(gid, out var group) || TsFindUser(uid) is not { } user) return Error(404, "Unknown group or user.");
                TsAddToGroup(group, user);
                return Results.Json($"User {user.Id} added to group {group}.");
            }
        });

        ts.MapDelete("group/{gid}/user/{uid}", (string gid, string uid) =>
        {
            lock (gate)
            {
                if (!long.TryParse(gid, out var group) || !long.TryParse(uid, out var user) || !tsMembers.Remove((group, user)))
                    return Error(404, $"User {uid} is not in group {gid}.");
                tsUsers[user].Modified = DateTime.UtcNow;
                return Results.Json($"User {user} removed from group {group}.");
            }
        });

        ts.MapGet("course", () =>
        {
            lock (gate)
                return Results.Json(Array(tsCourses.Keys.Select(TsCourseJson)));
        });

        ts.MapGet("course/users", (HttpRequest request) =>
        {
            var q = request.Query;
            if (!long.TryParse(q["start"], out var start)) return Error(400, "start (unix seconds) is required.");
            var end = long.TryParse(q["end"], out var e) ? e : DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var status = q["status"].ToString();
            lock (gate)
            {
                var userIds = tsEnrolments
                    .Where(x => new DateTimeOffset(x.Invited).ToUnixTimeSeconds() is var t && t >= start && t <= end)
                    .Where(x => status == "" || x.Status.Equals(status, StringComparison.OrdinalIgnoreCase))
                    .Select(x => x.UserId).Distinct();
                return Results.Json(Array(userIds.Select(id => TsUserJson(tsUsers[id]))));
            }
        });

        ts.MapGet("course/{id}", (string id) =>
        {
            lock (gate)
                return long.TryParse(id, out var cid) && tsCourses.ContainsKey(cid) ? Results.Json(TsCourseJson(cid)) : Error(404, $"No course {id}.");
        });

        ts.MapGet("course/{id}/user", (string id, string? status) =>
        {
            lock (gate)
            {
                if (!long.TryParse(id, out var cid) || !tsCourses.ContainsKey(cid)) return Error(404, $"No course {id}.");
                var enrolled = tsEnrolments.Where(x => x.CourseId == cid)
                    .Where(x => string.IsNullOrEmpty(status) || x.Status.Equals(status, StringComparison.OrdinalIgnoreCase));
                return Results.Json(Array(enrolled.Select(x => TsUserJson(tsUsers[x.UserId]))));
            }
        });

        ts.MapGet("course/{id}/user/{uid}", (string id, string uid) =>
        {
            lock (gate)
            {
                var enrolment = tsEnrolments.FirstOrDefault(x => x.CourseId.ToString() == id && x.UserId.ToString() == uid);
                if (enrolment is null) return Error(404, $"User {uid} is not enrolled in course {id}.");
                return Results.Json(new JsonObject
                {
                    ["courseStatus"] = enrolment.Status,
                    ["required"] = enrolment.Required,
                    ["lastActivity"] = null,
                    ["invited"] = enrolment.Invited,
                    ["invitationEmailSent"] = enrolment.Invited,
                    ["progress"] = 0,
                    ["modules"] = new JsonArray(),
                });
            }
        });

        ts.MapPost("course/{cid}/user/{uid}/invite", async (string cid, string uid, HttpRequest request) =>
        {
            var body = await ReadJson(request);
            lock (gate)
            {
                if (!long.TryParse(cid, out var course) || TsFindUser(uid) is not { } user) return Error(404, "Unknown course or user.");
                var when = body?["clientDatestamp"] is JsonValue v && v.TryGetValue<DateTime>(out var d) ? d.ToUniversalTime() : DateTime.UtcNow;
                TsInvite(course, user, Bool(body, "required") ?? false, when);
                return Results.Json(TsUserJson(user));
            }
        });
    }

    private static TsUser? TsFindUser(string id) => long.TryParse(id, out var uid) && tsUsers.TryGetValue(uid, out var user) ? user : null;

    private static void TsAddToGroup(long group, TsUser user)
    {
        tsGroups.TryAdd(group, $"Group {group}");
        tsMembers.Add((group, user.Id));
        user.Modified = DateTime.UtcNow;
    }

    private static void TsInvite(long course, TsUser user, bool required, DateTime when)
    {
        tsCourses.TryAdd(course, $"Course {course}");
        var enrolment = tsEnrolments.FirstOrDefault(x => x.CourseId == course && x.UserId == user.Id);
        if (enrolment is null) tsEnrolments.Add(enrolment = new TsEnrolment { CourseId = course, UserId = user.Id });
        enrolment.Required = required;
        enrolment.Invited = when;
        user.Modified = DateTime.UtcNow;
    }

    private static JsonNode TsUserJson(TsUser user) => new JsonObject
    {
        ["id"] = user.Id,
        ["firstName"] = user.FirstName,
        ["lastName"] = user.LastName,
        ["email"] = user.Email,
        ["userName"] = user.Email,
        ["status"] = user.Status,
        ["type"] = user.Type,
        ["isOwner"] = false,
        ["groups"] = Array(tsMembers.Where(m => m.User == user.Id).Select(m => (JsonNode)tsGroups[m.Group])),
        ["courses"] = Array(tsEnrolments.Where(x => x.UserId == user.Id).Select(x => (JsonNode)new JsonObject
        {
            ["id"] = x.CourseId,
            ["name"] = tsCourses[x.CourseId],
            ["type"] = "Course",
            ["status"] = x.Status,
            ["required"] = x.Required ? 1 : 0,
            ["invited"] = x.Invited,
            ["progress"] = 0,
        })),
        ["modules"] = new JsonArray(),
    };

    private static JsonNode TsCourseJson(long id) => new JsonObject
    {
        ["id"] = id,
        ["name"] = tsCourses[id],
        ["type"] = "Course",
        ["status"] = "Active",
        ["moduleOrderEnforced"] = false,
        ["moduleFailureEnforced"] = false,
        ["modules"] = new JsonArray(),
    };

    // ---------------------------------------------------------------- Virtuous

    private const int VirtuousRateLimit = 5000;
    private static readonly Dictionary<int, JsonObject> vContacts = [];
    private static readonly Dictionary<int, JsonObject> vIndividuals = [];
    private static readonly Dictionary<int, JsonObject> vAddresses = [];
    private static readonly Dictionary<int, string> vCollections = [];
    private static readonly Dictionary<string, (int Id, HashSet<int> Contacts)> vEmailLists = new(StringComparer.OrdinalIgnoreCase);
    private static readonly List<DateTime> vRequests = [];
    private static int vNextId = 3000;

    private static readonly string[] vOperators = ["Is", "IsNot", "Contains", "StartsWith", "In", "IsKnown", "IsNotKnown"];

    // The query parameters the stand-in answers, and how each reads an individual or a contact.
    private static readonly Dictionary<string, Func<JsonObject, IEnumerable<string?>>> vIndividualParameters = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Individual Id"] = i => [Str(i, "id")],
        ["Contact Id"] = i => [Str(i, "contactId")],
        ["First Name"] = i => [Str(i, "firstName")],
        ["Last Name"] = i => [Str(i, "lastName")],
        ["Gender"] = i => [Str(i, "gender")],
        ["Email Address"] = i => Items(i, "contactMethods").Where(m => Str(m, "type")?.Contains("Email", StringComparison.OrdinalIgnoreCase) == true).Select(m => Str(m, "value")),
    };

    private static readonly Dictionary<string, Func<JsonObject, IEnumerable<string?>>> vContactParameters = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Contact Id"] = c => [Str(c, "id")],
        ["Contact Name"] = c => [Str(c, "name")],
        ["Contact Type"] = c => [Str(c, "contactType")],
        ["Tag"] = c => Items(c, "tags").Select(t => t.ToString()),
        ["City"] = c => VContactAddresses(c).Select(a => Str(a, "city")),
        ["State"] = c => VContactAddresses(c).Select(a => Str(a, "state")),
        ["Postal"] = c => VContactAddresses(c).Select(a => Str(a, "postal")),
        ["Email Address"] = c => VContactIndividuals(c).SelectMany(vIndividualParameters["Email Address"]),
    };

    private static void MapVirtuous(RouteGroupBuilder v)
    {
        // Every call needs the bearer token (401 without it) and is answered with the rate-limit
        // headers for the current hour.
        v.AddEndpointFilter(async (context, next) =>
        {
            var http = context.HttpContext;
            if (!http.Request.Headers.Authorization.ToString().StartsWith("Bearer ", StringComparison.Ordinal))
                return Error(401, "Missing bearer token.");
            var now = DateTime.UtcNow;
            var hour = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Utc);
            int used;
            lock (gate)
            {
                vRequests.RemoveAll(t => t < hour);
                vRequests.Add(now);
                used = vRequests.Count;
            }
            http.Response.Headers["X-RateLimit-Limit"] = VirtuousRateLimit.ToString();
            http.Response.Headers["X-RateLimit-Remaining"] = Math.Max(0, VirtuousRateLimit - used).ToString();
            http.Response.Headers["X-RateLimit-Reset"] = new DateTimeOffset(hour.AddHours(1)).ToUnixTimeSeconds().ToString();
            return used > VirtuousRateLimit ? Error(429, "Rate limit exceeded.") : await next(context);
        });

        v.MapGet("Organization", (HttpRequest request) => Results.Json(new JsonArray(new JsonObject
        {
            ["organizationUserId"] = 1,
            ["organizationName"] = request.Host.Host,
            ["organizationTimeZone"] = TimeZoneInfo.Local.Id,
            ["organizationCulture"] = CultureInfo.CurrentCulture.Name is "" ? "en-US" : CultureInfo.CurrentCulture.Name,
            ["isAdministrator"] = true,
            ["isEnabled"] = true,
        })));

        // ----- individuals

        v.MapGet("ContactIndividual/Find", (string? email) =>
        {
            lock (gate)
                return VIndividualByEmail(email) is { } individual ? Results.Json(individual.DeepClone()) : Error(404, $"No individual with email {email}.");
        });

        v.MapGet("ContactIndividual/CustomFields", () =>
        {
            lock (gate) return Results.Json(VFieldDefinitions(vIndividuals.Values));
        });

        v.MapGet("ContactIndividual/CustomCollections", () =>
        {
            lock (gate)
                return Results.Json(Array(vCollections.Select(c => (JsonNode)new JsonObject
                {
                    ["id"] = c.Key,
                    ["entityType"] = "Individual",
                    ["name"] = c.Value,
                    ["fields"] = Array(vIndividuals.Values.SelectMany(i => Items(i, "customCollections"))
                        .Where(x => Long(x, "customCollectionId") == c.Key)
                        .SelectMany(x => Items(x, "fields")).Select(f => Str(f, "name")).Distinct()
                        .Select(n => (JsonNode)new JsonObject { ["name"] = n, ["value"] = null })),
                })));
        });

        v.MapGet("ContactIndividual/QueryOptions", () => Results.Json(new JsonObject
        {
            ["options"] = Array(vIndividualParameters.Keys.Select(p => (JsonNode)new JsonObject
            {
                ["parameter"] = p,
                ["type"] = p.EndsWith(" Id") ? "Number" : "Text",
                ["operatorOptions"] = VOperatorOptions(),
                ["valueOptions"] = new JsonArray(),
            })),
            ["operatorOptions"] = VOperatorOptions(),
        }));

        v.MapGet("ContactIndividual/{id}", (string id) =>
        {
            lock (gate)
                return int.TryParse(id, out var key) && vIndividuals.TryGetValue(key, out var individual)
                    ? Results.Json(individual.DeepClone()) : Error(404, $"No individual {id}.");
        });

        v.MapPut("ContactIndividual/{id}", async (string id, HttpRequest request) =>
        {
            var body = await ReadJson(request) as JsonObject;
            lock (gate)
            {
                if (!int.TryParse(id, out var key) || !vIndividuals.TryGetValue(key, out var individual)) return Error(404, $"No individual {id}.");
                if (body is null || string.IsNullOrWhiteSpace(Str(body, "firstName")) || string.IsNullOrWhiteSpace(Str(body, "lastName")))
                    return Error(400, "An individual needs a first and a last name.");
                foreach (var name in new[] { "prefix", "firstName", "middleName", "lastName", "suffix", "gender", "birthMonth", "birthYear", "birthDay", "birthDate", "approximateAge", "isDeceased", "passion", "avatarUrl", "customFields", "customCollections" })
                    if (body.ContainsKey(name)) individual[name] = body[name]?.DeepClone();
                if (Bool(body, "setAsPrimary") == true)
                    foreach (var other in VContactIndividuals(vContacts[(int)Long(individual, "contactId")!]))
                        other["isPrimary"] = other == individual;
                if (Bool(body, "setAsSecondary") is { } secondary) individual["isSecondary"] = secondary;
                individual["modifiedDateTimeUtc"] = DateTime.UtcNow;
                return Results.Json(individual.DeepClone());
            }
        });

        v.MapPost("ContactIndividual/{id}/Collection/{cid}", async (string id, string cid, HttpRequest request) =>
        {
            var body = await ReadJson(request);
            lock (gate)
            {
                if (!int.TryParse(id, out var key) || !vIndividuals.TryGetValue(key, out var individual) || !int.TryParse(cid, out var collection))
                    return Error(404, "Unknown individual or collection.");
                if (body is not JsonObject) return Error(400, "A collection needs its fields.");
                var name = Str(body, "name") ?? vCollections.GetValueOrDefault(collection) ?? $"Collection {collection}";
                vCollections[collection] = name;
                var instance = new JsonObject
                {
                    ["customCollectionId"] = collection,
                    ["customCollectionName"] = name,
                    ["collectionInstanceId"] = vNextId++,
                    ["fields"] = Array(Items(body, "fields").Select(f => f.DeepClone())),
                };
                if (individual["customCollections"] is not JsonArray list) individual["customCollections"] = list = new JsonArray();
                list.Add(instance);
                individual["modifiedDateTimeUtc"] = DateTime.UtcNow;
                return Results.Json(instance.DeepClone());
            }
        });

        v.MapPost("ContactIndividual/Query", async (HttpRequest request) =>
        {
            var body = await ReadJson(request);
            lock (gate) return VQuery(body, request.Query, vIndividuals.Values, vIndividualParameters, i => i.DeepClone());
        });

        // ----- email lists

        v.MapPost("EmailList/Search", () =>
        {
            lock (gate)
                return Results.Json(new JsonObject
                {
                    ["list"] = Array(vEmailLists.Select(l => (JsonNode)new JsonObject
                    {
                        ["emailListId"] = l.Value.Id,
                        ["name"] = l.Key,
                        ["total"] = l.Value.Contacts.Count,
                        ["totalUnsubscribes"] = 0,
                    })),
                    ["total"] = vEmailLists.Count,
                });
        });

        // ----- contacts

        v.MapGet("Contact/Find", (string? email) =>
        {
            lock (gate)
                return VIndividualByEmail(email) is { } individual
                    ? Results.Json(VContactJson(vContacts[(int)Long(individual, "contactId")!])) : Error(404, $"No contact with email {email}.");
        });

        v.MapGet("Contact/CustomFields", () =>
        {
            lock (gate) return Results.Json(VFieldDefinitions(vContacts.Values));
        });

        v.MapGet("Contact/{id}", (string id) =>
        {
            lock (gate)
                return int.TryParse(id, out var key) && vContacts.TryGetValue(key, out var contact) ? Results.Json(VContactJson(contact)) : Error(404, $"No contact {id}.");
        });

        v.MapPut("Contact/{id}", async (string id, HttpRequest request) =>
        {
            var body = await ReadJson(request) as JsonObject;
            lock (gate)
            {
                if (!int.TryParse(id, out var key) || !vContacts.TryGetValue(key, out var contact)) return Error(404, $"No contact {id}.");
                if (body is null || string.IsNullOrWhiteSpace(Str(body, "name"))) return Error(400, "A contact needs a name.");
                foreach (var name in new[] { "contactType", "name", "informalName", "description", "website", "maritalStatus", "anniversaryMonth", "anniversaryDay", "anniversaryYear", "originSegmentId", "isPrivate", "customFields", "customCollections" })
                    if (body.ContainsKey(name)) contact[name] = body[name]?.DeepClone();
                contact["modifiedDateTimeUtc"] = DateTime.UtcNow;
                return Results.Json(VContactJson(contact));
            }
        });

        v.MapPost("Contact/Query/FullContact", async (HttpRequest request) =>
        {
            var body = await ReadJson(request);
            lock (gate) return VQuery(body, request.Query, vContacts.Values, vContactParameters, VContactJson);
        });

        // A contact transaction creates the contact with its individual, email, phone and address,
        // or, when the email is already known, adds to that contact; it answers the contact's id.
        v.MapPost("contact/transaction", async (HttpRequest request) =>
        {
            var body = await ReadJson(request);
            string? first = Str(body, "firstName"), last = Str(body, "lastName"), email = Str(body, "email");
            var name = Str(body, "name") is { Length: > 0 } n ? n : $"{first} {last}".Trim();
            if (body is not JsonObject || name == "") return Error(400, "A contact needs a name or a first and last name.");
            lock (gate)
            {
                var now = DateTime.UtcNow;
                var fields = body["customFields"] is JsonObject custom
                    ? Array(custom.Select(f => (JsonNode)new JsonObject { ["name"] = f.Key, ["value"] = f.Value?.ToString(), ["displayName"] = f.Key, ["dataType"] = "Text" }))
                    : new JsonArray();
                var contact = VIndividualByEmail(email) is { } known ? vContacts[(int)Long(known, "contactId")!] : null;
                if (contact is null)
                {
                    var id = vNextId++;
                    contact = vContacts[id] = new JsonObject
                    {
                        ["id"] = id,
                        ["contactType"] = Str(body, "contactType") ?? "Household",
                        ["isPrivate"] = false,
                        ["name"] = name,
                        ["contactReferences"] = new JsonArray(new JsonObject { ["source"] = Str(body, "referenceSource"), ["id"] = Str(body, "referenceId") }),
                        ["originSegment"] = Str(body, "originSegmentCode"),
                        ["tags"] = Str(body, "tags") is { Length: > 0 } tag ? new JsonArray(tag) : new JsonArray(),
                        ["customFields"] = fields.DeepClone(),
                        ["customCollections"] = new JsonArray(),
                        ["createDateTimeUtc"] = now,
                        ["modifiedDateTimeUtc"] = now,
                    };
                    var methods = new JsonArray();
                    if (!string.IsNullOrWhiteSpace(email))
                        methods.Add(new JsonObject { ["id"] = vNextId++, ["type"] = $"{Str(body, "emailType") ?? "Other"} Email", ["value"] = email, ["isOptedIn"] = true, ["isPrimary"] = true, ["canBePrimary"] = true });
                    if (!string.IsNullOrWhiteSpace(Str(body, "phone")))
                        methods.Add(new JsonObject { ["id"] = vNextId++, ["type"] = $"{Str(body, "phoneType") ?? "Other"} Phone", ["value"] = Str(body, "phone"), ["isOptedIn"] = true, ["isPrimary"] = true, ["canBePrimary"] = true });
                    var individualId = vNextId++;
                    vIndividuals[individualId] = new JsonObject
                    {
                        ["id"] = individualId,
                        ["contactId"] = id,
                        ["firstName"] = first ?? name,
                        ["lastName"] = last ?? "",
                        ["suffix"] = Str(body, "suffix"),
                        ["isPrimary"] = true,
                        ["canBePrimary"] = true,
                        ["isSecondary"] = false,
                        ["canBeSecondary"] = true,
                        ["contactMethods"] = methods,
                        ["customFields"] = fields.DeepClone(),
                        ["customCollections"] = new JsonArray(),
                        ["createDateTimeUtc"] = now,
                        ["modifiedDateTimeUtc"] = now,
                    };
                    if (!string.IsNullOrWhiteSpace(Str(body, "address1")))
                        VAddAddress(id, body, "Home", true);
                }
                var contactId = (int)Long(contact, "id")!;
                foreach (var list in Items(body, "emailLists").Select(l => l.ToString()))
                {
                    if (!vEmailLists.TryGetValue(list, out var entry)) vEmailLists[list] = entry = (vNextId++, new HashSet<int>());
                    entry.Contacts.Add(contactId);
                }
                return Results.Json(contactId.ToString());
            }
        });

        // ----- addresses

        v.MapGet("ContactAddress/ByContact/{id}", (string id) =>
        {
            lock (gate)
                return int.TryParse(id, out var key) && vContacts.TryGetValue(key, out var contact)
                    ? Results.Json(Array(VContactAddresses(contact).Select(a => a.DeepClone()))) : Error(404, $"No contact {id}.");
        });

        v.MapPut("ContactAddress/{id}", async (string id, HttpRequest request) =>
        {
            var body = await ReadJson(request) as JsonObject;
            lock (gate)
            {
                if (!int.TryParse(id, out var key) || !vAddresses.TryGetValue(key, out var address)) return Error(404, $"No address {id}.");
                if (body is null) return Error(400, "An address update needs a body.");
                foreach (var name in new[] { "label", "address1", "address2", "city", "state", "postal", "country", "startMonth", "startDay", "endMonth", "endDay" })
                    if (body.ContainsKey(name)) address[name] = body[name]?.DeepClone();
                if (Bool(body, "setAsPrimary") == true) VSetPrimary(address);
                address["modifiedDateTimeUtc"] = DateTime.UtcNow;
                return Results.Json(address.DeepClone());
            }
        });

        v.MapPost("contactaddress", async (HttpRequest request) =>
        {
            var body = await ReadJson(request);
            lock (gate)
            {
                if (Long(body, "contactId") is not { } contactId || !vContacts.ContainsKey((int)contactId)) return Error(404, "Unknown contact.");
                if (string.IsNullOrWhiteSpace(Str(body, "address1"))) return Error(400, "An address needs address1.");
                return Results.Json(VAddAddress((int)contactId, body!, Str(body, "label"), Bool(body, "setAsPrimary") == true).DeepClone());
            }
        });
    }

    private static JsonObject? VIndividualByEmail(string? email) =>
        string.IsNullOrWhiteSpace(email) ? null
        : vIndividuals.Values.FirstOrDefault(i => vIndividualParameters["Email Address"](i).Any(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase)));

    private static IEnumerable<JsonObject> VContactIndividuals(JsonObject contact) =>
        vIndividuals.Values.Where(i => Long(i, "contactId") == Long(contact, "id"));

    private static IEnumerable<JsonObject> VContactAddresses(JsonObject contact) =>
        vAddresses.Values.Where(a => Long(a, "contactId") == Long(contact, "id"));

    private static JsonNode VContactJson(JsonObject contact)
    {
        var json = (JsonObject)contact.DeepClone();
        json["address"] = VContactAddresses(contact).FirstOrDefault(a => Bool(a, "isPrimary") == true)?.DeepClone();
        json["contactIndividuals"] = Array(VContactIndividuals(contact).Select(i => i.DeepClone()));
        return json;
    }

    private static JsonObject VAddAddress(int contactId, JsonNode body, string? label, bool primary)
    {
        var now = DateTime.UtcNow;
        var id = vNextId++;
        var address = vAddresses[id] = new JsonObject
        {
            ["id"] = id,
            ["contactId"] = contactId,
            ["label"] = label,
            ["address1"] = Str(body, "address1"),
            ["address2"] = Str(body, "address2"),
            ["city"] = Str(body, "city"),
            ["state"] = Str(body, "state"),
            ["postal"] = Str(body, "postal"),
            ["country"] = Str(body, "country"),
            ["isPrimary"] = false,
            ["canBePrimary"] = true,
            ["startMonth"] = Long(body, "startMonth"),
            ["startDay"] = Long(body, "startDay"),
            ["endMonth"] = Long(body, "endMonth"),
            ["endDay"] = Long(body, "endDay"),
            ["createDateTimeUtc"] = now,
            ["modifiedDateTimeUtc"] = now,
        };
        // The contact's first address is its primary one.
        if (primary || vAddresses.Values.Count(a => Long(a, "contactId") == contactId) == 1) VSetPrimary(address);
        return address;
    }

    private static void VSetPrimary(JsonObject address)
    {
        foreach (var other in vAddresses.Values.Where(a => Long(a, "contactId") == Long(address, "contactId")))
            other["isPrimary"] = other == address;
    }

    private static JsonArray VFieldDefinitions(IEnumerable<JsonObject> records) =>
        Array(records.SelectMany(r => Items(r, "customFields")).Select(f => Str(f, "name")).Where(n => n is not null).Distinct()
            .Select(n => (JsonNode)new JsonObject { ["dataType"] = "Text", ["name"] = n, ["displayName"] = n, ["options"] = new JsonArray() }));

    private static JsonArray VOperatorOptions() =>
        Array(vOperators.Select(o => (JsonNode)new JsonObject
        {
            ["operator"] = o,
            ["multipleValuesAllowed"] = o == "In",
            ["valueRequired"] = o is not ("IsKnown" or "IsNotKnown"),
        }));

    /// <summary>
    /// A query: the conditions of a group must all hold, one group holding is enough (no groups:
    /// everything), sorted by sortBy (a parameter name; by id when none), paged by skip and take.
    /// An unknown parameter or operator is a 400.
    /// </summary>
    private static IResult VQuery(JsonNode? body, IQueryCollection query, IEnumerable<JsonObject> records,
        Dictionary<string, Func<JsonObject, IEnumerable<string?>>> parameters, Func<JsonObject, JsonNode> toJson)
    {
        if (body is not JsonObject) return Error(400, "A query needs a body.");
        var groups = Items(body, "groups").Select(g => Items(g, "conditions").ToList()).ToList();
        foreach (var condition in groups.SelectMany(g => g))
            if (!parameters.ContainsKey(Str(condition, "parameter") ?? "") || !vOperators.Contains(Str(condition, "operator")))
                return Error(400, $"Unknown parameter or operator: {condition.ToJsonString()}");
        var sortBy = Str(body, "sortBy");
        if (!string.IsNullOrEmpty(sortBy) && !parameters.ContainsKey(sortBy)) return Error(400, $"Unknown sortBy {sortBy}.");
        int skip = int.TryParse(query["skip"], out var s) ? s : 0, take = int.TryParse(query["take"], out var t) ? t : 10;

        static bool Holds(JsonNode condition, IEnumerable<string?> values)
        {
            var present = values.Where(v => !string.IsNullOrEmpty(v)).Select(v => v!).ToList();
            var value = Str(condition, "value") ?? "";
            return Str(condition, "operator") switch
            {
                "Is" => present.Any(v => v.Equals(value, StringComparison.OrdinalIgnoreCase)),
                "IsNot" => !present.Any(v => v.Equals(value, StringComparison.OrdinalIgnoreCase)),
                "Contains" => present.Any(v => v.Contains(value, StringComparison.OrdinalIgnoreCase)),
                "StartsWith" => present.Any(v => v.StartsWith(value, StringComparison.OrdinalIgnoreCase)),
                "In" => present.Any(v => Items(condition, "values").Any(x => v.Equals(x.ToString(), StringComparison.OrdinalIgnoreCase))),
                "IsKnown" => present.Count > 0,
                _ => present.Count == 0,
            };
        }

        var matches = records.Where(r => groups.Count == 0 || groups.Any(g => g.All(c => Holds(c, parameters[Str(c, "parameter")!](r)))));
        Func<JsonObject, string> key = string.IsNullOrEmpty(sortBy)
            ? r => Long(r, "id")!.Value.ToString("D12")
            : r => parameters[sortBy](r).FirstOrDefault() is { } v && long.TryParse(v, out var number) ? number.ToString("D12") : parameters[sortBy](r).FirstOrDefault() ?? "";
        var sorted = (Bool(body, "descending") ?? false)
            ? matches.OrderByDescending(key, StringComparer.OrdinalIgnoreCase)
            : matches.OrderBy(key, StringComparer.OrdinalIgnoreCase);
        var list = sorted.ToList();
        return Results.Json(new JsonObject
        {
            ["total"] = list.Count,
            ["list"] = Array(list.Skip(skip).Take(take).Select(toJson)),
        });
    }

    // ---------------------------------------------------------------- api/ and functions/

    private static readonly Dictionary<string, string> store = [];

    /// <summary>
    /// POST keeps the JSON body under the path (under the group's own prefix) and answers it back;
    /// GET answers what the path holds; DELETE removes it. A POST without a JSON body is a 400, a
    /// path holding nothing a 404.
    /// </summary>
    private static void MapStore(RouteGroupBuilder group, bool withDelete)
    {
        static string Key(HttpRequest request) => request.Path.Value!.TrimEnd('/');

        group.MapPost("{**path}", async (HttpRequest request) =>
        {
            var body = await ReadJson(request);
            if (body is null) return Error(400, "A JSON body is required.");
            var json = body.ToJsonString();
            lock (gate) store[Key(request)] = json;
            return Results.Content(json, "application/json");
        });

        group.MapGet("{**path}", (HttpRequest request) =>
        {
            lock (gate)
                return store.TryGetValue(Key(request), out var json) ? Results.Content(json, "application/json") : Error(404, $"Nothing was posted to {request.Path}.");
        });

        if (withDelete)
            group.MapDelete("{**path}", (HttpRequest request) =>
            {
                lock (gate)
                    return store.Remove(Key(request), out var json) ? Results.Content(json, "application/json") : Error(404, $"Nothing was posted to {request.Path}.");
            });
    }
}
