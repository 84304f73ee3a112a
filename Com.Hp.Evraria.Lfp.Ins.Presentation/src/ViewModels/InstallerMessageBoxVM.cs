namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using System.Windows.Input;

    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;

    /// <summary>
    /// Class to  hold the ViewModel to handle a replacement for the standard Windows.MessageBox
    /// </summary>
    public class InstallerMessageBoxVM : ViewModelBase
    {
        #region members

        /// <summary>
        /// Member to hold a member if User has press Yes button
        /// </summary>
        private bool yesClicked;

        /// <summary>
        /// Member to hold a member if User has press Ok button
        /// </summary>
        private bool okeyClicked;

        /// <summary>
        /// Member to hold a member if User has press Close button
        /// </summary>
        private bool closeClicked;

        /// <summary>
        /// The relay command object  for Ok button, represent by method CloseWithYes()
        /// </summary>
        private RelayCommand yesCommand;

        /// <summary>
        /// The relay command object  for Ok button, represent by method CloseWithOk()
        /// </summary>
        private RelayCommand okayCommand;

        /// <summary>
        /// The relay command object for Close button, represent by method CloseWithClose()
        /// </summary>
        private RelayCommand closeCommand;

        /// <summary>
        /// The title of the InstallerMessage
        /// </summary>
        private string windowTitle = string.Empty;

        /// <summary>
        /// The text of the InstallerMessage
        /// </summary>
        private string message = string.Empty;

        /// <summary>
        /// Enumerator defining the type of InstallerMessage icon to show 
        /// </summary>
        private HPDIIMessageBoxType messageType = HPDIIMessageBoxType.Info;

        /// <summary>
        /// The defining type of button inside the InstallerMessageBoxForm 
        /// </summary>
        private HPDIIButtonBoxType buttonType;

        /// <summary>
        /// event to handle when the MessageBoxForm needs to be clsoe
        /// </summary>
        private EventHandler<EventArgs> closeMessageBoxForm;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerMessageBoxVM"/> class
        /// </summary>
        public InstallerMessageBoxVM()
        {
        }
        #endregion 

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerMessageBoxVM"/> class with parameters info
        /// about message, title bar, type of engine to show and the buttons
        /// </summary>
        /// <param name="message">The message show</param>
        /// <param name="title">The title of the window</param>
        /// <param name="type">The engine to show with the message</param>
        /// <param name="buttonType">Define the type of button needed to show inside the message box</param>
        public InstallerMessageBoxVM(
            string message, 
            string title, 
            HPDIIMessageBoxType type, 
            HPDIIButtonBoxType buttonType)
        {
            this.windowTitle = title;
            this.message = message;
            this.messageType = type;
            this.buttonType = buttonType;
        }

        #endregion constructor

        #region event handling

        /// <summary>
        /// Fire the event so as the form works properly
        /// </summary>
        public event EventHandler<EventArgs> CloseMessageBoxForm
        {
            add
            {
                // Lock-free add: the combined list is only stored if the field still holds the
                // value it was built from.
                EventHandler<EventArgs> handler = this.closeMessageBoxForm;
                EventHandler<EventArgs> assumed;
                
                do
                {
                    assumed = handler;
                    
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)System.Delegate.Combine(assumed, value);
                    // CompareExchange returns the value it found; a value other than the one
                    // assumed means another thread changed the field, so the loop rebuilds from
                    // that value.
                    handler =
                        System.Threading.Interlocked.CompareExchange(ref this.closeMessageBoxForm, combined, assumed);
                }
                while (handler != assumed);
            }

            remove
            {
                // Lock-free remove with the same retry rule as add; removing a handler that was
                // never added leaves the list unchanged.
                EventHandler<EventArgs> handler = this.closeMessageBoxForm;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs> removed = (EventHandler<EventArgs>)System.Delegate.Remove(assumed, value);
                    handler =
                        System.Threading.Interlocked.CompareExchange(ref this.closeMessageBoxForm, removed, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion

        #region bindable commands

        /// <summary>
        /// Gets the title of the Window
        /// </summary>
        public string FormTitle
        {
            get
            {
                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return a check if the user pressed YES button
        /// </summary>
        public bool Yes
        {
            get
            {
                return this.yesClicked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return a check if the user pressed NO button
        /// </summary>
        public bool No
        {
            get
            {
                // True whenever Yes was not pressed, so it is also true when the dialog was closed
                // by Ok, Close or not at all.
                return !this.yesClicked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return a check if the user pressed OK button
        /// </summary>
        public bool Ok
        {
            get
            {
                return this.okeyClicked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return a check if the user pressed CLOSE button
        /// </summary>
        public bool Close
        {
            get
            {
                return this.closeClicked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return whether the type of button requested to show is OK
        /// </summary>
        public bool IsButtonTypeOk
        {
            get
            {
                // Each IsButtonType flag tests one enum value, so the view shows only the button
                // set that was asked for.
                return this.ButtonBoxType == HPDIIButtonBoxType.Ok;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return whether the type of button requested to show is CLOSE
        /// </summary>
        public bool IsButtonTypeClose
        {
            get
            {
                return this.ButtonBoxType == HPDIIButtonBoxType.Close;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return whether the type of button requested to show is YEsNo
        /// </summary>
        public bool IsButtonTypeYesNo
        {
            get
            {
                return this.ButtonBoxType == HPDIIButtonBoxType.YesNo;
            }
        }

        /// <summary>
        /// Gets a value indicating whether return whether the type of button requested to show is YesCancel
        /// </summary>
        public bool IsButtonTypeYesCancel
        {
            get
            {
                return this.ButtonBoxType == HPDIIButtonBoxType.YesCancel;
            }
        }

        /// <summary>
        /// Gets the YES command. The command to assign the value to the equivalent boolean flag property
        /// </summary>
        public ICommand YesCommand
        {
            get
            {
                // Commands are created on first read and then reused, so each binding always gets
                // the same instance.
                if (this.yesCommand == null)
                {
                    this.yesCommand =
                        new RelayCommand(param =>
                        {
                            this.CloseWithYes();
                        });
                }

                return this.yesCommand;
            }
        }

        /// <summary>
        /// Gets the OK command. The command to assign the value to the equivalent boolean flag property
        /// </summary>
        public ICommand OkayCommand
        {
            get
            {
                if (this.okayCommand == null)
                {
                    this.okayCommand =
                        new RelayCommand(param =>
                        {
                            this.CloseWithOk();
                        });
                }

                return this.okayCommand;
            }
        }

        /// <summary>
        /// Gets the CLOSE command. The command to assign the value to the equivalent boolean flag property
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                if (this.closeCommand == null)
                {
                    this.closeCommand =
                        new RelayCommand(param =>
                        {
                            this.CloseWithClose();
                        });
                }

                return this.closeCommand;
            }
        }

        /// <summary>
        /// Gets the title of the Window
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets the message of the MessageBox
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Gets the Type of msg, so the MessageBox can use the appropiate icon 
        /// according with the type
        /// </summary>
        public HPDIIMessageBoxType MessageBoxType
        {
            get
            {
                return this.messageType;
            }
        }

        /// <summary>
        /// Gets the Type of buttons to show in the MessageBox form
        /// </summary>
        public HPDIIButtonBoxType ButtonBoxType
        {
            get
            {
                return this.buttonType;
            }
        }
        #endregion bindable commands

        /// <summary>
        /// Method to load some attributes from the message box form just before its loaded
        /// </summary>
        /// <param name="messageInfo">The message shown</param>
        /// <param name="title">The Title of the Form</param>
        /// <param name="type">The Type of current message to show</param>
        /// <param name="buttonTypeInfo">The type of buttons to show in the MessageBox form</param>
        public void LoadComponentsMessageBox(
            string messageInfo, string title, HPDIIMessageBoxType type, HPDIIButtonBoxType buttonTypeInfo)
        {
            // Overwrites all four values and clears the previous answer, so this form can be reused
            // for a new message after the parameterless constructor.
            this.windowTitle = title;
            this.message = messageInfo;
            this.messageType = type;
            this.buttonType = buttonTypeInfo;
            this.yesClicked = false;
            this.okeyClicked = false;
            this.closeClicked = false;
        }

        /// <summary>
        /// Method to close the form as Yes only if the its response was YES
        /// </summary>
        protected void CloseWithYes()
        {
            // The flag is set before CloseForm so that a handler reading Yes during the close
            // event already sees it.
            this.yesClicked = true;
            this.CloseForm();
        }

        /// <summary>
        ///  Close the form as Ok only if the its response was OK
        /// </summary>
        protected void CloseWithOk()
        {
            // Set before the close event, for the same reason as in CloseWithYes.
            this.okeyClicked = true;
            this.CloseForm();
        }

        /// <summary>
        ///  Close the form as Close only if the its response was CLOSE
        /// </summary>
        protected void CloseWithClose()
        {
            // Set before the close event, for the same reason as in CloseWithYes.
            this.closeClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Close the form using the window manager
        /// </summary>
        protected void CloseForm()
        {
            // With no subscriber nothing happens and the form stays open; the handler is called
            // with null sender and null args.
            if (this.closeMessageBoxForm != null)
            {
                this.closeMessageBoxForm(null, null);
            }
        }
    }
}
