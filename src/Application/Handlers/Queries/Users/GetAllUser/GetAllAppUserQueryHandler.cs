/*
 * Lists users whose IsDeleted flag is false, each with its role names, creation time and e-mail
 * address. Users are read synchronously from the user repository. Roles are then fetched from the
 * permission repository with one awaited call per user, one after another, so the number of calls
 * grows with the user count. Any exception is logged and returned as a database error instead of
 * being thrown.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.Authorization;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using Application.Models.UserDto;
using ErrorOr;
using Microsoft.Extensions.Logging;
using SharedKernel.Errors;

namespace Application.Handlers.Queries.Users.GetAllUser;

internal sealed class GetAllAppUserQueryHandler : IQueryHandler<GetAllAppUserQuery, List<ApplicationUserDto>>
{
    private IUserRespository _iuserRespository; 
    private ILogger<GetAllAppUserQueryHandler> _logger;
    private IPermissionRepository _permissionRepository;

    #region Constructor

    public GetAllAppUserQueryHandler(IUserRespository _iuserRespository,IUserContext userContext,ILogger<GetAllAppUserQueryHandler> _logger, IPermissionRepository permissionRepository)
    {
        this._iuserRespository = _iuserRespository; 
        this._logger = _logger;
        _permissionRepository = permissionRepository;
    }

    #endregion

    public async Task<ErrorOr<List<ApplicationUserDto>>> Handle(GetAllAppUserQuery query, CancellationToken cancellationToken)
    {
        try
        {
            // ToList loads the whole filtered set before any role lookup begins.
            var users = _iuserRespository.Get(x=>x.IsDeleted == false).ToList();

            var queryResult = new List<ApplicationUserDto>();

            foreach (var user in users)
            {
                // One awaited lookup per user, run in sequence; the cancellation token is not
                // passed.
                var userRoles = await _permissionRepository.GetRolesForUserAsync(user.Id);
                queryResult.Add(new ApplicationUserDto
                {
                    Role = userRoles.Roles.Select(x => x.Name) .ToList(),
                    EnabledDate = user.CreatedAt,
                    EmailAddress =user.Email
                });
            } 
           
            return queryResult;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error occurred while fetching users.");
            // The error carries an empty code and a generic description, so the exception detail
            // is kept only in the log.
            return Infrastructure.DatabaseError(string.Empty, "Failed to process request");
        }
    }
}
