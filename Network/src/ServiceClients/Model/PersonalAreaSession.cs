using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects.Client;
using Garvifen.BusinessObjects.KioskApi.Data;
using Utilities.DataStructures;

namespace Network.ServiceClients.Model
{
    public class PersonalAreaSession
    {
        private readonly ExpirationItem<string>                  _token                    = new ExpirationItem<string>();
        private readonly ExpirationDictionary<string>            _clientPhoneNumberStorage = new ExpirationDictionary<string>();
        private readonly ExpirationDictionary<ClientTemplate>    _selectedTemplate         = new ExpirationDictionary<ClientTemplate>();
        private readonly ExpirationDictionary<string>            _templateName             = new ExpirationDictionary<string>();
        private readonly ExpirationDictionary<ClientData>        _client                   = new ExpirationDictionary<ClientData>();
        private readonly ExpirationList<Action>                  _onLoginTasks             = new ExpirationList<Action>();

        public string Token
        {
            get { return _token.Value; }
            set { _token.Value = value; }
        }

        public string ClientPhoneNumber
        {
            // Every per-customer value is keyed by the current Token, so changing the token hides
            // the previous customer's values rather than copying them.
            get { return _clientPhoneNumberStorage.Get(Token); }
            set { _clientPhoneNumberStorage.Add(Token, value); }
        }

        public ClientTemplate SelectedTemplate
        {
            get { return _selectedTemplate.Get(Token); }
            set { _selectedTemplate.Add(Token, value); }
        }

        public string TemplateName
        {
            get { return _templateName.Get(Token); }
            set { _templateName.Add(Token, value); }
        }

        public ClientData Client
        {
            get { return _client.Get(Token); }
            set { _client.Add(Token, value); }
        }

        /// <summary>
        /// Only the token and phone numbers are reset; template, template name and client stay
        /// stored under the old token key.
        /// </summary>
        public void Clear()
        {
            _token.Value = "";
            _clientPhoneNumberStorage.Clear();
        }

        public void ExecuteOnLogin(Action action)
        {
            // Each queued task is added with a lifetime argument of 10, after which it drops out
            // of GetOnLoginTasks.
            _onLoginTasks.Add(action, 10);
        }

        public IEnumerable<Action> GetOnLoginTasks()
        {
            return _onLoginTasks.GetValues();
        }

        public void ClearLoginTasks()
        {
            _onLoginTasks.Clear();
        }
    }
}
