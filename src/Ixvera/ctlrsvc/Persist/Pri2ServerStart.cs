/*
 * Adapts a PersistServer to the Module lifecycle by forwarding each phase override to the server
 * method of the same name: Init, Prepare, RecoverInternal, Start, Stop, InfraStop, Disconnect and
 * Terminate. Each phase wraps its server call in a try/catch that passes any exception to
 * Dus.FatalException, then confirms the phase to the base Module. The server is built, given its
 * stop callback and registered during Init, so Init must run before any later phase touches
 * mPersistServer. Stop is the one phase that confirms through that callback instead of directly.
 */
using System;
using Ixvera.IFace.Pri2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.ctlrsvc.Persist
{
    public class Pri2ServerStart : Module
    {
        /// <summary>
        /// Created in Init, and every later phase dereferences it, so it is null if Init never ran.
        /// </summary>
        private PersistServer mPersistServer;
        protected override void Init()
        {
            Dus.Trace2("");
            try 
            {
                mPersistServer = new PersistServer();
                // Subscribed before the server's Init and Register; this callback is the only
                // place ConfirmStop is called.
                mPersistServer.ServerStoppedFaseCompletedHandler += () => 
                    {
                        Dus.Trace2("# confirm stop");
                        this.ConfirmStop();
                    };
                mPersistServer.Init();
                // The server registers during Init, so the Register phase below only confirms.
                mPersistServer.Register();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }   
            // The catch does not rethrow, so init is confirmed even after a handled exception,
            // provided Dus.FatalException returns.
            Dus.Trace2("ConfirmInit");  
            this.ConfirmInit();
        }
        
        protected override void Register()
        {
            Dus.Trace2("");
            Dus.Trace2("ConfirmRegister");
            this.ConfirmRegister();
        }   
        
        protected override void Prepare()
        {
            Dus.Trace2("");
            try
            {
                mPersistServer.Prepare();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }   
            Dus.Trace2("ConfirmPrepare");
            this.ConfirmPrepare();
        }
        
        protected override void RecoverInternal()
        {    
            Dus.Trace2("");
            try
            {
                mPersistServer.RecoverInternal();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }   
            Dus.Trace2("ConfirmRecoverInternal");
            this.ConfirmRecoverInternal();
        }   
        
        protected override void Start()
        {
            Dus.Trace2("");
            try
            {
                mPersistServer.Start();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }
            Dus.Trace2("ConfirmStart");
            this.ConfirmStart();
        }
        
        /// <summary>
        /// No confirmation here: ConfirmStop comes from the handler set in Init once the server
        /// reports its stop phase done.
        /// </summary>
        protected override void Stop()
        {
            Dus.Trace2("");
            try
            {
                mPersistServer.Stop();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }   
        }
        
        protected override void InfraStop()
        {
            Dus.Trace2("");
            try
            {
                mPersistServer.InfraStop();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }
            this.ConfirmInfraStop();
        }   
        
        protected override void Disconnect()
        {    
            Dus.Trace2("");
            try
            {
                mPersistServer.Disconnect();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }
            Dus.Trace2("ConfirmDisconnect");
            this.ConfirmDisconnect();
        }
        
        protected override void Terminate()
        {
            Dus.Trace2("");
            try
            {
                mPersistServer.Terminate();
            }
            catch(Exception e)
            {
                Dus.FatalException(e);
            }
            Dus.Trace2("ConfirmTerminate");
            this.ConfirmTerminate();
        }
    }
}
