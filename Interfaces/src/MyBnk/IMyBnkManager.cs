using System.Collections.Generic;
using System.ComponentModel;
using Interfaces.ClientService;
using Garvifen.BusinessObjects.MyBnk.Data;

namespace Interfaces.MyBnk
{
    /// <summary>
    /// Personal account with payment templates; errors are reported through LastErrorMessage and
    /// ErrorUid.
    /// </summary>
    public interface IMyBnkManager
    {
        List<BnkServiceTemplate> MyTemplates { get; set; }
        /// <summary>
        /// CurrentIndex and CurrentTemplate describe the template currently selected.
        /// </summary>
        int CurrentIndex { get; set; }
        BnkServiceTemplate CurrentTemplate { get; set; }
        void Clear();
        bool Authorize(string login, string password);
        bool RestorePassword(string login);
        bool Register(string login, string email, string password);
        bool RegisterConfirm(string smsPassword);
        void AddTemplate();
        /// <summary>
        /// Takes an array of template ids, so several can be removed in one call.
        /// </summary>
        bool DeleteTemplates(int[] selectedTemplateIds);
        bool EditTemplate(BnkServiceTemplate serviceTemplate);
        bool SaveTemplates(IClientService[] clientServices);
        bool SendChecksToEmail();
        bool IsReAuthorization { get; set; }
        int? ErrorUid { get; set; }
        event PropertyChangedEventHandler PropertyChanged;
        string LastErrorMessage { get; set; }
        Enums.BnkContextActionType ActionType { get; set; }
        bool IsActive { get; }
        void InvalidateTemplatesCache();
        void RemoveInvalidTemplates();
        /// <summary>
        /// The spelling of this name is used as is.
        /// </summary>
        bool SaveTamplate();
        bool IsReloadTemplates { get; set; }
    }
}
