namespace Web.Api.Endpoints;

public static class ApiVersionSetBuilder
{
    public static Asp.Versioning.Builder.ApiVersionSetBuilder NewApiVersionSet() => new(null);
}
