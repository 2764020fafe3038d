using System.Net.Mail;
using Application.Abstractions.Services;
using Infrastructure.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace Infrastructure.Services;

/// <summary>
/// Mails a template through the SMTP server of the settings, its placeholders filled from the
/// stored user of the address.
/// </summary>
public sealed class EmailAddressService(ApplicationDbContext context, IConfiguration configuration) : IEmailAddressService
{
    public async Task SendInitialPasswordMail(string templatePath, string email, string subject)
    {
        var user = await context.Users.SingleAsync(u => u.NormalizedEmail == email.ToUpperInvariant());
        var body = (await File.ReadAllTextAsync(templatePath))
            .Replace("{{FirstName}}", user.FirstName)
            .Replace("{{Email}}", user.Email)
            .Replace("{{VerificationToken}}", user.VerificationToken);

        using var message = new MailMessage(configuration["Smtp:From"], email, subject, body) { IsBodyHtml = true };
        using var client = new SmtpClient(configuration["Smtp:Host"], int.Parse(configuration["Smtp:Port"]));
        await client.SendMailAsync(message);
    }
}
