namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler
{
    using System;

    /// <summary>
    /// Class for the represent the task properties.
    /// </summary>
    [Serializable]
    public class NFiboTask
    {
        /// <summary>
        /// Gets or sets the task identifier.
        /// </summary>
        /// <value>
        /// The task identifier.
        /// </value>
        public int TaskId { get; set; }

        /// <summary>
        /// Gets or sets the device, the identifier of device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public string Device { get; set; }

        /// <summary>
        /// Gets or sets the fire date and time for send.
        /// </summary>
        /// <value>
        /// The fire time.
        /// </value>
        public DateTime FireDate { get; set; }

        /// <summary>
        /// Gets or sets the lapse in minutes for send.
        /// </summary>
        /// <value>
        /// The lapse.
        /// </value>
        public int Lapse { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is registered.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is registered; otherwise, <c>false</c>.
        /// </value>
        public bool IsRegistered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="NFiboTask"/> expires.
        /// </summary>
        /// <value>
        /// <c>true</c> if expires; otherwise, <c>false</c>.
        /// </value>
        public bool Expires { get; set; }

        /// <summary>
        /// Gets or sets the expiration date and time.
        /// </summary>
        /// <value>
        /// The expiration date and time.
        /// </value>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="NFiboTask"/> is expired.
        /// </summary>
        /// <value>
        ///   <c>true</c> if expired; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpired
        {
            get
            {
                // A task with Expires false never expires, whatever ExpirationDate holds.
                bool result = false;

                if (this.Expires)
                {
                    // The comparison uses local time, matching the DateTime.Now used for BaseTime.
                    result = this.ExpirationDate < DateTime.Now;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is fire time.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is fire time; otherwise, <c>false</c>.
        /// </value>
        public bool IsFireTime
        {
            get
            {
                // FireDate must be strictly passed. With timer ticks, a task fires at the first
                // tick after FireDate, up to one interval late.
                return (DateTime.Now > this.FireDate);
            }
        }

        /// <summary>
        /// Gets or sets the server, the URI complete.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public Uri Server { get; set; }
    }
}
