// Stand-in for the controller's module base class: Run calls a phase, each ConfirmX raises Confirmed.
using System;

namespace Ixvera.IFace.Pri2
{
    public enum Fase { Init, Register, Prepare, RecoverInternal, Start, Stop, InfraStop, Disconnect, Terminate }

    public abstract class Module
    {
        public event Action<Fase> Confirmed;

        public void Run(Fase fase)
        {
            Action[] fases = { Init, Register, Prepare, RecoverInternal, Start, Stop, InfraStop, Disconnect, Terminate };
            fases[(int)fase]();
        }

        protected abstract void Init();
        protected abstract void Register();
        protected abstract void Prepare();
        protected abstract void RecoverInternal();
        protected abstract void Start();
        protected abstract void Stop();
        protected abstract void InfraStop();
        protected abstract void Disconnect();
        protected abstract void Terminate();

        protected void ConfirmInit() => Confirmed?.Invoke(Fase.Init);
        protected void ConfirmRegister() => Confirmed?.Invoke(Fase.Register);
        protected void ConfirmPrepare() => Confirmed?.Invoke(Fase.Prepare);
        protected void ConfirmRecoverInternal() => Confirmed?.Invoke(Fase.RecoverInternal);
        protected void ConfirmStart() => Confirmed?.Invoke(Fase.Start);
        protected void ConfirmStop() => Confirmed?.Invoke(Fase.Stop);
        protected void ConfirmInfraStop() => Confirmed?.Invoke(Fase.InfraStop);
        protected void ConfirmDisconnect() => Confirmed?.Invoke(Fase.Disconnect);
        protected void ConfirmTerminate() => Confirmed?.Invoke(Fase.Terminate);
    }
}
