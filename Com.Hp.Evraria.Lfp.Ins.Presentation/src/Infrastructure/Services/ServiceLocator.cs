namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds the installer's services by the type they are asked for.
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        /// <summary>
        /// Registers the service answering for T, replacing an earlier one.
        /// </summary>
        public static void RegisterService<T>(T service)
        {
            lock (Services)
            {
                Services[typeof(T)] = service;
            }
        }

        /// <summary>
        /// Returns the service registered for T, or the default of T when none is.
        /// </summary>
        public static T GetService<T>()
        {
            lock (Services)
            {
                object service;
                return Services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
            }
        }
    }
}
