/*
 * Resets a user's password from a verification token. The handler finds the user by that token,
 * hashes the new password against that user, and saves it through the unit of work with a
 * verification time and a cleared must-change flag. It returns a validation error for an unknown
 * token, a MessageClass with StatusId 1 or 0, or an unexpected error when anything throws.
 */
using Application.Abstractions.Authentication.Custom;
using Application.Abstractions.Data;
using Application.Abstractions.EntityRepositories.Users;
using Application.Abstractions.Messaging;
using Microsoft.Extensions.Logging;
using SharedKernel;
using SharedKernel.Errors;

namespace Application.Handlers.Commands.Users.ResetPassword;

public sealed record ResetPasswordCommand(
    string VerificationToken,
    string NewPassword,
    string ConfirmPassword) : ICommand<MessageClass>;

internal sealed class ResetPasswordCommandHandler(
    ILogger<ResetPasswordCommandHandler> _logger,
    IUserRespository _userRepository,
    IPasswordHasher _passwordHasher,
    IUnitOfWork _unitOfWork)
    : ICommandHandler<ResetPasswordCommand, MessageClass>
{
    public async Task<ErrorOr<MessageClass>> Handle(
        ResetPasswordCommand command,
        CancellationToken cancellationToken)
    {
        try
        {
            // Get user by verification token
            var user = await _userRepository.GetByVerificationTokenAsync(command.VerificationToken, cancellationToken);

            // A null user stops here before hashing, so nothing is saved.
            if (user is null)
            {
                _logger.LogWarning("No user found for the provided token.");
                return Common.Validation("VerificationToken", "No user found for the provided token.");
            }

            // Hash password
            var hashedPassword = _passwordHasher.HashPassword(user, command.NewPassword);

            // Update user
            if (!string.IsNullOrEmpty(user.UserName))
            {
                // All three fields change together and one SaveChangesAsync persists them;
                // StatusId 1 marks success.
                user.Verified = DateTime.Now;
                user.PasswordHash = hashedPassword;
                user.MustChangePassword = false;
                await _unitOfWork.SaveChangesAsync(cancellationToken);

                // Return success message
                return new MessageClass
                {
                    Message = $"Password reset successfully.",
                    StatusId = 1
                };
            }

            // Reached when the user has no UserName: nothing is saved, and StatusId 0 reports
            // failure.
            return new MessageClass
            {
                Message = $"Password reset unsuccessful, please try again.",
                StatusId = 0
            };
        }
        catch (Exception ex)
        {
            // Any exception from the lookup, the hashing or the save is logged and returned as an
            // error result rather than propagating.
            _logger.LogError(ex,
                "Unexpected error occurred while processing reset password command.");
            return Error.Unexpected(
                "ResetPassword",
                $"An unexpected error occurred while processing your request. Please try again later.");
        }
    }
}
