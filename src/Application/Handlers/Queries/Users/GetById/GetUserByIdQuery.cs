/*
 * Loads a user by Guid, passing it to the repository as a string, and maps it to UserResponse. A
 * missing user becomes a NotFound error that carries the id.
 */
using Application.Handlers.Queries.Users.GetByEmail;

namespace Application.Handlers.Queries.Users.GetById;

public sealed record GetUserByIdQuery(Guid UserId) : IQuery<UserResponse>;

internal sealed class GetUserByIdQueryHandler(IUserRespository userRespository) : IQueryHandler<GetUserByIdQuery, UserResponse>
{
    public async Task<ErrorOr<UserResponse>> Handle(GetUserByIdQuery query, CancellationToken cancellationToken)
    {
        var user = await userRespository.GetByIdAsync(query.UserId.ToString(), cancellationToken);
        // The NotFound error's type is what later turns into a 404 through CustomResults.
        if (user is null) return Errors.Common.NotFound("User", query.UserId.ToString());

        return new UserResponse
        {
            Id = user.Id,
            FirstName = user.FirstName,
            LastName = user.LastName,
            Email = user.Email,
        };
    }
}
