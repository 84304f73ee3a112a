namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Input;
    using System.Windows.Threading;
    using TorleTec.Controls.BaseWindow;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using System.Windows;
    using System.Text.RegularExpressions;


    public partial class ColorCenterChangePaperPropertiesView : BaseWindow
    {
        public ColorCenterChangePaperPropertiesView(ColorCenterChangePaperPropertiesVM viewModel)
        {
            InitializeComponent();

            this.Closing += new CancelEventHandler(this.ColorCenterChangePapePropertiesView_Closing);

            // The view model may close it from another thread, so CloseForm marshals to the
            // dispatcher.
            viewModel.CloseFatherDelegate += this.CloseForm;

            this.DataContext = viewModel;
        }

        /// <summary>
        /// Rejects typed text containing anything but digits, so the minus sign cannot be typed.
        /// Pasted text does not pass through PreviewTextInput.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");

            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Also allows '.' and '-', for fields that take decimals or negatives.
        /// </summary>
        private void NumberValidationTextBoxExtended(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9.-]+");

            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Normalises the drying time to a whole number from 0 to 9999 when the box loses focus.
        /// </summary>
        private void DryingSecondsTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ColorCenterChangePaperPropertiesVM viewModel = this.DataContext as ColorCenterChangePaperPropertiesVM;
            // An emptied box is restored from the previous value before parsing, so it is not
            // forced to 0.
            if (string.IsNullOrEmpty(viewModel.DryingSeconds))
            {
                dryingSecondsTextBox.Text = viewModel.DryingSecondsPrevious;
            }
            try
            {
                // Parsing also drops leading zeros. For example, "0042" becomes "42" and "12000"
                // is clamped to "9999".
                int value = Convert.ToInt32(dryingSecondsTextBox.Text);
                
                if (value < 0)
                {
                    dryingSecondsTextBox.Text = "0";
                }
                else if (value > 9999)
                {
                    dryingSecondsTextBox.Text = "9999";
                }
                else
                {
                    dryingSecondsTextBox.Text = value.ToString();
                }
                
            }
            catch (FormatException)
            {
                // Text that is not a number, including an empty previous value, becomes 0.
                dryingSecondsTextBox.Text = "0";
            }
            catch (OverflowException)
            {
                // Digit strings too large for Int32 are clamped to the maximum.
                dryingSecondsTextBox.Text = "9999";
            }
        }

        private void ColorCenterChangePapePropertiesView_Closing(object sender, CancelEventArgs e)
        {
            ColorCenterChangePaperPropertiesVM viewModel = this.DataContext as ColorCenterChangePaperPropertiesVM;

            // Clears the entered profile name so the shared view model starts empty next time.
            if(viewModel.ProfileNameInputText != string.Empty)
            {
                viewModel.ProfileNameInputText = string.Empty;
            }
        }


        private void CloseForm()
        {
            // Close must run on the window's UI thread. Calls from other threads are queued at
            // Input priority.
            if (this.Dispatcher.CheckAccess())
            {
                this.Close();
            }
            else
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input,
                    new ThreadStart(() => this.Close()));
            }
        }

    }
}
