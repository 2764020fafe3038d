/*
 * Defines the permission query, which requires a UserId when it is constructed, and its handler,
 * which asks the permission repository for that user's MenuSetup entries.
 */
using Application.Abstractions.Authorization;
using Application.Abstractions.Messaging;
using Domain.Application.Dtos;
using ErrorOr;
using MediatR;

namespace Application.Handlers.Queries.Permission
{
    public class GetPermissionQuery : IQuery<List<MenuSetup>>
    {
        public required string UserId { get; set; }
    }

    internal class GetPermissionQueryHandler(IPermissionRepository permissionRepository) : IQueryHandler<GetPermissionQuery, List<MenuSetup>>
    {
        private readonly IPermissionRepository _permissionRepository=permissionRepository;
        public async Task<ErrorOr<List<MenuSetup>>> Handle(GetPermissionQuery request, CancellationToken cancellationToken)
        {
           // The repository's result is returned as it is, and this handler adds no checks or
           // error mapping of its own.
           return await _permissionRepository.GetPermissionsByUserIdAsync(request.UserId);
        }
    }
}
