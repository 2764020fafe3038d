/*
 * Looks up a user by e-mail and returns that user's id, names and e-mail only when the found user
 * is the current caller. When the e-mail is unknown or belongs to someone else, it answers
 * Unauthorized with the same message in both cases. Exceptions become a database error that
 * carries the queried e-mail and the exception text.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using ErrorOr;
using SharedKernel.Errors;

namespace Application.Handlers.Queries.Users.GetByEmail;

internal sealed class GetUserByEmailQueryHandler : IQueryHandler<GetUserByEmailQuery, UserResponse>

{
    private IUserRespository _iuserRespository;
    private IUserContext _UserContext;

    #region Constructor

    public GetUserByEmailQueryHandler(IUserRespository _iuserRespository, IUserContext userContext)
    {
        this._iuserRespository = _iuserRespository;
        _UserContext = userContext;
    }

    #endregion

    public async Task<ErrorOr<UserResponse>> Handle(GetUserByEmailQuery query, CancellationToken cancellationToken)
    {
        try
        {
            // An unknown e-mail answers as a foreign one does, so the answer tells no one which
            // e-mails are registered.
            var userResponse = await _iuserRespository.GetByUserEmailAsync(query.Email, cancellationToken);
            if (userResponse == null) return Common.Unauthorized("User", "Invalid email supplied.");

            var response = new UserResponse
            {
                Id = userResponse.Id.ToString(),
                FirstName = userResponse.FirstName,
                LastName = userResponse.LastName,
                Email = userResponse.Email,
            };

            // Both ids are compared as strings produced by ToString, so the stored Id and the
            // context's UserId must format identically to match.
            if (response.Id != _UserContext.UserId.ToString())
            {
                return Common.Unauthorized("User", "Invalid email supplied.");
            }

            return response;
        }
        catch (Exception e)
        {
            // e.ToString() puts the full exception text, including the stack trace, into the error
            // description.
            return Infrastructure.DatabaseError($"Failed to process request {query.Email}", e.ToString());
        }
    }
}
