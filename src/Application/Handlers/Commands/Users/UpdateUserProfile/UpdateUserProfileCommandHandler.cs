/*
 * Updates an existing user's first and last name, found by email, along with their role, and
 * reports the outcome as an error-or-response value instead of throwing. The user is looked up by
 * email first. The changed entity and the command's role id then go to the repository's update.
 * Changes are persisted through the unit of work only when that update reports success. Any
 * exception along the way is logged and turned into a database error for the caller.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using Application.Handlers.Commands.Users.Register;
using Application.Helper;
using Domain.Application.Entities.Users;
using ErrorOr;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using SharedKernel;
using SharedKernel.Errors;

namespace Application.Handlers.Commands.Users.UpdateUserProfile;

internal sealed class UpdateUserProfileCommandHandler
    : ICommandHandler<UpdateUserProfileCommand, Response<User>>
{
    private readonly IUserRespository _userRepository;
    private readonly ILogger<UpdateUserProfileCommandHandler> _logger;
    private readonly IDateTimeProvider _iDateTimeProvider;
    private readonly IConfiguration _iconfiguration;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IPasswordHasher _passwordHasher;

    public UpdateUserProfileCommandHandler(IUserRespository _iUserRespository,
        IUnitOfWork unitOfWork,
        IPasswordHasher passwordHasher, ILogger<UpdateUserProfileCommandHandler> logger,
        IDateTimeProvider iDateTimeProvider,IConfiguration configuration)
    {
        _userRepository = _iUserRespository;
        _logger = logger;
        _iDateTimeProvider = iDateTimeProvider;
        _iconfiguration = configuration;
        _unitOfWork = unitOfWork;
        _passwordHasher = passwordHasher;
    }
    public async Task<ErrorOr<Response<User>>>
        Handle(UpdateUserProfileCommand command, CancellationToken cancellationToken)
    {
        try
        {
            User? userExist = await _userRepository.GetByEmailAsync(command.Email);
            // An unknown email ends the request here with a not-found error, and nothing is
            // updated or persisted.
            if (userExist is null)
            {
                _logger.LogError("No user has the provided email {@email}.", command.Email);
                return Common.NotFound("User", command.Email);
            }
            userExist.Email = command.Email;
            userExist.FirstName = command.FirstName;
            userExist.LastName = command.LastName;
            var result = await _userRepository.UpdateAsync(userExist,command.RoleId, cancellationToken);
            if (!result.Succeeded)
            {
                // A failed update result goes back to the caller as is, and the unit of work is
                // never asked to persist.
                return result;
            }
            // This is reached only after UpdateAsync reported success, and the same successful
            // result is returned afterwards.
            await _unitOfWork.PersistChangesAsync(true, false, false, cancellationToken);
            _logger.LogInformation("User account updated successfully.");
            return result;
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "Error creating user account. {@email}", command.Email);
            // The caller gets a database error carrying the email and the full exception text, so
            // no exception leaves the handler.
            return Infrastructure.DatabaseError("Failed to process request "+ command.Email, ex.ToString());
        }
    }
}
