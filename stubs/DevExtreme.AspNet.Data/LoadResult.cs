// Stand-in for the DevExtreme.AspNet.Data package (not served here): the page of rows a grid load
// answers, with the total count when the grid asked for it.
using System.Collections;

namespace DevExtreme.AspNet.Data.ResponseModel;

public class LoadResult
{
    public IEnumerable data { get; set; }
    public int totalCount { get; set; } = -1;
}
