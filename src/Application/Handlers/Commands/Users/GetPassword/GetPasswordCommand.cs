/*
 * Handles a request for a client secret key for a payer UTIN: a blank UTIN fails validation,
 * otherwise a fresh random key is returned in a success message. Nothing is stored or looked up
 * here, so the key exists only in the reply.
 */
using System.Security.Cryptography;

namespace Application.Handlers.Commands.Users.GetPassword;

public sealed record GetPasswordRequest(string PayerUtin);

public sealed record GetPasswordCommand(string PayerUtin) : ICommand<MessageClass<string>>;

/// <summary>
/// Generates a new random client secret key for a payer UTIN on every call.
/// </summary>
internal sealed class GetPasswordCommandHandler : ICommandHandler<GetPasswordCommand, MessageClass<string>>
{
    public Task<ErrorOr<MessageClass<string>>> Handle(GetPasswordCommand command, CancellationToken cancellationToken)
    {
        // Null, empty or whitespace-only UTINs are rejected before any key is made.
        if (string.IsNullOrWhiteSpace(command.PayerUtin))
            return Task.FromResult<ErrorOr<MessageClass<string>>>(
                Errors.Common.Validation("PayerUtin", "The payer UTIN is required."));

        // 32 random bytes become 64 upper-case hexadecimal characters, two per byte.
        var secretKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
        return Task.FromResult<ErrorOr<MessageClass<string>>>(
            secretKey.Success($"Client secret key generated for {command.PayerUtin}."));
    }
}
