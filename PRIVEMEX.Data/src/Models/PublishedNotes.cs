using System.Collections.Generic;
using System.Text.Json;

namespace PRIVEMEX.Data.Models;

/// <summary>
/// The notes stored as a JSON array in a published row; blank text holds no notes.
/// </summary>
public class PublishedNotes : List<PublishedNote>
{
    public PublishedNotes(string notesJson)
        : base(string.IsNullOrWhiteSpace(notesJson) ? [] : JsonSerializer.Deserialize<List<PublishedNote>>(notesJson))
    {
    }
}
