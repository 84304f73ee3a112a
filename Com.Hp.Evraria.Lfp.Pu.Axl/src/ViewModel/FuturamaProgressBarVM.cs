/*
 * Holds the text, severity and button set of a progress message box and records which button
 * closed it. The IsButtonType and IsProgressBarVisible flags derive from ButtonBoxType: the
 * progress bar is shown for every button type but YesCancel, and the Cancel flag is true for both
 * Cancel and YesCancel. Each command sets its clicked flag before raising CloseProgressBarForm, so
 * a handler of that event can already read Yes, Ok or Cancel.
 */
using System;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// The view model of the progress bar window: a message box that shows a running progress bar
    /// (with every button type but Yes/Cancel) and records the button the user closed it with.
    /// </summary>
    public class FuturamaProgressBarVM : ViewModelBase
    {
        /// <summary>
        /// Set only by YesCommand and never cleared; the three flags are independent, so the one
        /// that is true tells which button closed the box.
        /// </summary>
        private bool yesClicked;

        private bool okeyClicked;

        private bool cancelClicked;

        private RelayCommand yesCommand;

        private RelayCommand okayCommand;

        private RelayCommand cancelCommand;

        /// <summary>
        /// Raised when a button closes the window.
        /// </summary>
        public event EventHandler<EventArgs> CloseProgressBarForm;

        /// <summary>
        /// Every value is fixed here, as the setters are private and raise no change notification.
        /// </summary>
        public FuturamaProgressBarVM(string windowTitle, string title, string message, string description, WindowSeverity type, ButtonType buttonType)
        {
            this.WindowTitle = windowTitle;
            this.Title = title;
            this.Message = message;
            this.Description = description;
            this.MessageBoxType = type;
            this.ButtonBoxType = buttonType;
        }

        public string WindowTitle { get; private set; }

        public string Title { get; private set; }

        public string Message { get; private set; }

        public string Description { get; private set; }

        public WindowSeverity MessageBoxType { get; private set; }

        public ButtonType ButtonBoxType { get; private set; }

        public bool Yes
        {
            get { return this.yesClicked; }
        }

        public bool Ok
        {
            get { return this.okeyClicked; }
        }

        public bool Cancel
        {
            get { return this.cancelClicked; }
        }

        public bool IsProgressBarVisible
        {
            // A YesCancel box is a plain question with no progress shown; Ok, YesNo, Cancel and
            // any other type show the bar.
            get { return this.ButtonBoxType != ButtonType.YesCancel; }
        }

        public bool IsButtonTypeOk
        {
            get { return this.ButtonBoxType == ButtonType.Ok; }
        }

        public bool IsButtonTypeYesNo
        {
            get { return this.ButtonBoxType == ButtonType.YesNo; }
        }

        public bool IsButtonTypeYesCancel
        {
            get { return this.ButtonBoxType == ButtonType.YesCancel; }
        }

        public bool IsButtonTypeCancel
        {
            // Example: YesCancel gives true here, true for IsButtonTypeYesCancel and false for
            // IsProgressBarVisible.
            get { return this.ButtonBoxType == ButtonType.Cancel || this.ButtonBoxType == ButtonType.YesCancel; }
        }

        public ICommand YesCommand
        {
            get
            {
                if (this.yesCommand == null)
                {
                    // The flag is set before CloseForm, so handlers of CloseProgressBarForm see
                    // it.
                    this.yesCommand = new RelayCommand(param => { this.yesClicked = true; this.CloseForm(); });
                }

                return this.yesCommand;
            }
        }

        public ICommand OkayCommand
        {
            get
            {
                if (this.okayCommand == null)
                {
                    this.okayCommand = new RelayCommand(param => { this.okeyClicked = true; this.CloseForm(); });
                }

                return this.okayCommand;
            }
        }

        /// <summary>
        /// Closes with Cancel, and with No in a Yes/No box.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(param => { this.cancelClicked = true; this.CloseForm(); });
                }

                return this.cancelCommand;
            }
        }

        private void CloseForm()
        {
            // With no subscriber nothing closes, but the clicked flag stays set.
            if (this.CloseProgressBarForm != null)
            {
                this.CloseProgressBarForm(this, EventArgs.Empty);
            }
        }
    }
}
