/*
 * Declares the regular and anonymous sign-in calls, each taking login data with service versions
 * and returning a Guid.
 */
using System;
using VELVENEX.Editor.Services.DALDADOR.JoinService;
using Solmeren.Common.Responses;

namespace VELVENEX.Editor.Services
{
    public interface IJoinServicProxyClient
    {
        Guid Login(LoginData login, ServicesVersion versions);
        Guid LoginAsAnonymous(LoginData login, ServicesVersion versions);
    }
}
