using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// View model listing recommendations the user declined. Each one can be ticked and re-enabled
    /// through the apply command.
    /// </summary>
    public class ProactiveSupportDeclinedRecommendationsVM : ViewModelBase
    {
        private string windowTitle;
        
        private RelayCommand applyDeclinedRecommendationsChanges;
        
        private ILiteralStringLocator locator;

        private bool allEnabled;

        private BELNERELManager radarManager;

        /// <summary>
        /// Keyed by solution id, so duplicate ids from the manager collapse into one entry and the
        /// last one loaded wins.
        /// </summary>
        private Dictionary<string, RadarDeclinedRecommendation> declinedRecommendationsList = new Dictionary<string, RadarDeclinedRecommendation>();

        ///<summary>
        /// Constructor
        ///</summary>
        public ProactiveSupportDeclinedRecommendationsVM()
        {
            locator = ServiceLocator.GetService<ILiteralStringLocator>();
            radarManager = new BELNERELManager();

            LoadRadarDeclinedRecommendations();
        }

        /// <summary>
        /// Constructor to mocked.
        /// </summary>
        /// <param name="locator">String literal locator</param>
        /// <param name="radarManager">Radar manager</param>
        protected ProactiveSupportDeclinedRecommendationsVM(ILiteralStringLocator locator, BELNERELManager radarManager)
        {
            this.locator = locator;
            this.radarManager = radarManager;
            LoadRadarDeclinedRecommendations();
        }

        ///<summary>
        /// This property gets the form title by taking the main window caption and appending the suffix view model specific to this view model.
        ///</summary>
        public string FormTitle
        {
            get
            {
                if (windowTitle == null)
                {
                    windowTitle = (locator != null) ? FormBarTitle.GetFormBarTitle("litIndexText2HelpLowerCase", locator, false) : ConfigurationManager.ApplicationName;
                }

                return windowTitle;
            }
        }

        public static bool ModalWindowCloseButtonVisibility
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Gets a boolean which indicate if there are declined recommendations.
        /// </summary>
        public bool HasDeclinedRecommendations
        {
            get
            {
                // Reflects the list as loaded by the constructor. The list is never reloaded after
                // applying changes.
                return declinedRecommendationsList.Count > 0;
            }
        }

        ///<summary>
        /// AllEnabled property
        ///</summary>
        public bool AllEnabled
        {
            get
            {
                // The getter recomputes from the items each time and overwrites the cached field,
                // so the value always matches the current check boxes.
                allEnabled = AreAllRecommendationsEnabled(this.declinedRecommendationsList);
                return allEnabled;
            }

            set
            {
                // The comparison is against the cached field, which the getter keeps in step with
                // the items. An empty list always reads as false.
                if (this.allEnabled != value)
                {
                    this.allEnabled = value;
                    SetEnabledValuesInAllRecommendations(value);
                    OnPropertyChanged("DeclinedRecommendationsList");
                }
            }
        }

        /// <summary>
        /// Gets a list which contains all the declined recommendations.
        /// </summary>
        public ICollection<RadarDeclinedRecommendation> DeclinedRecommendationsList
        {
            get
            {
                // A new collection is built on each read. The items are the same objects as in the
                // dictionary, so editing one affects the stored state.
                ObservableCollection<RadarDeclinedRecommendation> declinedRecommendationsListAux = new ObservableCollection<RadarDeclinedRecommendation>();

                foreach (RadarDeclinedRecommendation item in this.declinedRecommendationsList.Values)
                {
                    declinedRecommendationsListAux.Add(item);
                }

                return declinedRecommendationsListAux;
            }
        }

        /// <summary>
        /// Update the general checkbox based on the status of all the other checkboxes
        /// </summary>
        public void UpdateGeneralCheckStatus()
        {
            if (ProactiveSupportDeclinedRecommendationsVM.AreAllRecommendationsEnabled(this.declinedRecommendationsList))
            {
                // Goes through the setter only for true. For false the field is set directly,
                // because the setter would untick every item when one check box is cleared.
                AllEnabled = true;
            }
            else
            {
                this.allEnabled = false;
            }

            OnPropertyChanged("AllEnabled");
        }

        ///<summary>
        ///Command for ApplyDeclinedRecommendationsChanges
        ///</summary>
        public ICommand ApplyDeclinedRecommendationsChanges
        {
            get
            {
                if (applyDeclinedRecommendationsChanges == null)
                {
                    applyDeclinedRecommendationsChanges = new RelayCommand(param => EnableRadarDeclinedRecommendationsChecked());
                }

                return applyDeclinedRecommendationsChanges;
            }
        }

        /// <summary>
        /// Allows set value in the generalized RadarDeclinedRecommendation flag checbox and for all RadarDeclinedRecommendation elements checbox.
        /// </summary>
        /// <param name="enabled">Value to set.</param>
        protected void SetEnabledValuesInAllRecommendations(bool enabled)
        {
            foreach (RadarDeclinedRecommendation item in this.DeclinedRecommendationsList)
            {
                item.Enabled = enabled;
            }
        }
        
        /// <summary>
        /// Accessor in internal list.
        /// </summary>
        /// <returns>The internal list.</returns>
        protected Dictionary<string, RadarDeclinedRecommendation> InternalDeclinedRecommendationsList()
        {
            return declinedRecommendationsList;
        }

        /// <summary>
        /// Load list of declined recommendation from Radar manager
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Necessary")]
        protected void LoadRadarDeclinedRecommendations()
        {
            if (radarManager != null)
            {
                foreach (BELNERELPrescription item in radarManager.DisabledPrescriptions)
                {
                    RadarDeclinedRecommendation recommendation = new RadarDeclinedRecommendation();

                    // Every declined recommendation starts unticked, so applying changes without
                    // ticking anything re-enables nothing.
                    recommendation.Enabled = false;
                    recommendation.Description = item.Summary;
                    recommendation.Title = item.Title;
                    recommendation.Identifier = item.SolutionId;

                    declinedRecommendationsList[item.SolutionId] = recommendation;
                }
            }
        }

        /// <summary>
        /// Recommendations with enabled checkbox selected will be enabled
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability", 
            "CA1502:AvoidExcessiveComplexity", 
            Justification = "Necessary")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Exception controlled (Code Analysis bug)")]
        protected virtual void EnableRadarDeclinedRecommendationsChecked()
        {
            if (radarManager != null)
            {
                foreach (BELNERELPrescription item in radarManager.DisabledPrescriptions)
                {
                    // The indexer throws KeyNotFoundException if the manager now returns a
                    // disabled prescription that was not there at load time.
                    if (this.declinedRecommendationsList[item.SolutionId].Enabled)
                    {
                        radarManager.EnablePrescription(item.SolutionId, true);
                    }
                }
            }
        }

        /// <summary>
        /// Checks if all recommendation has enabled true value
        /// </summary>
        /// <param name="recommendationList">Recommendation list</param>
        /// <returns>True if all recommendation are enabled</returns>
        protected static bool AreAllRecommendationsEnabled(Dictionary<string, RadarDeclinedRecommendation> recommendationList)
        {
            bool result = false;

            // A null or empty list counts as not all enabled, so the general check box stays
            // unticked when there is nothing to show.
            if (recommendationList != null && recommendationList.Count > 0)
            {
                result = true;
                foreach (RadarDeclinedRecommendation item in recommendationList.Values)
                {
                    if (!item.Enabled)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
