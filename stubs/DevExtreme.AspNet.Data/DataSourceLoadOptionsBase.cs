// Stand-in for the DevExtreme.AspNet.Data package (not served here): the grid load options that the
// endpoints receive, with only the options a grid sends for sorting and paging.
namespace DevExtreme.AspNet.Data;

public class SortingInfo
{
    public string Selector { get; set; }
    public bool Desc { get; set; }
}

public class DataSourceLoadOptionsBase
{
    public string[] PrimaryKey { get; set; }
    public int Skip { get; set; }
    public int Take { get; set; }
    public bool RequireTotalCount { get; set; }
    public SortingInfo[] Sort { get; set; }
}
