/*
 * Exposes the id of the user making the current request.
 */
namespace Application.Abstractions.Authentication.Custom;

public interface IUserContext
{
    Guid UserId { get; }
}
