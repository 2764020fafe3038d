// Stand-in for the DevExtreme.AspNet.Data package (not served here): sorts, pages and counts an
// in-memory source as the grid's load options ask.
using System.Collections;
using System.Reflection;
using DevExtreme.AspNet.Data.ResponseModel;

namespace DevExtreme.AspNet.Data;

public static class DataSourceLoader
{
    public static LoadResult Load<T>(IEnumerable<T> source, DataSourceLoadOptionsBase options)
    {
        var items = source.ToList();
        IOrderedEnumerable<T> ordered = null;
        foreach (var sort in options.Sort ?? [])
        {
            var property = typeof(T).GetProperty(sort.Selector,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?? throw new ArgumentException($"Unknown sort selector '{sort.Selector}'.");
            Func<T, object> key = item => property.GetValue(item);
            ordered = ordered is null
                ? (sort.Desc ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default))
                : (sort.Desc ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
        }

        // PrimaryKey is never read here, so unsorted rows stay in source order when paged, whereas
        // DevExtreme sorts by the primary key before paging.
        IEnumerable<T> page = ordered ?? (IEnumerable<T>)items;
        if (options.Skip > 0) page = page.Skip(options.Skip);
        if (options.Take > 0) page = page.Take(options.Take);

        return new LoadResult
        {
            data = page.ToList(),
            totalCount = options.RequireTotalCount ? items.Count : -1
        };
    }
}
