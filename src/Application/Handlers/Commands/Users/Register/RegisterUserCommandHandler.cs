/*
 * Registers a user account from a command. It rejects an email that is already in use with a
 * conflict error, builds the user with upper-cased email and user name, adds it with the requested
 * role, sends an initial-password mail from an HTML template, then persists through the unit of
 * work. Any exception is logged and returned as an infrastructure error instead of being thrown. A
 * second method opens a transaction, throws if a user with the email exists, saves and commits,
 * and on any failure rolls back and rethrows.
 */
using Application.Helper;
using Domain.Application.Entities.Users;
using Microsoft.Extensions.Configuration;
using System.IO;


namespace Application.Handlers.Commands.Users.Register
{

    internal sealed class RegisterUserCommandHandler(IUserRespository _iUserRespository, IUnitOfWork unitOfWork, IPasswordHasher passwordHasher,
    ILogger<RegisterUserCommandHandler> logger, IDateTimeProvider iDateTimeProvider, IConfiguration configuration,IEmailAddressService _emailAddressService
    ) : ICommandHandler<RegisterUserCommand, Response<User>>
    {
        private IUserRespository _IUserRepository = _iUserRespository;
        private readonly ILogger<RegisterUserCommandHandler> _logger = logger;
        private readonly IDateTimeProvider _iDateTimeProvider = iDateTimeProvider;
        private readonly IConfiguration _iconfiguration = configuration;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IEmailAddressService _emailAddressService = _emailAddressService;

        public async Task<ErrorOr<Response<User>>> Handle(
            RegisterUserCommand command,
            CancellationToken cancellationToken)
        {
            try
            {
               
               var emailTaken = await _IUserRepository.GetAnyByUserEmailAsync(command.Email, cancellationToken);
                // When the email is taken, no user is added and no mail is sent.
                if (emailTaken)
                {
                    _logger.LogError("The provided email {@email} already exist.", command.Email);
                    return SharedKernel.Errors.Common.Conflict("User", $"The provided email is not unique {command.Email}");

                }

                var user = new User
                {
                    Email = command.Email,
                    NormalizedEmail = command.Email.ToUpperInvariant(),
                    UserName = command.Email,
                    NormalizedUserName = command.Email.ToUpperInvariant(),
                    FirstName = command.FirstName,
                    LastName = command.LastName,
                    CreatedAt = _iDateTimeProvider.UtcNow,
                    VerificationToken = Guid.NewGuid().ToString(), PhoneNumberConfirmed = true,
                };
                user.PasswordExpired = false;
                user.IsDeleted = false;
                user.IsLocked = false;
                user.Verified = DateTime.Now;
                // int.Parse throws if the setting is missing or not numeric; the catch below turns
                // that into a DatabaseError result.
                user.UserNameChangeLimit = int.Parse(_iconfiguration.GetSection("UserSetting:UserNameChangeLimit").Value);
                user.MustChangePassword = true;
                // The repository result is what the handler returns, on both the failure and the
                // success path.
                var result = await _IUserRepository.AddAsync(user, command.RoleId, cancellationToken);

                if (result.Succeeded)
                {
                    //Define the relative path to your template
                    string templateRelativePath = Path.Combine("EmailTemplate", "GetPasswordEmail.html");
                    // The template resolves against the application's base directory, so the
                    // EmailTemplate folder must sit beside the running binaries.
                    string templatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, templateRelativePath);

                    // The mail goes out before changes are persisted; an exception from either
                    // call lands in the catch.
                    await _emailAddressService.SendInitialPasswordMail(templatePath, command.Email, "Initial Password");
                }
                else
                {
                    // On a failed add, no mail is sent and nothing is persisted.
                    return result;
                }

                await _unitOfWork.PersistChangesAsync(cancellationToken: cancellationToken);

                _logger.LogInformation("User account created successfully. ID: {Id}", user.Id);
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogCritical(ex, "Error creating user account. {@email}", command.Email);
                // The full exception text, stack included, is carried in the error.
                return SharedKernel.Errors.Infrastructure.DatabaseError("Failed to process request " + command.Email, ex.ToString());
            }
        }
        public async Task<string> RegisterUserAsync(string email, string firstName, string lastName, CancellationToken cancellationToken = default)
        {
            try
            {

                // The transaction opens first so the catch always has something to roll back.
                await _unitOfWork.BeginTransactionAsync(cancellationToken);


                var beneficiaryExists = await _IUserRepository.GetUserDetailsByEmailAsync(email, cancellationToken);


                if (beneficiaryExists != null)
                {
                    // This is thrown inside the try, so the catch rolls back before it propagates.
                    throw new InvalidOperationException($"User with email {email} already exists");
                }


                // Persist changes to the database
                await _unitOfWork.SaveChangesAsync(cancellationToken);

                // Commit the transaction
                await _unitOfWork.CommitTransactionsAsync(cancellationToken);

                _logger.LogInformation("User registered successfully with email {Email}", email);

                return null;
            }
            catch (Exception)
            {

                await _unitOfWork.RollbackTransactionAsync(cancellationToken);

                // A bare throw keeps the original stack trace for callers.
                throw; // Re-throw the exception

            }


        }

    }

}
