namespace Com.Hp.Evraria.Lfp.Pu.Axl.Services
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds the application's services by the interface they are asked for.
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// Registers the service for the type T; a later registration replaces an earlier one.
        /// </summary>
        public static void AddService<T>(T service)
        {
            lock (services)
            {
                services[typeof(T)] = service;
            }
        }

        /// <summary>
        /// Gets the service registered for the type T, or the default when none is.
        /// </summary>
        public static T GetService<T>()
        {
            lock (services)
            {
                object service;
                return services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
            }
        }
    }
}
