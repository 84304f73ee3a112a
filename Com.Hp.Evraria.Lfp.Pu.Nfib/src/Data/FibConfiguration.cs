using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;

using Com.Hp.Evraria.Lfp.Pu.Nfib.Data;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// Represents a data sender configuration.
    /// </summary>
    [DataContract]
    public class DataSenderConf
    {
        /// <summary>
        /// The HTTP sources.
        /// </summary>
        private List<string> httpSources;

        /// <summary>
        /// The HTTP destinies.
        /// </summary>
        private List<string> httpDestinations;

        /// <summary>
        /// The anonymous mode hash elements.
        /// </summary>
        private List<string> anonymousModeHashElements;

        /// <summary>
        /// The anonymous mode remove elements.
        /// </summary>
        private List<string> anonymousModeRemoveElements;

        /// <summary>
        /// The PII mode hash elements.
        /// </summary>
        private List<string> piiModeHashElements;

        /// <summary>
        /// The PII mode remove elements.
        /// </summary>
        private List<string> piiModeRemoveElements;

        /// <summary>
        /// The PPU mode hash elements.
        /// </summary>
        private List<string> ppuModeHashElements;

        /// <summary>
        /// The PPU mode remove elements.
        /// </summary>
        private List<string> ppuModeRemoveElements;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSenderConf"/> class.
        /// </summary>
        public DataSenderConf()
        {
            // Every list starts empty, so readers never meet a null list when an element is
            // missing.
            this.httpSources = new List<string>();
            this.httpDestinations = new List<string>();
            this.anonymousModeHashElements = new List<string>();
            this.anonymousModeRemoveElements = new List<string>();
            this.piiModeHashElements = new List<string>();
            this.piiModeRemoveElements = new List<string>();
            this.ppuModeHashElements = new List<string>();
            this.ppuModeRemoveElements = new List<string>();
        }

        /// <summary>
        /// Gets or sets the list of HTTP sources.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "http-sources", Order = 1)]
        public IList<string> HttpSources
        {
            get
            {
                return this.httpSources;
            }

            set
            {
                this.httpSources = new List<String>(NFiboValidator.ValidateUrls(HPUrlValidator.HttpSources, value));
            }
        }

        /// <summary>
        /// Gets or sets the list of HTTP destinations.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "http-destinations", Order = 2)]
        public IList<string> HttpDestinations
        {
            get
            {
                return this.httpDestinations;
            }

            set
            {
                // Every assignment drops destinations outside the allowed domains, unless debug
                // mode is on at that moment.
                this.httpDestinations = new List<String>(NFiboValidator.ValidateUrls(HPUrlValidator.HttpDestinations, value));
            }
        }

        /// <summary>
        /// Gets or sets the description of the sender.
        /// </summary>
        [DataMember(Name = "description", Order = 3)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the list of elements to have the hash in anonymous mode.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "anonymous-mode-hash-elements", Order = 4)]
        public IList<string> AnonymousModeHashElements
        {
            get
            {
                return this.anonymousModeHashElements;
            }

            set
            {
                // The incoming list is copied, so later changes to the caller's list do not affect
                // this configuration. A null value throws.
                this.anonymousModeHashElements = new List<string>(value);
            }
        }

        /// <summary>
        /// Gets or sets the list of elements to be removed in anonymous mode.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "anonymous-mode-remove-elements", Order = 5)]
        public IList<string> AnonymousModeRemoveElements
        {
            get
            {
                return this.anonymousModeRemoveElements;
            }

            set
            {
                this.anonymousModeRemoveElements = new List<string>(value);
            }
        }

        /// <summary>
        /// Gets or sets the list of elements to have the hash in PII mode.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "PII-mode-hash-elements", Order = 6)]
        public IList<string> PIIModeHashElements
        {
            get
            {
                return this.piiModeHashElements;
            }

            set
            {
                this.piiModeHashElements = new List<string>(value);
            }
        }

        /// <summary>
        /// Gets or sets the list of elements to be removed in PII mode.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "PII-mode-remove-elements", Order = 7)]
        public IList<string> PIIModeRemoveElements
        {
            get
            {
                return this.piiModeRemoveElements;
            }

            set
            {
                this.piiModeRemoveElements = new List<string>(value);
            }
        }

        /// <summary>
        /// Gets or sets the list of elements to have the hash in PPU mode.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "PPU-mode-hash-elements", Order = 8)]
        public IList<string> PPUModeHashElements
        {
            get
            {
                return this.ppuModeHashElements;
            }

            set
            {
                this.ppuModeHashElements = new List<string>(value);
            }
        }

        /// <summary>
        /// Gets or sets the list of elements to be removed in PPU mode.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "PPU-mode-remove-elements", Order = 9)]
        public IList<string> PPUModeRemoveElements
        {
            get
            {
                return this.ppuModeRemoveElements;
            }

            set
            {
                this.ppuModeRemoveElements = new List<string>(value);
            }
        }
    }

    /// <summary>
    /// The configuration data container class. The default class is FibConfigurationDefaultXDM.
    /// </summary>
    [DataContract]
    [KnownType(typeof(FibConfigurationDefaultXDM))]
    [KnownType(typeof(FibConfigurationDefaultLEDM))]
    [KnownType(typeof(FibConfigurationDefaultXDMMock))]
    [KnownType(typeof(FibConfigurationDefaultLEDMMock))]
    public class FibConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibConfiguration"/> class.
        /// </summary>
       public FibConfiguration()
        {
              // A bare configuration has no senders and a null NextSending.
              this.DataSenders = new List<DataSenderConf>();
        }

        /// <summary>
        /// Gets or sets the Fibonacci core version.
        /// </summary>
        [DataMember(Name = "fibonacci-core-version", Order = 1)]
        public string FibCoreVersion { get; set; }

        /// <summary>
        /// Gets or sets the Server time stamp.
        /// </summary>
        [DataMember(Name = "server-datetime-stamp", Order = 2)]
        public string ServerTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the data senders list
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "It is necessary for load the harcoded information.")]
        [DataMember(Name = "data-senders", Order = 3)]
        public IList<DataSenderConf> DataSenders { get; set; }

        /// <summary>
        /// Gets or sets the next sending information.
        /// </summary>
        [DataMember(Name = "next-sending", Order = 4)]
        public NextSendingConf NextSending { get; set; }
    }
}
