// Stand-in for the phone's main thread (its looper): work posted to it runs at once on the calling thread.
using System.Threading;

namespace X_Ugaritic.AndroidHost
{
    public class MainThread : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => d(state);
    }
}
