using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces
{
    /// <summary>
    /// This class ensures the interoperability with the PM service.
    /// </summary>
    public interface IPaperManagement
    {
        /// <summary>
        /// Gets the list of all the papers that exists in the PM.
        /// </summary>
        /// <param name="paperList">Object to fill with the specified paper list.</param>
        /// <param name="mediumId">Medium identifier used to check the "loaded" value.</param>
        /// <returns>Status of execution.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        HPCCError GetMediumList(ref ICollection<Paper> paperList, string mediumId);

        /// <summary>
        /// Gets the list of papers category available.
        /// </summary>
        /// <param name="returnList">Object to fill with the specified paper category list.</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId="0#",
            Justification="In this case it is necessary to pass the variable by reference.")]
        HPCCError GetMediumCategoryList(ref ICollection<string> returnList);

        /// <summary>
        /// Sets the paper's properties.
        /// </summary>
        /// <param name="paper">Paper with all properties to set.</param>
        /// <returns>Status of execution.</returns>
        HPCCError SetMediumProperties(Paper paper);


        /// <summary>
        /// Changes the paper type in use.
        /// </summary>
        /// <param name="paper">Paper whit the preset to give.</param>
        /// <returns>Status of execution.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "element",
            Justification = "Variable is necessary.")]
        HPCCError SetDefaultPaperPreset(Paper paper);


        /// <summary>
        /// Gets the version of the list of papers.
        /// </summary>
        /// <param name="currentVersion">Current version of the list.</param>
        /// <returns>Status of execution.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId="0#",
            Justification="In this case it is necessary to pass the variable by reference.")]
        HPCCError GetMediumListVersion(ref string currentVersion);


        /// <summary>
        /// Gets the ICC profile selected for certain paper into the specified folder.
        /// </summary>
        /// <param name="paper">Paper with the ICC profile to get.</param>
        /// <param name="completePath">Absolute path directory where the profile will be saved.</param>
        /// <returns>Status of execution.</returns>
        HPCCError GetProfile(Paper paper, string completePath, bool glossEnhancer);

       
        /// <summary>
        /// Sets the ICC profile for a specified paper.
        /// </summary>
        /// <param name="paper">Paper to write the profile into.</param>
        /// <param name="iccName">Name of the ICC profile to write.</param>
        /// <param name="profileContent">Content of the ICC profile to write.</param>
        /// <param name="glossEnhancer">glossEnhancer</param>
        /// <returns>Status of execution.</returns>
        HPCCError SetProfile(Paper paper, string iccName, byte[] profileContent, bool glossEnhancer);


        /// <summary>
        /// Creates a new custom paper.
        /// </summary>
        /// <param name="paper">New paper to create.</param>
        /// <param name="paperPresetName">Paper preset name for a generic medium.</param>
        /// <param name="currentMediumId">New medium identifier</param>
        /// <returns>Status of execution.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId="2#",
            Justification="In this case it is necessary to pass the variable by reference.")]
        HPCCError NewCustomMedium(Paper paper, string paperPresetName, ref string currentMediumId);

        /// <summary>
        /// Deletes a custom paper.
        /// </summary>
        /// <param name="paper">Paper to delete.</param>
        /// <returns>Status of execution.</returns>
        HPCCError DeleteCustomMedium(Paper paper);


        /// <summary>
        /// Deletes the ICC profile of a specified paper.
        /// </summary>
        /// <param name="paper">Paper to delete.</param>
        /// <returns>Status of execution.</returns>
        HPCCError DeleteProfile(Paper paper, bool glossEnhancer);
    }
}
