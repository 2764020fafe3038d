using DevExtreme.AspNet.Data;

namespace SharedKernel.Helpers;

public class DataSourceLoadOptions : DataSourceLoadOptionsBase
{
}
