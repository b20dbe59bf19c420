/*
 * Wraps one page of results with its paging figures.
 */
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models;

public class PagedResults<T>
{
    public int PageSize { get; init; } = 1;

    public int Page { get; init; }

    public int TotalCount { get; init; }

    /// <summary>
    /// Rounds up: 25 results at 10 per page gives 3 pages.
    /// </summary>
    public int NumPages => (int) Math.Ceiling((double) TotalCount / (double) PageSize);

    public IEnumerable<T> Results { get; init; } = new List<T>();
}
