/*
 * Defines the outcomes of fetching an auth code and the asynchronous, cancellable call that
 * fetches one.
 */
using System.Threading;
using System.Threading.Tasks;

namespace RelayRecorder.Upload
{
    public enum AuthCodeProviderExecutionStatus
    {
        Success,
        Error,
        TimeOut,
        Cancelled
    }

    public interface IAuthCodeProvider
    {
        Task<AuthCodeProviderExecutionResult> GetAuthCodeAsync(CancellationToken cancellationToken);
    }
}
