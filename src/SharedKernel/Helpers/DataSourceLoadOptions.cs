using System.Text.Json;
using DevExtreme.AspNet.Data;
using Microsoft.AspNetCore.Http;

namespace SharedKernel.Helpers;

public class DataSourceLoadOptions : DataSourceLoadOptionsBase
{
    /// <summary>
    /// Binds the options of a GET endpoint from the query string, where a grid sends them:
    /// skip, take, requireTotalCount and sort as JSON (<c>[{"selector":"Name","desc":false}]</c>).
    /// </summary>
    public static ValueTask<DataSourceLoadOptions> BindAsync(HttpContext context)
    {
        var query = context.Request.Query;
        return ValueTask.FromResult(new DataSourceLoadOptions
        {
            Skip = int.TryParse(query["skip"], out var skip) ? skip : 0,
            Take = int.TryParse(query["take"], out var take) ? take : 0,
            RequireTotalCount = bool.TryParse(query["requireTotalCount"], out var requireTotalCount) && requireTotalCount,
            Sort = string.IsNullOrEmpty(query["sort"]) ? null : JsonSerializer.Deserialize<SortingInfo[]>(query["sort"].ToString(), JsonSerializerOptions.Web)
        });
    }
}
