using System;
using Interfaces.DB;

namespace Kiosk.Database
{
    /// <summary>
    /// Row counts of the tables the server fills; 0 tells the remote controller what to download.
    /// </summary>
    internal class TerminalDataProvider : IDBTerminalDataProvider
    {
        public int ServicesCount => Sql.Count("services");
        public int LanguagesCount => Sql.Count("languages");
        public int ServiceUsersCount => Sql.Count("users");
        public int KioskPropertiesCount => Sql.Count("kiosk_properties");
        public int PlayListFilesCount => Sql.Count("play_list");
        public long AddressesCount => Sql.Count("server_addresses");
        public int SurveyQuestionCount => Sql.Count("survey_questions");
        public int PaymentMethodsCount => Sql.Count("payment_method_types");
        public int BillAcceptInfosCuont => Sql.Count("bill_accept_infos");
        public int MultimediasCount => throw new NotSupportedException();
        public int DetailsDictionaryCount => Sql.Count("payment_details_dictionary");
        public int BlacklistDetailsDictionaryCount => Sql.Count("blacklist_details_dictionary");
    }
}
