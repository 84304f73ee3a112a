#region

using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     Utilities class to manage file browsers (open and save) dialogs with extensions filter
    /// </summary>
    public class FileDialogConfig
    {
        #region Instance Variables

        /// <summary>
        ///     Folder browser description
        /// </summary>
        private readonly string selectFolderDialogDescripion =
            ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litSelectFolderDialogDescripion");

        private string filterText;

        private string selectExtension;

        private string extension;

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see>
        ///         <cref>FileDialogConfig</cref>
        ///     </see>
        ///     class.
        /// </summary>
        /// <param name="prefix">The Header of the  file filter, to display in the dialog.</param>
        /// <param name="supportedExtensions">The Supported extensions, separated by semicolons.</param>
        /// <param name="dialogType">
        ///     Parameter for extra filters, to use when CC file extension is OSF but LF file extensions are
        ///     different
        /// </param>
        public FileDialogConfig(string prefix, string supportedExtensions, FileDialogType dialogType)
        {
            // With null or empty extensions every field stays null, and opening a dialog would
            // then fail in IsExtensionRight.
            if (!string.IsNullOrEmpty(supportedExtensions))
            {
                string auxFilter = string.Empty;
                string[] extensions = supportedExtensions.Split(';');

                /* Filters if it is a ColorCenter file Dialog */
                if (dialogType == FileDialogType.ColorCenter)
                {
                    foreach (string item in extensions)
                    {
                        // Example: "osf;icc" gives filter "*.osf;*.icc|*.osf;*.icc" and default
                        // extension ".osf".
                        auxFilter = string.IsNullOrEmpty(auxFilter) ? "*." + item : auxFilter + ";*." + item;
                    }

                    this.filterText = auxFilter + "|" + auxFilter;
                    this.selectExtension = "." + extensions[0];
                }
                else
                {
                    // Here the whole string is used as one extension. Example: prefix "Files " and
                    // "csv" gives "Files *.csv|Files *.csv|*.*|*.*".
                    this.filterText = prefix + "*." + supportedExtensions + "|" + prefix + "*."
                                      + supportedExtensions + "|*.*|*.*";
                    this.selectExtension = "." + supportedExtensions;
                }

                this.extension = supportedExtensions;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the FilterText
        /// </summary>
        public string FilterText
        {
            get { return filterText; }
        }

        /// <summary>
        ///     Gets the select file extension.
        /// </summary>
        /// <value>
        ///     The select file extension.
        /// </value>
        public string SelectExtension
        {
            get { return selectExtension; }
        }

        public string Extension { 
            get { return extension; }        
        }

        #endregion
      
        #region Functions

        /// <summary>
        ///     Opens the file.
        /// </summary>
        /// <returns>File name to open.</returns>
        public string OpenFileDialogWithFilter()
        {
            string selectedFile = string.Empty;

            var dialog = new Microsoft.Win32.OpenFileDialog();

            dialog.DefaultExt = SelectExtension;
            dialog.Filter = FilterText;

            bool? result = dialog.ShowDialog();

            if ((result == true))
            {
                var myFile = new FileInfo(dialog.FileName);

                // A file whose extension is not accepted makes the method return an empty string,
                // the same as a cancelled dialog.
                if (myFile != null && IsExtensionRight(myFile.FullName, Extension))
                {
                    selectedFile = myFile.FullName;
                }
            }

            return selectedFile;
        }

        /// <summary>
        ///     Opens the save file dialog by applying the current filter.
        /// </summary>
        /// <param name="fileNameToSave">file name string, can be empty.</param>
        /// <returns>
        ///     The file name to save
        /// </returns>
        public string SaveFileDialogWithFilter(string fileNameToSave)
        {
            string selectedFile = string.Empty;

            var dialog = new Microsoft.Win32.SaveFileDialog();

            dialog.DefaultExt = SelectExtension;

            dialog.Filter = FilterText;

            dialog.FileName = !string.IsNullOrEmpty(fileNameToSave) ? fileNameToSave : string.Empty;

            bool? result = dialog.ShowDialog();

            if ((result == true))
            {
                var myFile = new FileInfo(dialog.FileName);

                if (myFile != null)
                {
                    selectedFile = myFile.FullName;
                }
            }

            return selectedFile;
        }

        /// <summary>
        ///     Opens the save folder browser dialog.
        /// </summary>
        /// <param name="fileNameToSave">The file name to save.</param>
        /// <returns>Complete path name </returns>
        public string SaveFolderDialog(string fileNameToSave)
        {
            string selectedFile = string.Empty;

            var dialog = new FolderBrowserDialog();

            dialog.Description = this.selectFolderDialogDescripion;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Builds folder + "\" + name + default extension; the file name is not validated.
                selectedFile = dialog.SelectedPath + "\\" + fileNameToSave + this.SelectExtension;
            }

            return selectedFile;
        }

        /// <summary>
        ///     Extensions the supported
        /// </summary>
        /// <param name="completePathName">Name of the complete path.</param>
        /// <param name="supportedExtensions">The supported extensions.</param>
        /// <returns>Extensions supported in the file open / save dialog.</returns>
        private static bool IsExtensionRight(string completePathName, string supportedExtensions)
        {
            bool result = false;

            string[] extensions = null;

            // Each supported extension must have at least three characters, or Substring throws.
            extensions = supportedExtensions.Split(';');

            string[] parssingStr = completePathName.Split('.');

            // The text after the last dot is taken; a name without a dot yields the whole path.
            string chosenExtension = parssingStr[parssingStr.Length - 1];

            foreach (string item in extensions)
            {
                // Only the first three characters are compared, ignoring case, as a prefix.
                // Example: "tiff" accepts ".tif" and ".tiffx".
                if (chosenExtension.StartsWith(item.Substring(0, 3), StringComparison.OrdinalIgnoreCase))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
