/*
 * Calls onError with the errors if the result IsError, otherwise onValue with its value.
 */
using ErrorOr;

namespace Web.Api.Extensions;

public static class ResultExtensions
{
    public static IResult MatchWithValue<T>(this ErrorOr<T> result, Func<T, IResult> onValue, Func<List<Error>, IResult> onError) =>
        result.IsError ? onError(result.Errors) : onValue(result.Value);
}
