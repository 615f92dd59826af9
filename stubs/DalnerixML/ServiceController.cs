// Stand-in for the Windows service control manager's view of the service "DalnerixML"
// (System.ServiceProcess.ServiceController, which Mono doesn't implement on Linux). The state word
// is the "status" attribute of the DalnerixML stand-in's service.xml; no value means Running.
using System;
using System.Threading;
using Interop.DalnerixMLLib;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        public ServiceController(string name)
        {
        }

        public ServiceControllerStatus Status
        {
            get { return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), COLSCoreClass.ServiceValue("status", "Running")); }
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot start service DalnerixML: it is " + Status + ".");
            COLSCoreClass.SetServiceValue("status", ServiceControllerStatus.Running.ToString());
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot stop service DalnerixML: it is not started.");
            COLSCoreClass.SetServiceValue("status", ServiceControllerStatus.Stopped.ToString());
        }

        public void Refresh()
        {
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
                Thread.Sleep(250);
        }

        public void Dispose()
        {
        }
    }
}
