/*
 * Supplies built-in fallback values for the scheduler's settings through the overrides declared by
 * the base NFiboConfigurator. Single values come from one dictionary, and keyed collections come
 * from four others, all built fresh in the constructor. NFiboScheduler reads Looping as its timer
 * interval in milliseconds. It reads Lapses, Caducities and Retries by task type when it builds a
 * task, and URLSequence when it creates one task per server.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Reflection;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;

    /// <summary>
    /// Configurator for the scheduler module.
    /// </summary>
    public class NFiboSchedulerConfigurator : NFiboConfigurator
    {
        /// <summary>
        /// Holds the single-value defaults. SetDefaultConfigValue writes here, so a change is seen
        /// only by later GetDefaultConfigValue calls on this same instance.
        /// </summary>
        private Dictionary<string, string> defaultConfig;
        private Dictionary<string, string> defaultLapsesConfig;
        private Dictionary<string, string> defaultCaducitiesConfig;
        private Dictionary<string, string> defaultRetriesConfig;
        private Dictionary<string, string> defaultUrlConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboSchedulerConfigurator"/> class.
        /// </summary>
        public NFiboSchedulerConfigurator()
        {
            this.Module = FiboModule.Scheduler;
            // Each field gets its own new dictionary, so writes through one configurator never
            // reach another.
            this.defaultConfig = NFiboSchedulerConfigurator.GetDefaultConfig();
            this.defaultLapsesConfig = NFiboSchedulerConfigurator.GetDefaultLapsesConfig();
            this.defaultCaducitiesConfig = NFiboSchedulerConfigurator.GetDefaultCaducitiesConfig();
            this.defaultRetriesConfig = NFiboSchedulerConfigurator.GetDefaultRetriesConfig();
            this.defaultUrlConfig = NFiboSchedulerConfigurator.GetDefaultServersConfig();
        }

        /// <summary>
        /// Gets the default configuration value.
        /// </summary>
        /// <param name="item">Name of the default configuration.</param>
        /// <returns>
        /// The default value for the parameter configuration.
        /// </returns>
        protected override string GetDefaultConfigValue(string item)
        {
            // An unknown name makes the dictionary indexer throw KeyNotFoundException. Only
            // Looping is present unless SetDefaultConfigValue has added more.
            return this.defaultConfig[item];
        }

        /// <summary>
        /// Sets the default configuration.
        /// </summary>
        /// <param name="item">Name of the default configuration.</param>
        /// <param name="value">The value.</param>
        protected override void SetDefaultConfigValue(string item, string value)
        {
            // Adds the name if it is absent or overwrites it, without checking the value.
            this.defaultConfig[item] = value;
        }

        /// <summary>
        /// Gets the default configuration.
        /// </summary>
        /// <param name="item">The default item for get configuration.</param>
        /// <param name="collection">The collection name.</param>
        /// <returns>The default collection.</returns>
        protected override Dictionary<string, string> GetDefaultConfigCollection(string item, string collection)
        {
            Dictionary<string, string> collectionConfiguration = null;
            // Both the item and the collection name must match. For example, Lapses paired with
            // collection retry leaves the result null and ends in the exception below.
            if (item == "Lapses")
            {
                if (collection == "lapse")
                {
                    collectionConfiguration = this.defaultLapsesConfig;
                }
            }
            else if (item == "Caducities")
            {
                if (collection == "caducity")
                {
                    collectionConfiguration = this.defaultCaducitiesConfig;
                }
            }
            else if (item == "Retries")
            {
                if (collection == "retry")
                {
                    collectionConfiguration = this.defaultRetriesConfig;
                }
            }
            else if (item == "URLSequence" && collection == "url")
            {
                collectionConfiguration = this.defaultUrlConfig;
            }

            // Any unknown item, or a known item paired with the wrong collection name, is reported
            // as a missing setting rather than returned as null.
            if (collectionConfiguration == null)
            {
                throw new SettingsPropertyNotFoundException("item=" + item + " collection=" + collection);
            }

            // The live dictionary is returned, not a copy, so a caller that modifies it changes
            // this instance's defaults.
            return collectionConfiguration;
        }

        private static Dictionary<string, string> GetDefaultConfig()
        {
            // NFiboScheduler.Start reads Looping as the timer interval, so 60000 gives one pass
            // over the task list every 60 seconds.
            return new Dictionary<string, string>() 
            {
                {"Looping", "60000"}
            };
        }

        private static Dictionary<string, string> GetDefaultLapsesConfig()
        {
            // Values are minutes, keyed by task type. CreateNewTask reads only the Error entry
            // from here. A Main task's lapse instead comes from the JSON MaxHours setting times
            // 60, or from its own 10080 constant.
            return new Dictionary<string, string>()
            {
                {"Main", "10080"},
                {"Error", "60"}
            };
        }

        private static Dictionary<string, string> GetDefaultCaducitiesConfig()
        {
            // Read by task type through the base class's boolean accessor to set
            // NFiboTask.Expires. That flag decides whether a task gets an expiration date and
            // whether it is handled as an error task when rescheduled.
            return new Dictionary<string, string>()
            {
                {"Main", "0"},
                {"Error", "1"}
            };
        }

        private static Dictionary<string, string> GetDefaultRetriesConfig()
        {
            // Multiplied by the lapse only for tasks that expire. An Error task with lapse 60 and
            // 24 retries expires 60 × 24 = 1440 minutes after the base time.
            return new Dictionary<string, string>()
            {
                {"Main", "-1"},
                {"Error", "24"}
            };
        }

        private static Dictionary<string, string> GetDefaultServersConfig()
        {
            // The keys only label the entries. The single-argument CreateTasksPerServer makes one
            // Main task per URL value, and each value must parse as a Uri.
            return new Dictionary<string, string>()
            {
                {"1", "https://upload.example/ledm/upl.ashx"},
                {"2", "https://post.example/post-embed/ewspost"}
            };
        }
    }
}
