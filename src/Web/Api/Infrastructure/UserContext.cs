using System.Security.Claims;
using Application.Abstractions.Authentication.Custom;

namespace Web.Api.Infrastructure;

/// <summary>
/// The caller's user id, read from the bearer token of the request.
/// </summary>
internal sealed class UserContext(IHttpContextAccessor httpContextAccessor) : IUserContext
{
    public Guid UserId => Guid.Parse(httpContextAccessor.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier)
        ?? throw new InvalidOperationException("The request carries no signed-in user."));
}
