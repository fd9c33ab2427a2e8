/*
 * Supplies UI text in English or Russian from two in-memory tables keyed by a string id. The
 * constructor fills the tables and picks the starting language from the current culture. Get reads
 * from the table of the current language and falls back to the id itself when there is no entry.
 * SetLanguage switches tables and raises LanguageChanged so that subscribers can re-read their
 * strings, which means callers must query Get again after the event rather than cache earlier
 * results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GalraZo.Models
{
    public class Translator
    {
        /// <summary>
        /// The outer key is the language code ("en" or "ru") and the inner key is the text id; the
        /// outer keys are the only values CurrentLang can hold, and Get relies on that when it
        /// indexes without a check.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _translations;
        /// <summary>
        /// Set once in the constructor and afterwards only through SetLanguage, which admits only
        /// codes present in _translations.
        /// </summary>
        public string CurrentLang { get; private set; }
        /// <summary>
        /// Culture name with hyphens swapped for underscores, e.g. "ru-RU" becomes "ru_RU"; it is
        /// computed once and does not follow later SetLanguage calls.
        /// </summary>
        public string SystemLanguageFull { get; private set; }

        /// <summary>
        /// Raised synchronously on the caller's thread after an accepted switch and carries no
        /// arguments; handlers read CurrentLang or call Get to refresh.
        /// </summary>
        public event Action LanguageChanged;

        public Translator()
        {
            // Each inner table is one language, and Get shows an id missing from the active table
            // as the raw id, so a new string has to be added to both tables.
            _translations = new Dictionary<string, Dictionary<string, string>>
            {
                ["en"] = new Dictionary<string, string>
                {
                    ["app_title"] = "GalraZo",
                    ["folders"] = "Folders",
                    ["programs"] = "Programs",
                    ["network"] = "Network",
                    ["everything"] = "Everything Filters",
                    ["dma_check"] = "DMA Check",
                    ["settings"] = "Settings",
                    ["copyright"] = "© 2025 GalraZo",
                    ["folders_title"] = "System Folders",
                    ["quick_access"] = "Quick Access to Folders",
                    ["recent"] = "Recent",
                    ["prefetch"] = "Prefetch",
                    ["history"] = "History",
                    ["program_files"] = "Program Files",
                    ["appdata"] = "AppData",
                    ["programs_title"] = "Analytical Utilities",
                    ["diagnostic"] = "Diagnostic Programs",
                    ["network_title"] = "Network Settings",
                    ["open_network"] = "Open Network Settings",
                    ["everything_title"] = "Everything Search Filters",
                    ["filters"] = "Filters",
                    ["general_filters"] = "General Filters",
                    ["extensions"] = "File Extensions",
                    ["archives"] = "Archives",
                    ["copy"] = "Copy",
                    ["copied"] = "Copied to clipboard!",
                    ["language"] = "Language",
                    ["language_settings"] = "Language Settings",
                    ["russian"] = "Russian",
                    ["english"] = "English",
                    ["system_language"] = "System Language",
                    ["select_language"] = "Select language:",
                    ["developed_for"] = "Developed for ValroTro project",
                    ["official_website"] = "Official project website",
                    ["go_to_website"] = "Go to website",
                    ["version_footer"] = "GalraZo v. 1.1",
                    ["cheat_names"] = "Cheat Names",
                    ["cheat_terms"] = "Cheat Terms",
                    ["configs_extensions"] = "Configs & Extensions",
                    ["archive_formats"] = "Archive Formats",
                    ["exe_files"] = "EXE Files",
                    ["dll_files"] = "DLL Files",
                    ["analytical_programs"] = "File analysis",
                    ["system_analysis"] = "System Analysis and Diagnostics",
                    ["browser_analysis"] = "Browser Analysis",
                    ["external_devices"] = "External Devices Analysis",
                    ["dma_check_title"] = "DMA Hardware Check",
                    ["dma_warning"] = "DO NOT TOUCH IF YOU DON'T UNDERSTAND!",
                    ["open_device_manager"] = "Open Device Manager",
                    ["suspicious_devices"] = "Suspicious devices:",
                    ["suspicious_keywords"] = "Keywords:",
                    ["dma_instructions"] = "Instructions",
                    ["dma_devices_content"] = "Generic, Composite Device, Unknown Device, Kmbox",
                    ["dma_keywords_content"] = "PCIe, Thunderbolt, DMA, Spy",
                    ["dma_instructions_content"] = "If you see a device without a vendor or with a name like \"Generic PCIe Device\" - this is a red flag. Compare with the player's PC hardware: if there is no physical device (e.g., second video card) - the player is using DMA.\n\nGeneric USB Hub - normal (everyone has it)\nACPI\\VEN_INT - this is Intel, legal",
                    ["error"] = "Error",
                    ["information"] = "Information",
                    ["error_occurred"] = "An error occurred while"
                },
                ["ru"] = new Dictionary<string, string>
                {
                    ["app_title"] = "GalraZo",
                    ["folders"] = "Папки",
                    ["programs"] = "Программы",
                    ["network"] = "Сеть",
                    ["everything"] = "Фильтры Everything",
                    ["dma_check"] = "Проверка на DMA",
                    ["settings"] = "Настройки",
                    ["copyright"] = "© 2025 GalraZo",
                    ["folders_title"] = "Системные папки",
                    ["quick_access"] = "Быстрый доступ",
                    ["recent"] = "Recent",
                    ["prefetch"] = "Prefetch",
                    ["history"] = "History",
                    ["program_files"] = "Program Files",
                    ["appdata"] = "AppData",
                    ["programs_title"] = "Аналитические утилиты",
                    ["diagnostic"] = "Диагностические программы",
                    ["network_title"] = "Настройки сети",
                    ["open_network"] = "Открыть настройки",
                    ["everything_title"] = "Фильтры для Everything",
                    ["filters"] = "Фильтры",
                    ["general_filters"] = "Общие фильтры",
                    ["extensions"] = "Расширения",
                    ["archives"] = "Архивы",
                    ["copy"] = "Копировать",
                    ["copied"] = "Скопировано в буфер обмена!",
                    ["language"] = "Язык",
                    ["language_settings"] = "Настройки языка",
                    ["russian"] = "Русский",
                    ["english"] = "English",
                    ["system_language"] = "Системный язык",
                    ["select_language"] = "Выберите язык:",
                    ["developed_for"] = "Разработано для проекта ValroTro",
                    ["official_website"] = "Официальный сайт проекта",
                    ["go_to_website"] = "Перейти на сайт",
                    ["version_footer"] = "GalraZo v. 1.1",
                    ["cheat_names"] = "Названия читов",
                    ["cheat_terms"] = "Термины читов",
                    ["configs_extensions"] = "Конфиги и расширения",
                    ["archive_formats"] = "Форматы архивов",
                    ["exe_files"] = "EXE файлы",
                    ["dll_files"] = "DLL файлы",
                    ["analytical_programs"] = "Анализ файлов",
                    ["system_analysis"] = "Анализ и диагностика системы",
                    ["browser_analysis"] = "Анализ браузеров",
                    ["external_devices"] = "Анализ сторонних устройств",
                    ["dma_check_title"] = "Проверка DMA устройств",
                    ["dma_warning"] = "НЕ ПОНИМАЕШЬ - НЕ ТРОГАЙ!",
                    ["open_device_manager"] = "Открыть диспетчер устройств",
                    ["suspicious_devices"] = "Подозрительные устройства:",
                    ["suspicious_keywords"] = "Ключевые слова:",
                    ["dma_instructions"] = "Инструкция",
                    ["dma_devices_content"] = "Generic, Composite Device, Unknown Device, Kmbox",
                    ["dma_keywords_content"] = "PCIe, Thunderbolt, DMA, Spy",
                    ["dma_instructions_content"] = "Если вы видите устройство без вендора или с названием вроде \"Generic PCIe Device\" - это красный флаг. Сравните с оборудованием его ПК: если нет физического устройства (например, второй видеокарты) - игрок использует DMA.\n\nGeneric USB Hub - нормально (есть у всех)\nACPI\\VEN_INT - это Intel, легально",
                    ["error"] = "Ошибка",
                    ["information"] = "Информация",
                    ["error_occurred"] = "Произошла ошибка при"
                }
            };

            // CurrentCulture is the culture of the thread running the constructor, so creating the
            // Translator on a thread with a different culture changes the starting language.
            CultureInfo systemCulture = CultureInfo.CurrentCulture;
            SystemLanguageFull = systemCulture.Name.Replace('-', '_');
            // Any culture whose two-letter code is not "ru" starts in English: "uk-UA" gives "en",
            // while "ru-KZ" gives "ru". The invariant culture reports "iv" and so also lands on
            // English.
            CurrentLang = (systemCulture.TwoLetterISOLanguageName.ToLower() == "ru") ? "ru" : "en";
        }

        public string Get(string key)
        {
            // Example: with CurrentLang "ru", Get("copy") returns the Russian entry and
            // Get("unknown_id") returns "unknown_id". A null key throws, because dictionary
            // lookups reject null keys.
            return _translations[CurrentLang].GetValueOrDefault(key, key);
        }

        public void SetLanguage(string lang)
        {
            // Codes not in the table are ignored without notice and without raising the event,
            // including differently cased ones such as "EN", because the default comparer is
            // case-sensitive. Selecting the language that is already active still raises the
            // event.
            if (_translations.ContainsKey(lang))
            {
                CurrentLang = lang;
                // The null-conditional invoke skips the call when nothing has subscribed.
                LanguageChanged?.Invoke();
            }
        }
    }
}
