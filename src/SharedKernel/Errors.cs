using ErrorOr;

namespace SharedKernel.Errors;

public static class Common
{
    public static Error NotFound(string entity, string id) =>
        Error.NotFound($"{entity}.NotFound", $"{entity} with id '{id}' was not found.");

    public static Error Conflict(string entity, string message) =>
        Error.Conflict($"{entity}.Conflict", message);

    public static Error Validation(string field, string message) =>
        Error.Validation($"{field}.Invalid", message);

    public static Error Unauthorized(string entity, string message) =>
        Error.Unauthorized($"{entity}.Unauthorized", message);
}

public static class Infrastructure
{
    public static Error DatabaseError(string message, string details) =>
        Error.Failure("Database.Error", message, new Dictionary<string, object> { ["details"] = details });
}
