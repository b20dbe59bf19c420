/*
 * Tests of the API and Azure Function HTTP clients against a backing service. Each test writes
 * under its own GUID path, reads the values back as typed objects, and checks that error statuses
 * surface as HttpResponseException carrying the response code, or as null from the list read.
 */
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using PRIVEMEX.Libs.PrivemexApi;
using Xunit;

namespace PRIVEMEX.Tests;

public class PrivemexApiTests
{
    /// <summary>
    /// A small payload whose JSON names are snake case, so the round trip also exercises the
    /// JsonProperty mappings.
    /// </summary>
    public class Note
    {
        [JsonProperty("note_title")]
        public string Title { get; set; }
        [JsonProperty("note_count")]
        public int Count { get; set; }
    }

    [Fact]
    public async Task ApiServicePostsAndReadsBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var api = scope.Get<IApiService>();
        // The GUID segment keeps this test's resources apart from those of every other run.
        var path = $"notes/{Guid.NewGuid():N}";

        var posted = await api.PostAsync<Note>($"{path}/one", new Note { Title = "One", Count = 1 });
        await api.PostAsync<List<Note>>($"{path}/all", new List<Note> { new() { Title = "A", Count = 2 }, new() { Title = "B", Count = 3 } });

        // PostAsync is expected to hand back the posted object deserialized from the response.
        Assert.Equal(("One", 1), (posted!.Title, posted.Count));
        var one = await api.GetAsync<Note>($"{path}/one");
        Assert.Equal(("One", 1), (one!.Title, one.Count));
        var all = await api.GetListAsync<Note>($"{path}/all");
        Assert.Equal([("A", 2), ("B", 3)], all!.Select(n => (n.Title, n.Count)));
    }

    [Fact]
    public async Task ApiServiceErrorStatusesThrowOrGiveNull()
    {
        using var scope = TestHost.Provider.CreateScope();
        var api = scope.Get<IApiService>();
        var path = $"notes/{Guid.NewGuid():N}";
        await api.PostAsync<List<Note>>(path, new List<Note> { new() { Title = "Gone" } });

        await api.DeleteAsync<Note>(path);

        // After the delete, a single read reports 404 through the exception, while the list read
        // at the next line gives null instead of throwing.
        Assert.Equal(404, (await Assert.ThrowsAsync<HttpResponseException>(() => api.GetAsync<Note>(path))).ResponseCode);
        Assert.Null(await api.GetListAsync<Note>(path));
        // A post with no body is expected to be answered with 400.
        Assert.Equal(400, (await Assert.ThrowsAsync<HttpResponseException>(() => api.PostAsync<Note>(path))).ResponseCode);
    }

    [Fact]
    public async Task AzureFunctionServicePostsAndReadsBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var functions = scope.Get<IAzureFunctionService>();
        var path = $"run/{Guid.NewGuid():N}";

        await functions.PostAsync<Note>($"{path}/a", new Note { Title = "A", Count = 5 });
        await functions.PostAsync<Note>($"{path}/b", new Note { Title = "B", Count = 6 });

        var a = await functions.GetAsync<Note>($"{path}/a");
        var b = await functions.GetAsync<Note>($"{path}/b");
        Assert.Equal([("A", 5), ("B", 6)], new[] { (a!.Title, a.Count), (b!.Title, b.Count) });
        // Nothing was posted under "c", so the read is expected to fail with 404.
        Assert.Equal(404, (await Assert.ThrowsAsync<HttpResponseException>(() => functions.GetAsync<Note>($"{path}/c"))).ResponseCode);
        Assert.Equal(400, (await Assert.ThrowsAsync<HttpResponseException>(() => functions.PostAsync<Note>($"{path}/a"))).ResponseCode);
    }
}
