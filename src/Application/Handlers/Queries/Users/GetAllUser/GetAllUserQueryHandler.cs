/*
 * Returns one page of user profiles. PageNumber and PageSize go unchanged to the repository's
 * paged read, and the result is wrapped as an IQueryable in a response. Exceptions are logged and
 * returned as a database error.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using Application.Helper;
using Domain.Models;
using ErrorOr;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using SharedKernel.Errors;

namespace Application.Handlers.Queries.Users.GetAllUser;

internal sealed class GetAllUserQueryHandler : IQueryHandler<GetAllUserQuery, Response<IQueryable<UserProfile>>>

{
    private IUserRespository _iuserRespository; 
    private ILogger<GetAllUserQueryHandler> _logger;

    public GetAllUserQueryHandler(IUserRespository _iuserRespository,IUserContext userContext,ILogger<GetAllUserQueryHandler> _logger)
    {
        this._iuserRespository = _iuserRespository; 
        this._logger = _logger;
    }

    public async Task<ErrorOr<Response<IQueryable<UserProfile>>>> Handle(GetAllUserQuery query, CancellationToken cancellationToken)
    {
        try
        {
            // Page values are not checked here, so zero or negative numbers reach the repository
            // as given.
            var users = await _iuserRespository.GetPagedAsync(query.PageNumber, query.PageSize);
            
            // This Response is built from the data alone, with no explicit success flag or
            // message.
            return new Response<IQueryable<UserProfile>>(users.AsQueryable());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error occurred while fetching users.");
            return Infrastructure.DatabaseError(string.Empty, "Failed to process request");
        }
    }
}
