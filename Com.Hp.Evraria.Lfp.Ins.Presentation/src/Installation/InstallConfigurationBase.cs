using System;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;
using log4net;
using System.Threading;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    /// <summary>
    /// The base class for all the components
    /// </summary>
   public abstract class InstallConfigurationBase : Infrastructure.Application.ViewModelBase
    {
		#region FIELDS

		/// <summary>
		/// Counts the milliseconds already waited by WaitForSpecifiedTime.
		/// </summary>
		private int maxMilliseconds;
		private bool mandatory;
		private bool isInstalled;
		private bool isSelected;
		private bool isProcessInProgress;
		private bool isProcessCompleted;
		private bool isReady;
		private bool isFailed;
		private bool isCancelled;
		private bool isCanceledByInstallation;
        private bool isDriver;
        private bool isApp;
        #endregion

        #region EVENTS

        public event EventHandler<InstallationEventArgs> InstallationProcessStatusChanged;
		public event EventHandler<EventArgs> FeatureSelected;

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Title of the component
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Small message that describes the component to install.
		/// </summary>
		public string ShortDescription { get; set; }

		/// <summary>
		/// Long message that describes more characteristics
		/// </summary>
		public string LongDescription { get; set; }

		/// <summary>
		/// The path to launch in case of install, unintall or upgrade
		/// </summary>
		public string FilePath { get; set; }

		/// <summary>
		/// The registry path to ask if the component is installed
		/// </summary>
		public string RegistryPath { get; set; }

		/// <summary>
		/// The OS that this component support
		/// </summary>
		public string OSType { get; set; }

		/// <summary>
		/// The approximated size of the installed component
		/// </summary>
		public float FeatureSize { get; set; }

		/// <summary>
		/// If the callee not need to know if the component is mandatory.
		/// </summary>
		public bool Mandatory
		{
			// Setting this raises FeatureSelected before the change notifications.
			// ComponentIsEnabled is also notified because it depends on this value.
			get
			{
				return this.mandatory;
			}
			set
			{
				this.mandatory = value;
				LaunchFeatureCheckedEvent();
				OnPropertyChanged("Mandatory"); 
				OnPropertyChanged("ComponentIsEnabled");
			}
		}

		/// <summary>
		/// The unique ID for the component.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// ProductCodeUUID
		/// </summary>
		public string ProductCodeUUID { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Model
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Driver name
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// Queue name
        /// </summary>
        public string QueueName { get; set; }

		/// <summary>
		/// A property that says if the component is installed
		/// </summary>
		public bool IsInstalled
		{
			// Like Mandatory, this fires FeatureSelected and refreshes ComponentIsEnabled.
			get
			{
				return this.isInstalled;
			}
			set
			{
				this.isInstalled = value;
				LaunchFeatureCheckedEvent();
				OnPropertyChanged("IsInstalled"); 
				OnPropertyChanged("ComponentIsEnabled");
			}
		}

		/// <summary>
		/// A property that says if the user has checked the checkbox to enable this component
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			// Fires FeatureSelected on every assignment, even when the value does not change.
			set
			{
				this.isSelected = value;
				this.LaunchFeatureCheckedEvent();
				OnPropertyChanged("IsSelected");
			}
		}

        /// <summary>
        /// The attribute sits before the doc comment, so the summary is not attached as XML
        /// documentation.
        /// </summary>
        [CLSCompliant(false)]
        /// <summary>
        /// A property that says if the component is driver from an installed printer.
        /// </summary>
        public bool IsDriver
        {
            get
            {
                return this.isDriver;
            }
            set
            {
                this.isDriver = value;
            }
        }

        [CLSCompliant(false)]
        /// <summary>
        /// A property that says if the component is app from an installed printer.
        /// </summary>
        public bool IsApp
        {
            get
            {
                return this.isApp;
            }
            set
            {
                this.isApp = value;
            }
        }

		/// <summary>
		/// A property that says if the component is in the instalation proccess
		/// </summary>
		public bool IsProcessInProgress
		{
			get
			{
				return this.isProcessInProgress;
			}
			set
			{
				this.isProcessInProgress = value;
				OnPropertyChanged("IsProcessInProgress");
			}
		}

		/// <summary>
		/// A property that says if the component has completed the instalation proccess
		/// </summary>
		public bool IsProcessCompleted
		{
			get
			{
				return this.isProcessCompleted;
			}
			set
			{
				this.isProcessCompleted = value;
				OnPropertyChanged("IsProcessCompleted");
			}
		}


		/// <summary>
		/// A property that says if the component is ready to be installed
		/// </summary>
		public bool IsReady
		{
			get
			{
				return this.isReady;
			}
			set
			{
				this.isReady = value;
				OnPropertyChanged("IsReady");
			}
		}

		/// <summary>
		/// A property that says if the component can not be installed
		/// </summary>
		public bool IsFailed
		{
			get
			{
				return this.isFailed;
			}
			// IsFailedOrCancelled has no setter, so each of its inputs must raise its change
			// notification.
			set
			{
				this.isFailed = value;
				OnPropertyChanged("IsFailed");
				OnPropertyChanged("IsFailedOrCancelled");
			}
		}

		/// <summary>
		/// A property that says if the installation was cancelled by the user
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled",
    Justification = "Cancelled is correct spelling in en-uk")]
		public bool IsCancelled
		{
			get
			{
				return this.isCancelled;
			}
			set
			{
				this.isCancelled = value;
				OnPropertyChanged("IsCancelled");
				OnPropertyChanged("IsFailedOrCancelled");
			}
		}

		/// <summary>
		/// Implem of properties that determine if was cancelled or failed.
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled",
    Justification = "Cancelled is correct spelling in en-uk")]
		public bool IsFailedOrCancelled
		{
			get
			{
				return (this.IsFailed || this.IsCancelled);
			}
		}

		/// <summary>
		/// A property that says if the installation was cancelled by the installation proccess (NO was selected in the Maintenance screen)
		/// </summary>
		public bool IsCanceledByInstallation
		{
			get
			{
				return this.isCanceledByInstallation;
			}
			set
			{
				this.isCanceledByInstallation = value;
				OnPropertyChanged("IsCanceledByInstallation");
			}
		}

		public string VersionNumber { get; set; }
		public bool Uninstall { get; set; }
		/// <summary>
		/// Port Type
		/// </summary>
		public HPDIIPortType PortType {get; set;}
		
        /// <summary>
        /// A property that determines the status of the component when it
        /// is checking the status of the printer
        /// </summary>
		public HPDIICheckProcessStatus ProcessStatus
		{
			get;
			set;
		}

		/// <summary>
		/// A method that set some properties that init the proccess
		/// </summary>
		public void StartStatusProcess()
		{
			this.IsProcessInProgress = false;
			this.IsProcessCompleted = false;
			this.IsReady = false;
			this.IsFailed = false;
		}

		/// <summary>
		/// If the component is mandatory to install it will check automatically this
		/// component
		/// </summary>
		public bool ComponentIsEnabled 
		{
			get //On screen we don't want to deal with properties regarding cheking.
			{
				// The checkbox is editable only for components that are neither installed nor
				// mandatory.
				return (!this.IsInstalled && !this.Mandatory);
			}
		}

		#endregion

		#region METHODS

		public abstract HPDIIProcessError RunInstall();

		public abstract HPDIIProcessError RunUninstall();

		public abstract HPDIIProcessError RunUpgrade();

        /// <summary>
        /// Raises FeatureSelected with empty args, and does nothing when no handler is attached.
        /// </summary>
        public void LaunchFeatureCheckedEvent()
        {
            if(FeatureSelected != null)
            {
                EventArgs e = new EventArgs();
                FeatureSelected(this, e);
            }
        }
		
        /// <summary>
        /// This method fires the Installation Proccess event.
        /// </summary>
        public void LaunchInstallationProcessEvent()
        {
            if (InstallationProcessStatusChanged != null)
            {
                // The event carries this component and its current ProcessStatus.
                InstallationEventArgs e = new InstallationEventArgs(this);
                e.Status = this.ProcessStatus;
                InstallationProcessStatusChanged(this, e);
            }
        }

		/// <summary>
		/// maxTime is in seconds and blocks the calling thread in 1-second steps; 3 waits 3000 ms.
		/// A zero or negative value returns at once.
		/// </summary>
		protected void WaitForSpecifiedTime(int maxTime)
		{
			this.maxMilliseconds = 0;
			// maxTime * 1000 overflows above about 2,147,483 seconds. Such a limit turns negative
			// and the loop ends immediately.
			if (maxTime > 0 && maxTime < Int32.MaxValue)
			{
				while (this.maxMilliseconds < (maxTime * 1000))
				{
                    Thread.Sleep(1000);
					this.maxMilliseconds += 1000;
				}
			}
		}

		#endregion  End Methods
    }
}
