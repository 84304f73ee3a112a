/*
 * Supplies fixed paper-properties data by deriving from ColorCenterPaperPropertiesVM and exposing
 * constant titles, button-visibility flags and a list of paper groups. The parameterless
 * constructor builds six sample HPCCPaper entries, three custom and three photo. It wraps each set
 * in a ColorCenterPapersVM and adds the two groups to PapersByCategory, custom first. The second
 * constructor only forwards its arguments to the base and adds no papers, so PapersByCategory
 * stays empty for instances built that way. The titles and flags come from field initializers, so
 * both constructors get them.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

/// <summary>
/// Mock paper properties VM for unit testing
/// </summary>
    public class PaperPropertiesVMMock : ColorCenterPaperPropertiesVM
    {
        /// <summary>
        /// Returned by FormTitle. No shown code reassigns this or the other initialized fields
        /// after construction.
        /// </summary>
        private string myFormTitle = "HP Designjet Utility - Change Paper Properties";

        /// <summary>
        /// Returned by Title.
        /// </summary>
        private string myTitle = "Change Paper Properties";

        /// <summary>
        /// All three button flags start true and their properties have no setter, so this mock
        /// reports the help, properties and cancel buttons as visible.
        /// </summary>
        private bool isVisibleHelpButton = true;

        private bool isVisiblePropertiesButton = true;

        private bool isVisibleCancelButton = true;

        /// <summary>
        /// the collection of papers
        /// </summary>
        private ObservableCollection<ColorCenterPapersVM> papersMock = new ObservableCollection<ColorCenterPapersVM>();

        /// <summary>
        /// Create an instance with sample custom and photo papers
        /// </summary>
        public PaperPropertiesVMMock()
        {
            // Custom group: three papers that share "1000", the "Custom Paper" name and the
            // "CUSTOM" id. They differ by paper name, flags, numeric values and calibration type.
            List<HPCCPaper> listpapersCustom = new List<HPCCPaper>();

            // First custom paper: calibration Recommended, with the first, third and fifth of the
            // six leading flags set.
            listpapersCustom.Add(
                new HPCCPaper(
                    "1000",
                    "Custom Paper",
                    "CUSTOM",
                    "HP Bond paper",
                    true,
                    false,
                    true,
                    false,
                    true,
                    false,
                    100,
                    50,
                    0,
                    true,
                    HPCCCalibrationType.Recommended,
                    "11-11-2011",
                    true,
                    false,
                    0,
                    false,
                    0,
                    HPCCDryTimePreset.DryTimeAutomatic,
                    "1",
                    new Collection<HPCCProfile>(),
                    string.Empty,
                    false,
                    HPCCPaperThicknessType.Normal,
                    false,
                    HPCCStarwheelType.Down,
                    HPCCStarwheelType.Down,
                    false,
                    false));

            // Second custom paper: same six leading flags as the first, but calibration Ok and -5
            // in the third numeric slot, so the data holds a negative value there.
            listpapersCustom.Add(
                new HPCCPaper(
                    "1000",
                    "Custom Paper",
                    "CUSTOM",
                    "Agfa 3mj paper",
                    true,
                    false,
                    true,
                    false,
                    true,
                    false,
                    50,
                    20,
                    -5,
                    true,
                    HPCCCalibrationType.Ok,
                    "11-04-2013",
                    true,
                    false,
                    0,
                    false,
                    0,
                    HPCCDryTimePreset.DryTimeAutomatic,
                    "1",
                    new Collection<HPCCProfile>(),
                    string.Empty,
                    false,
                    HPCCPaperThicknessType.Normal,
                    false,
                    HPCCStarwheelType.Down,
                    HPCCStarwheelType.Down,
                    false,
                    false));

            // Third custom paper: all six leading flags are false, the boolean after the three
            // numbers is false, and calibration is Obsolete. Its name is the longest of the six
            // entries.
            listpapersCustom.Add(
                new HPCCPaper(
                    "1000",
                    "Custom Paper",
                    "CUSTOM",
                    "Canson rag photo graphic custom paper pearl universal coated paper",
                    false,
                    false,
                    false,
                    false,
                    false,
                    false,
                    100,
                    80,
                    5,
                    false,
                    HPCCCalibrationType.Obsolete,
                    "03-11-2010",
                    true,
                    false,
                    0,
                    false,
                    0,
                    HPCCDryTimePreset.DryTimeAutomatic,
                    "1",
                    new Collection<HPCCProfile>(),
                    string.Empty,
                    false,
                    HPCCPaperThicknessType.Normal,
                    false,
                    HPCCStarwheelType.Down,
                    HPCCStarwheelType.Down,
                    false,
                    false));

            // Photo group: same argument layout as the custom group, with the "Photo Paper" name
            // and the "PHOTO_PAPER" id.
            List<HPCCPaper> listpapersPhoto = new List<HPCCPaper>();

            // First photo paper: Recommended calibration, and the only one of the six entries
            // whose eighteenth argument is true.
            listpapersPhoto.Add(
                new HPCCPaper(
                    "1000",
                    "Photo Paper",
                    "PHOTO_PAPER",
                    "HP Professional Satin",
                    true,
                    false,
                    true,
                    false,
                    true,
                    false,
                    150,
                    65,
                    3,
                    false,
                    HPCCCalibrationType.Recommended,
                    "11-11-2011",
                    true,
                    true,
                    0,
                    false,
                    0,
                    HPCCDryTimePreset.DryTimeAutomatic,
                    "1",
                    new Collection<HPCCProfile>(),
                    string.Empty,
                    false,
                    HPCCPaperThicknessType.Normal,
                    false,
                    HPCCStarwheelType.Down,
                    HPCCStarwheelType.Down,
                    false,
                    false));

            // Second photo paper: Obsolete calibration like the third custom paper, with -1 in the
            // third numeric slot.
            listpapersPhoto.Add(
                new HPCCPaper(
                    "1000",
                    "Photo Paper",
                    "PHOTO_PAPER",
                    "HP Premium instant dry gloss",
                    false,
                    false,
                    false,
                    false,
                    false,
                    false,
                    100,
                    11,
                    -1,
                    true,
                    HPCCCalibrationType.Obsolete,
                    "03-11-2010",
                    true,
                    false,
                    0,
                    false,
                    0,
                    HPCCDryTimePreset.DryTimeAutomatic,
                    "1",
                    new Collection<HPCCProfile>(),
                    string.Empty,
                    false,
                    HPCCPaperThicknessType.Normal,
                    false,
                    HPCCStarwheelType.Down,
                    HPCCStarwheelType.Down,
                    false,
                    false));

            // Third photo paper: the only entry with NotSupported calibration, so across the six
            // papers the calibration types cover Recommended, Ok, Obsolete and NotSupported.
            listpapersPhoto.Add(
                new HPCCPaper(
                    "1000",
                    "Photo Paper",
                    "PHOTO_PAPER",
                    "Photo Pearl Paper",
                    false,
                    false,
                    false,
                    false,
                    false,
                    false,
                    50,
                    58,
                    0,
                    true,
                    HPCCCalibrationType.NotSupported,
                    "01-01-0001",
                    true,
                    false,
                    0,
                    false,
                    0,
                    HPCCDryTimePreset.DryTimeAutomatic,
                    "1",
                    new Collection<HPCCProfile>(),
                    string.Empty,
                    false,
                    HPCCPaperThicknessType.Normal,
                    false,
                    HPCCStarwheelType.Down,
                    HPCCStarwheelType.Down,
                    false,
                    false));

            // Group order is fixed: index 0 holds the custom papers and index 1 the photo papers.
            // Each list is wrapped in a Collection before it is handed to its group VM.
            this.papersMock.Add(new ColorCenterPapersVM(new Collection<HPCCPaper>(listpapersCustom)));
            // Added after the custom group, so this photo group sits at index 1.
            this.papersMock.Add(new ColorCenterPapersVM(new Collection<HPCCPaper>(listpapersPhoto)));
        }

        /// <summary>
        /// Create an instance for the given main window VM and view type
        /// </summary>
        /// <param name="printerObject">the main window VM</param>
        /// <param name="viewType">this is change paper view type</param>
        public PaperPropertiesVMMock(MainWindowVM printerObject, HPCCViewType viewType)
            : base(printerObject, viewType)
        {
        }

        /// <summary>
        /// Gets the form title.
        /// </summary>
        public string FormTitle
        {
            get
            {
                // Gives back the initializer text unchanged, for both constructors.
                return this.myFormTitle;
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get
            {
                // Same pattern as FormTitle: the fixed initializer text.
                return this.myTitle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the help button is visible.
        /// </summary>
        public bool IsVisibleHelpButton 
        {
            get
            {
                // Always true in this mock; there is no setter and no shown code writes the field.
                return this.isVisibleHelpButton;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the properties button is visible.
        /// </summary>
        public bool IsVisiblePropertiesButton
        {
            get
            {
                // Always true, for the same reason as the help button.
                return this.isVisiblePropertiesButton;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cancel button is visible.
        /// </summary>
        public bool IsVisibleCancelButton
        {
            get
            {
                // Always true, for the same reason as the other two buttons.
                return this.isVisibleCancelButton;
            }
        }

        /// <summary>
        /// Gets the papers.
        /// </summary>
        public ObservableCollection<ColorCenterPapersVM> PapersByCategory
        {
            get
            {
                // Returns the stored collection itself, so adding or removing groups through this
                // property changes what later reads see. For instances built with the two-argument
                // constructor it is empty.
                return this.papersMock; 
            }
        }
    }
}
