namespace Web.Api.Endpoints;

public static class Tags
{
    public const string Users = "Users";
    public const string Utilities = "Utilities";
    public const string UserRole = "UserRole";
    public const string Transaction = "Transaction";
}
