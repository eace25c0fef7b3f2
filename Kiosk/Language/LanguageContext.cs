using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Garvifen.BusinessObjects.Enums;
using Interfaces;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Interfaces.Language;
using log4net;
using SettingsConfig;
using Utilities;

namespace Kiosk.Language
{
    /// <summary>
    /// The kiosk's texts in the language shown. The texts come from the server (UpdateLanguages)
    /// into the local database, by the server's language id and dictionary id (uid); the language
    /// is UISettings.Language, else the kiosk property DefaultLanguage, else Ukrainian. A text
    /// missing in the language shown is taken from the default language. The texts are read again
    /// whenever the remote controller has stored new ones (LanguagesUpdated).
    /// </summary>
    internal class LanguageContext : ILanguageContext, IInitializable
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(LanguageContext));

        /// <summary>
        /// The kiosk's languages by the server's language id: 1, 2, 3 in the order the server's
        /// objects list them (Ukrainian, Russian, English; ServicePageLangSubParam).
        /// </summary>
        private static readonly string[] Languages = { "uk-UA", "ru-RU", "en-US" };

        private readonly object _sync = new object();
        private readonly Dictionary<string, Dictionary<string, Dictionary<int, string>>> _texts = new Dictionary<string, Dictionary<string, Dictionary<int, string>>>();
        private CultureInfo _culture;
        private CultureInfo _defaultCulture;
        private IRemoteController _remoteController;

        public event PropertyChangedEventHandler PropertyChanged;

        public InitializePriority InitPriority => InitializePriority.Normal;

        public bool IsInitialized { get; private set; }

        public bool Initialize()
        {
            Reload();
            _remoteController = DependencyManager.Resolve<IRemoteController>();
            if (_remoteController != null)
                _remoteController.LanguagesUpdated += OnLanguagesUpdated;
            IsInitialized = true;
            Logger.InfoFormat("Язык интерфейса: {0} (по умолчанию {1})", Culture.Name, DefaultCulture.Name);
            return true;
        }

        public void Uninitialize()
        {
            if (_remoteController != null)
                _remoteController.LanguagesUpdated -= OnLanguagesUpdated;
            _remoteController = null;
            IsInitialized = false;
        }

        private void OnLanguagesUpdated(object sender, EventArgs e)
        {
            Logger.Info("Словарь переводов обновлён на сервере, перечитываем");
            Reload();
        }

        public CultureInfo Culture
        {
            get
            {
                lock (_sync)
                {
                    if (_culture == null)
                        Load();
                    return _culture;
                }
            }
            set => throw new NotSupportedException();
        }

        public CultureInfo DefaultCulture
        {
            get
            {
                lock (_sync)
                {
                    if (_defaultCulture == null)
                        Load();
                    return _defaultCulture;
                }
            }
        }

        /// <summary>
        /// Reads the language settings and the texts of the language shown and the default one.
        /// </summary>
        public void Reload()
        {
            lock (_sync)
                Load();
            OnPropertyChanged(nameof(Culture));
        }

        private void Load()
        {
            _texts.Clear();
            _defaultCulture = CultureInfo.GetCultureInfo(Known(DependencyManager.Resolve<IDBKioskData>()?.GetKioskProperty(KioskPropertyKeys.DefaultLanguage)) ?? Languages[0]);
            _culture = CultureInfo.GetCultureInfo(Known(DependencyManager.Resolve<SettingsManager>().Settings.UISettings.Language) ?? _defaultCulture.Name);
        }

        /// <summary>
        /// The kiosk's language of that name (case aside), or null.
        /// </summary>
        private static string Known(string name)
        {
            return Languages.FirstOrDefault(o => string.Equals(o, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The texts of one language by page (sub item, "" for none) and uid, read once.
        /// </summary>
        private Dictionary<string, Dictionary<int, string>> TextsOf(string cultureName)
        {
            lock (_sync)
            {
                if (!_texts.TryGetValue(cultureName, out var texts))
                {
                    var langId = Array.IndexOf(Languages, cultureName) + 1;
                    var dictionary = DependencyManager.Resolve<IDBLanguageManager>().FillLanguageDictionary(langId);
                    if (!dictionary.TryGetValue(langId, out texts))
                        texts = new Dictionary<string, Dictionary<int, string>>();
                    _texts[cultureName] = texts;
                }
                return texts;
            }
        }

        private bool TryTranslate(string cultureName, int uid, string page, out string text)
        {
            text = null;
            return TextsOf(cultureName).TryGetValue(page ?? string.Empty, out var texts) && texts.TryGetValue(uid, out text);
        }

        /// <summary>
        /// The text in the language shown, else in the default language, else defaultValue.
        /// </summary>
        public string Translate(int uid, string propertyName, string defaultValue)
        {
            string text;
            if (TryTranslate(Culture.Name, uid, propertyName, out text) || TryTranslate(DefaultCulture.Name, uid, propertyName, out text))
                return text;
            return defaultValue;
        }

        public string TranslateWithDefault(int uid, string defaultValue) => Translate(uid, null, defaultValue);

        public string Translate(int uid) => TranslateWithDefault(uid, uid.ToString());

        public string Translate(int uid, string cultureName) => throw new NotSupportedException();

        public string Translate(string uid) => throw new NotSupportedException();

        /// <summary>
        /// The texts are kept by number: a uid that is not a number has no text.
        /// </summary>
        public string Translate(string uid, string defaultValue)
        {
            int number;
            return int.TryParse(uid, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? TranslateWithDefault(number, defaultValue) : defaultValue;
        }

        /// <summary>
        /// Shows the texts in the language of that name if it is one of the kiosk's; the choice is
        /// not saved.
        /// </summary>
        public bool ChangeLanguage(string name)
        {
            var known = Known(name);
            if (known == null)
            {
                Logger.WarnFormat("Язык {0} не поддерживается", name);
                return false;
            }

            lock (_sync)
            {
                if (_culture == null)
                    Load();
                _culture = CultureInfo.GetCultureInfo(known);
            }
            Logger.InfoFormat("Язык интерфейса изменён на {0}", known);
            OnPropertyChanged(nameof(Culture));
            return true;
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public bool ChangeAndSaveLanguage(string name) => throw new NotSupportedException();
        public void ChangeLanguageToDefault() => throw new NotSupportedException();
        public void TriggerLanguageUpdate() => throw new NotSupportedException();
        public void ClearCache() => throw new NotSupportedException();
        public void RegisterDictionary(CultureInfo culture) => throw new NotSupportedException();
        public void UnregisterDictionary(CultureInfo culture) => throw new NotSupportedException();
        public string BindablePath => throw new NotSupportedException();
        public bool HasUid(int uid) => throw new NotSupportedException();
        public CultureInfo[] RegisteredCultures => throw new NotSupportedException();
        public IEnumerable<string> DisabledLanguages => throw new NotSupportedException();
    }
}
