// Stand-in for the host framework's cancellation token, handing on to System.Threading's.
using System;

namespace Ace.Tasking.Cancellation
{
    public struct CancellationToken
    {
        private readonly System.Threading.CancellationToken _token;

        internal CancellationToken(System.Threading.CancellationToken token)
        {
            _token = token;
        }

        public static CancellationToken None => default(CancellationToken);

        public bool IsCancellationRequested => _token.IsCancellationRequested;

        public bool CanBeCancelled => _token.CanBeCanceled;

        public IDisposable Register(Action callback)
        {
            return _token.Register(callback);
        }
    }

    public class CancellationTokenSource
    {
        private readonly System.Threading.CancellationTokenSource _source = new System.Threading.CancellationTokenSource();

        public CancellationToken Token => new CancellationToken(_source.Token);

        public void Cancel()
        {
            _source.Cancel();
        }
    }
}
