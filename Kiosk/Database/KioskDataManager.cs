using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Map;
using Garvifen.BusinessObjects.User;
using Interfaces.DB;
using Interfaces.DB.Enums;

namespace Kiosk.Database
{
    /// <summary>
    /// The kiosk's own settings: kiosk properties, config settings, server addresses and service
    /// users.
    /// </summary>
    internal class KioskDataManager : IDBKioskData, IDBSettingsConfig, IDBServerAddressManager, IDBUserManager
    {
        #region IDBKioskData

        public event EventHandler KioskPropertiesUpdated;

        public int KioskPropertiesCount => throw new NotSupportedException();

        public string GetKioskProperty(string name) => GetKioskProperty(name, out _);

        public string GetKioskProperty(KioskPropertyKeys prop) => GetKioskProperty(prop.ToString(), out _);

        public string GetKioskProperty(KioskPropertyKeys prop, out DateTime? timeStamp) => GetKioskProperty(prop.ToString(), out timeStamp);

        public string GetKioskProperty(string name, out DateTime? timeStamp)
        {
            var row = Sql.Query("SELECT value, time_stamp FROM kiosk_properties WHERE name = @name",
                r => new { Value = Sql.Text(r, "value"), TimeStamp = Sql.Date(r, "time_stamp") }, ("@name", name)).FirstOrDefault();
            timeStamp = row?.TimeStamp;
            return row?.Value;
        }

        public bool UpdateKioskProperty(string key, string value, bool setTimeStamp = false)
        {
            return Sql.Execute("INSERT INTO kiosk_properties (name, value, time_stamp) VALUES (@name, @value, @stamp) " +
                               "ON CONFLICT (name) DO UPDATE SET value = excluded.value, time_stamp = coalesce(excluded.time_stamp, time_stamp)",
                               ("@name", key), ("@value", value), ("@stamp", setTimeStamp ? DateTime.Now : (DateTime?)null)) > 0;
        }

        /// <summary>
        /// Writes every given property (new ones are added); properties not given stay as they are.
        /// </summary>
        public void UpdateKioskProperties(IDictionary<string, string> properties)
        {
            Sql.InTransaction(connection =>
            {
                foreach (var property in properties)
                    Sql.Execute(connection, "INSERT INTO kiosk_properties (name, value) VALUES (@name, @value) " +
                                            "ON CONFLICT (name) DO UPDATE SET value = excluded.value",
                                ("@name", property.Key), ("@value", property.Value));
            });
            KioskPropertiesUpdated?.Invoke(this, EventArgs.Empty);
        }

        public bool HasKey(string key) => Convert.ToInt32(Sql.Scalar("SELECT count(*) FROM kiosk_properties WHERE name = @name", ("@name", key))) > 0;

        public void UpdateKioskPropertyTimeStamp(KioskPropertyKeys prop) => UpdateKioskPropertyTimeStamp(prop.ToString());

        public void UpdateKioskPropertyTimeStamp(string key)
        {
            Sql.Execute("UPDATE kiosk_properties SET time_stamp = @stamp WHERE name = @name", ("@stamp", DateTime.Now), ("@name", key));
        }

        public IDictionary<string, string> GetAllKioskProperties()
        {
            return Sql.Query("SELECT name, value FROM kiosk_properties", r => new KeyValuePair<string, string>(Sql.Text(r, "name"), Sql.Text(r, "value")))
                .ToDictionary(p => p.Key, p => p.Value);
        }

        public bool CanBeEncashedWithoutCassette => throw new NotSupportedException();
        public KioskMap MapData => throw new NotSupportedException();
        public void SetMapData(byte[] data) => throw new NotSupportedException();
        public Collector GetKioskCollector() => throw new NotSupportedException();

        #endregion

        #region IDBSettingsConfig

        public void AddToKioskConfigSettings(KioskConfigParameters parameter, string settingValue, int? userId = null)
        {
            AddToKioskConfigSettings(parameter.ToString(), settingValue, userId);
        }

        /// <summary>
        /// Each change is a row of its own (the server is sent the history); the latest one is the
        /// value.
        /// </summary>
        public void AddToKioskConfigSettings(string settingName, string settingValue, int? userId = null)
        {
            Sql.Execute("INSERT INTO kiosk_config_settings (setting_name, setting_value, user_id, change_date) VALUES (@name, @value, @user, @date)",
                        ("@name", settingName), ("@value", settingValue), ("@user", userId), ("@date", DateTime.Now));
        }

        public string GetConfigValue(KioskConfigParameters parameter) => GetConfigValue(parameter.ToString());

        public string GetConfigValue(string parameterName)
        {
            return (string)Sql.Scalar("SELECT setting_value FROM kiosk_config_settings WHERE setting_name = @name ORDER BY kiosk_config_id DESC LIMIT 1",
                                      ("@name", parameterName));
        }

        public void MarkConfigSettingsAsSent(int id, DateTime time) => throw new NotSupportedException();
        public List<ConnectionSettingsConfig> GetSettingsConfig => throw new NotSupportedException();
        public void DeleteConfigValue(KioskConfigParameters parameter) => throw new NotSupportedException();
        public void DeleteConfigValue(string parameterName) => throw new NotSupportedException();

        #endregion

        #region IDBServerAddressManager

        public long AddressesCount => throw new NotSupportedException();

        public Address[] GetAddressesList(ServiceTypes type)
        {
            return Sql.Query("SELECT data FROM server_addresses WHERE type = @type ORDER BY priority, address_id",
                             r => Sql.FromJson<Address>(r, "data"), ("@type", (int)type)).ToArray();
        }

        public void RefreshAddressesList(IList<Address> addresses)
        {
            Sql.ReplaceAll("server_addresses", addresses, "INSERT INTO server_addresses (address_id, type, priority, data) VALUES (@id, @type, @priority, @data)",
                           address => new (string, object)[] { ("@id", address.Id), ("@type", (int)address.Type), ("@priority", address.Priority), ("@data", Sql.ToJson(address)) });
        }

        public void UpdateServerAddressState(Address address) => throw new NotSupportedException();

        #endregion

        #region IDBUserManager

        public int ServiceUsersCount => throw new NotSupportedException();

        public User GetUser(string login, string passwordMD5) => throw new NotSupportedException();

        public void UpdateUsers(List<User> users)
        {
            Sql.ReplaceAll("users", users, "INSERT INTO users (user_id, login, password, data) VALUES (@id, @login, @password, @data)",
                           user => new (string, object)[] { ("@id", user.UserID), ("@login", user.UserLogin), ("@password", user.UserPassword), ("@data", Sql.ToJson(user)) });
        }

        public bool? IsOnlySurvey(int? userGroupId) => throw new NotSupportedException();
        public void UpdateNeedTоSendEncashmentCheckToEmailByUserId(int userId, bool needTоSendEncashmentCheckToEmail) => throw new NotSupportedException();

        #endregion
    }
}
