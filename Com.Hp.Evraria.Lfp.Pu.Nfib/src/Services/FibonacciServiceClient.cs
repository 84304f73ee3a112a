namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Services
{
    using System;
    using System.ServiceModel;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

    /// <summary>
    /// Client to create channels of the Fibonacci service
    /// </summary>
    public class FibonacciServiceClient : IDisposable
    {
        /// <summary>
        /// Represents the Channel Factory.
        /// </summary>
        private CustomChannelFactory<IFiboService> factory;

        /// <summary>
        /// Initializes a new instance of the FibonacciServiceClient class.
        /// </summary>
        /// <param name="configurationPath">Configuration file path</param>
        /// <param name="name">A Contract Name</param>
        /// <param name="addressName">Address name</param>
        public FibonacciServiceClient(string configurationPath, string name, string addressName)
        {
            // The factory only builds its endpoint when both configurationPath and name are
            // non-empty.
            this.factory = new CustomChannelFactory<IFiboService>(configurationPath, name, addressName);
        }

        /// <summary>
        /// Initializes a new instance of the FibonacciServiceClient class.
        /// </summary>
        /// <param name="configurationPath">Configuration file path</param>
        /// <param name="name">A Contract Name</param>
        public FibonacciServiceClient(string configurationPath, string name)
            : this(configurationPath, name, string.Empty)
        {
        }

        /// <summary>
        /// Finalize the class
        /// </summary>
        ~FibonacciServiceClient()
        {
            // The finalizer passes false, so it never touches the factory, a managed object that
            // may already have been finalized.
            this.Dispose(false);
        }

        /// <summary>
        /// Create the communication Channel
        /// </summary>
        /// <returns>Returns the channel object</returns>
        public IFiboService CreateChannel()
        {
            // Every call creates a new channel from the same factory; only valid until Dispose.
            return this.factory.CreateChannel();
        }

        /// <summary>
        /// Dispose all the instances.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free up the channel factory
        /// </summary>
        /// <param name="disposing">Status</param>
        private void Dispose(bool disposing)
        {
            if (disposing && this.factory != null)
            {
                this.factory.Close();
                // After this the instance cannot create channels, and a further Dispose call
                // does nothing.
                this.factory = null;
            }
        }
    }
}
