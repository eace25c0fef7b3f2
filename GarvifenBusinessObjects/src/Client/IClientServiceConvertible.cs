using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// Provides members to convert object to ClientService.
    /// </summary>
    public interface IClientServiceConvertible
    {
        /// <summary>
        /// Gets service id.
        /// </summary>
        int ServiceId { get; }

        /// <summary>
        /// Gets property Pay Amount.
        /// </summary>
        decimal? PayAmount { get; }

        /// <summary>
        /// Gets Props String.
        /// </summary>
        string PropsStr { get; }

        /// <summary>
        /// Gets hidden Props String.
        /// </summary>
        string PropsStrHidden { get; }

        /// <summary>
        /// Gets true if editing on multiple services page is prohibited.
        /// </summary>
        bool ProhibitEditingOnMultipleServicesPage { get; }

        /// <summary>
        /// Gets variables collection.
        /// </summary>
        IList<Variable> Variables { get; }

        /// <summary>
        /// Gets category levels commissions override.
        /// </summary>
        IList<Commission> CommissionsOverride { get; }

        /// <summary>
        /// Gets PayId.
        /// </summary>
        long PayId { get; }
    }
}
