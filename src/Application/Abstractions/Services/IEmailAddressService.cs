/*
 * Sends an initial-password email built from a template path.
 */
namespace Application.Abstractions.Services;

public interface IEmailAddressService
{
    Task SendInitialPasswordMail(string templatePath, string email, string subject);
}
