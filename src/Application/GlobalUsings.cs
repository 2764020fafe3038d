global using Application.Abstractions.Authentication.Custom;
global using Application.Abstractions.Data;
global using Application.Abstractions.EntityRepositories.Users;
global using Application.Abstractions.Messaging;
global using Application.Abstractions.Services;
global using ErrorOr;
global using Microsoft.Extensions.Logging;
global using SharedKernel;
global using Errors = SharedKernel.Errors;
