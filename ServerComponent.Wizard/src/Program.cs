using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Logging;
using CommonServiceLocator;

namespace ServerComponent.Wizard
{
    static class Program
    {
        /// <summary>
        /// Runs the setup wizard; the first argument, when given, is the API key of a saved
        /// subscription to edit.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var logController = new LogController();
            ServiceLocator.SetLocatorProvider(() => new LogControllerLocator(logController));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new View.Wizard(args.Length > 0 ? args[0] : null));
        }
    }

    /// <summary>
    /// Hands out the one log controller.
    /// </summary>
    class LogControllerLocator : ServiceLocatorImplBase
    {
        private readonly ILogController _logController;

        public LogControllerLocator(ILogController logController)
        {
            _logController = logController;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            if (serviceType != typeof(ILogController))
            {
                throw new ActivationException("No instance of " + serviceType);
            }
            return _logController;
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return serviceType == typeof(ILogController) ? new object[] { _logController } : new object[0];
        }
    }
}
