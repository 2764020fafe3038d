/*
 * Turns an ErrorOr failure into an HTTP problem reply; only the first error is used, with its code
 * as the title and its description as the detail.
 */
using Microsoft.AspNetCore.Http;

namespace Application.Abstractions.ExceptionHandlers;

public static class CustomResults
{
    /// <summary>
    /// A problem answer whose status follows the type of the first error.
    /// </summary>
    public static IResult Problem<T>(ErrorOr<T> result)
    {
        var error = result.FirstError;
        // Any type not listed here, such as Failure or Unexpected, becomes 500; call this only
        // with a result that holds at least one error.
        var statusCode = error.Type switch
        {
            ErrorType.Validation => StatusCodes.Status400BadRequest,
            ErrorType.NotFound => StatusCodes.Status404NotFound,
            ErrorType.Conflict => StatusCodes.Status409Conflict,
            ErrorType.Unauthorized => StatusCodes.Status401Unauthorized,
            _ => StatusCodes.Status500InternalServerError
        };
        return Results.Problem(title: error.Code, detail: error.Description, statusCode: statusCode);
    }
}
