namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using System.Windows;
    using System.Text.RegularExpressions;


    /// <summary>
    /// The change-properties steps of the paper properties window: ColorCenterPaperPropertiesView
    /// shows this view in its content area, on the PaperChangePropertiesVM of its view model. That
    /// window's close also ends these steps (App closes it through CloseFatherDelegate).
    /// </summary>
    public partial class ColorCenterChangePaperPropertiesView : UserControl
    {
        public ColorCenterChangePaperPropertiesView()
        {
            InitializeComponent();

            this.Unloaded += this.ColorCenterChangePapePropertiesView_Unloaded;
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

        private void ColorCenterChangePapePropertiesView_Unloaded(object sender, RoutedEventArgs e)
        {
            ColorCenterChangePaperPropertiesVM viewModel = this.DataContext as ColorCenterChangePaperPropertiesVM;

            // Clears the entered profile name so the shared view model starts empty next time.
            if(viewModel.ProfileNameInputText != string.Empty)
            {
                viewModel.ProfileNameInputText = string.Empty;
            }
        }


        /// <summary>
        /// Closes the paper properties window that shows this view; its Closing handler goes back to
        /// the paper list instead when the steps allow it.
        /// </summary>
        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }
    }
}
