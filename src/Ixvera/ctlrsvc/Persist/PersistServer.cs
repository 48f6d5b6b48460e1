/*
 * Traces each server phase call with empty text; only Stop does more, handing the
 * ServerStoppedFaseCompletedHandler event to a thread-pool work item, so listeners hear of it on
 * another thread, possibly after Stop has returned.
 */
using System;
using System.Threading;
using Ixvera.Proglibs.Dus;

namespace Ixvera.ctlrsvc.Persist
{
    /// <summary>
    /// The PERSIST server behind Pri2ServerStart. Stop completes on a worker thread, which raises
    /// ServerStoppedFaseCompletedHandler.
    /// </summary>
    public class PersistServer
    {
        public event Action ServerStoppedFaseCompletedHandler;

        public void Init()
        {
            Dus.Trace2("");
        }

        public void Register()
        {
            Dus.Trace2("");
        }

        public void Prepare()
        {
            Dus.Trace2("");
        }

        public void RecoverInternal()
        {
            Dus.Trace2("");
        }

        public void Start()
        {
            Dus.Trace2("");
        }

        public void Stop()
        {
            Dus.Trace2("");
            // The handler is read when the work item runs, not now, so a subscriber added in the
            // meantime is still called, and with none nothing happens.
            ThreadPool.QueueUserWorkItem(_ => ServerStoppedFaseCompletedHandler?.Invoke());
        }

        public void InfraStop()
        {
            Dus.Trace2("");
        }

        public void Disconnect()
        {
            Dus.Trace2("");
        }

        public void Terminate()
        {
            Dus.Trace2("");
        }
    }
}
