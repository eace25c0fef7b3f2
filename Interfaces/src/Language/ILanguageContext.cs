using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;

namespace Interfaces.Language {
    /// <summary>
    /// Translation source; lookups fall back to the value or name described for each overload.
    /// </summary>
    public interface ILanguageContext : INotifyPropertyChanged {

		/// <summary>
		/// Перевод по уникальному идентификатору
		/// </summary>
		/// <param name="uid">Идентификатор</param>
		/// <returns>Перевод на основной язык. Если перевод все еще не найден,
		/// то возвращается его порядковый номер</returns>
		string Translate(int uid);

        /// <summary>
        /// Looks up the text in the culture given by name instead of the current one.
        /// </summary>
        string Translate(int uid, string cultureName);

        /// <summary>
		/// Перевод по уникальному идентификатору
		/// </summary>
		/// <param name="uid">Идентификатор</param>
		/// <param name="defaultValue">Значение по умолчанию,
		/// которое будет возвращено, если перевод не найден</param>
		/// <returns>Перевод на основной язык. Если перевод все еще не найден,
		/// то возвращается его порядковый номер</returns>
		string TranslateWithDefault(int uid, string defaultValue);
        

        /// <summary>
		/// Перевод по названию
		/// </summary>
		/// <param name="uid">Название</param>
		/// <returns>Перевод на основной язык. Если перевод все еще не найден,
		/// то возвращается его уникальное название</returns>
		string Translate(string uid);

		/// <summary>
		/// Перевод по названию
		/// </summary>
		/// <param name="uid">Название</param>
		/// <param name="defaultValue">Значение по умолчанию,
		/// которое будет возвращено, если перевод не найден</param>
		/// <returns>Перевод на основной язык. Если перевод все еще не найден,
		/// то возвращается значение по умолчанию</returns>
		string Translate(string uid, string defaultValue);

		/// <summary>
		/// Перевод по идентификатору
		/// </summary>
		/// <param name="uid">Уникальный идентификатор перевода</param>
		/// <param name="propertyName">Свойство, для которого ведется
		/// поиск перевода. Свойства могут быть описаны в файле .csv для
		/// одного и того же идентификатора</param>
		/// <returns>Перевод на основной язык. Если перевод все еще не найден,
		/// то возвращается значение по умолчанию</returns>
		string Translate(int uid, string propertyName, string defaultValue);
		
		/// <summary>
		/// Замена языка
		/// </summary>
		/// <param name="name">Группа и расширения файла перевода</param>
		/// <returns>True, если замена была успешна</returns>
		bool ChangeLanguage(string name);

	    /// <summary>
	    /// Same as ChangeLanguage, but the choice is also saved.
	    /// </summary>
	    bool ChangeAndSaveLanguage(string name);

		/// <summary>
		/// Возвращает язык к состоянию по умолчанию
		/// </summary>
		void ChangeLanguageToDefault();
		
		/// <summary>
		/// Язык
		/// </summary>
		CultureInfo Culture { get; set; }

		/// <summary>
		/// Язык по умолчанию
		/// </summary>
		CultureInfo DefaultCulture { get; }
        
        /// <summary>
        /// Определяет и запускает обновление языка
        /// </summary>
        void TriggerLanguageUpdate();

        /// <summary>
        /// обновление из файла
        /// </summary>
        void Reload();
        
        /// <summary>
        /// ClearCache, RegisterDictionary and UnregisterDictionary manage the dictionaries loaded
        /// per culture.
        /// </summary>
        void ClearCache();
        void RegisterDictionary(CultureInfo culture);
        void UnregisterDictionary(CultureInfo culture);

        /// <summary>
        /// Path used by bindings to reach translations.
        /// </summary>
        string BindablePath { get; }
        
        /// <summary>
        /// Returns true when a translation exists for this uid.
        /// </summary>
        bool HasUid(int uid);

        CultureInfo[] RegisteredCultures { get; }

        /// <summary>
        /// Languages hidden from choice; see the DisabledLanguages setting.
        /// </summary>
        IEnumerable<string> DisabledLanguages { get; }
	}
}
