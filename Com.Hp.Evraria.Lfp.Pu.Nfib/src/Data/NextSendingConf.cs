/*
 * Carries the four until-next-sending limits as nullable integers for data contract serialization.
 * Every setter stores whatever NFiboValidator.ValidateNextSending returns for that member's name,
 * so values set in code and values read from input both pass through it. OnDeserializing first
 * fills each field from NFiboValidator.DefaultNextSending, so a member absent from the input keeps
 * its default.
 */
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;
using System.Runtime.Serialization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    [DataContract]
    public class NextSendingConf
    {
        /// <summary>
        /// Each constant is both the serialized member name and the name passed to the validator,
        /// so renaming one changes the wire format and the validator input together.
        /// </summary>
        private const string MaxHoursMetaData = "max-hours-until-next-sending";
        private const string MaxJobsMetaData = "max-jobs-until-next-sending";
        private const string MaxEventsMetaData = "max-events-until-next-sending";
        private const string MinMinutesMetaData = "min-minutes-until-next-sending";

        private int? maxHours;

        // Fibonacci Maximum number of hours until next sending.
        [DataMember(Name = MaxHoursMetaData, Order = 1)]
        public int? MaxHours
        {
            get { return this.maxHours; }
            set
            {
                this.maxHours = NFiboValidator.ValidateNextSending(MaxHoursMetaData, value);
            }
        }

        private int? maxJobs;

        // Fibonacci Maximum number of jobs until next sending.
        [DataMember(Name = MaxJobsMetaData, Order = 2)]
        public int? MaxJobs
        {
            get { return this.maxJobs; }
            set
            {
                this.maxJobs = NFiboValidator.ValidateNextSending(MaxJobsMetaData, value);
            }
        }

        private int? maxEvents;

        // Fibonacci Maximum number of events until next sending.
        [DataMember(Name = MaxEventsMetaData, Order = 3)]
        public int? MaxEvents
        {
            get { return this.maxEvents; }
            set
            {
                this.maxEvents = NFiboValidator.ValidateNextSending(MaxEventsMetaData, value);
            }
        }

        private int? minMinutes;

        // Fibonacci Minimum number of minutes until next sending.
        [DataMember(Name = MinMinutesMetaData, Order = 4)]
        public int? MinMinutes
        {
            get { return this.minMinutes; }
            set
            {
                this.minMinutes = NFiboValidator.ValidateNextSending(MinMinutesMetaData, value);
            }
        }

        /// <summary>
        /// Data contract deserialization runs no constructor or field initializer, so without this
        /// hook a member missing from the input would stay null; the hook runs before any member is
        /// read.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            // These lines write the fields directly, so the defaults skip ValidateNextSending.
            this.maxHours = NFiboValidator.DefaultNextSending(MaxHoursMetaData);
            this.maxJobs = NFiboValidator.DefaultNextSending(MaxJobsMetaData);
            this.maxEvents = NFiboValidator.DefaultNextSending(MaxEventsMetaData);
            this.minMinutes = NFiboValidator.DefaultNextSending(MinMinutesMetaData);
        }
    }
}
