using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

using Ralsavel.ObjectModel;

using SelreNor.RaiseHardwareTest.Configuration;
using SelreNor.RaiseHardwareTest.Hardware;

using System.Configuration;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelreNor.RaiseHardwareTest
{
    /// <summary>
    /// Представляет вспомогательную утилиту приложения
    /// </summary>    
    internal static class ApplicationHelper
    {
        private const string iconPath = @"Images/AppIcon.ico";

        private const string productImagePath = @"Images/Raise.png";

        private const string companyImagePath = @"Images/SelreNor.png";

        /// <summary>
        /// Представляет количество до знаков после запятой в значении расстояния
        /// </summary>
        public const int DistanceValueMaxDigits = 2;

        /// <summary>
        /// Представляет константу, которая определяет имя секции <see cref="CustomSettingsSection"/>
        /// </summary>
        public const string CustomSettingsConfigurationSection = "customSettings";
        /// <summary>
        /// Представляет константу, которая определяет относительный путь к файлу конфигурации оборудования по умолчанию
        /// </summary>
        public const string DefaultHardwareSettingsPath = "HardwareSettings.xml";
        /// <summary>
        /// Представляет константу, которая определяет шаблон поиска библиотек, содержащих плагины, по умолчанию
        /// </summary>
        public const string DefaultHardwarePluginsMask = "Raise.Hardware.*.dll";

        /// <summary>
        /// Built once, on first read, under Lazy's thread-safe mode; if building fails, that
        /// exception is cached and rethrown on every later read.
        /// </summary>
        private static readonly Lazy<HardwareConfiguration> _hardwareConfiguration =
            new Lazy<HardwareConfiguration>(() => ((CustomSettingsSection)ConfigurationManager.GetSection(CustomSettingsConfigurationSection))
                .Hardware.CreateHardwareConfiguration(), true);

        /// <summary>
        /// These static initializers run when the class is first used, so an exception while
        /// loading an image surfaces as a TypeInitializationException from any member of this
        /// helper.
        /// </summary>
        private static readonly ImageSource icon = getEmbeddedImage(iconPath);
        private static readonly ImageSource productImage = getEmbeddedImage(productImagePath);
        private static readonly ImageSource companyImage = getEmbeddedImage(companyImagePath);

        /// <summary>
        /// Flag cache keyed by culture name; every access goes through the lock in GetFlagIcon.
        /// </summary>
        private static readonly IDictionary<string, ImageSource> _flags = new Dictionary<string, ImageSource>();

        /// <summary>
        /// Math.Round uses banker's rounding by default, e.g. 0.125 with 2 digits gives 0.12, not
        /// 0.13; maxDigits outside 0..15 throws ArgumentOutOfRangeException.
        /// </summary>
        public static double GetRoundedDistanceValue(double value, int maxDigits)
        {
            return Math.Round(value, maxDigits);
        }

        /// <summary>
        /// Получает конфигурацию оборудования
        /// </summary>
        public static HardwareConfiguration HardwareConfiguration
        {
            get { return _hardwareConfiguration.Value; }
        }

        /// <summary>
        /// Регистрирует доступные конфигурации языков, заданные в настройках приложения
        /// </summary>
        public static void RegisterSupportedLanguages()
        {
            var config = (CustomSettingsSection)ConfigurationManager.GetSection(CustomSettingsConfigurationSection);
            // GetSection returns null when the section is not declared, so each level is checked
            // before use.
            if (config != null && config.SupportedLanguages != null && config.SupportedLanguages.Count > 0)
            {
                var configLanguages = config.SupportedLanguages.GetLocalizationLanguages();
                Singleton<Raise.Presentation.Localization.SupportedLocalizationLanguages>.Instance.AddMultipleLanguages(configLanguages);
            }
            else if (Singleton<Raise.Presentation.Localization.SupportedLocalizationLanguages>.Instance.Count == 0)
            {
                var invariantLang = Raise.Presentation.Localization.LocalizationLanguage.CreateInvariant();
                Singleton<Raise.Presentation.Localization.SupportedLocalizationLanguages>.Instance.AddLanguage(invariantLang);
            }
        }

        private static ImageSource getEmbeddedImage(string imagePath)
        {
            return new BitmapImage(new Uri(@"pack://application:,,,/;component/" + imagePath));
        }

        private static ImageSource getExternalImage(string imagePath)
        {
            // Needs an absolute URI; a relative path throws UriFormatException, so getIcon moves
            // on to the next loader.
            return new BitmapImage(new Uri(imagePath));
        }


        private static ImageSource getFileImage(string imagePath)
        {
            // A relative path is resolved against the current working directory.
            return new BitmapImage(new Uri(Path.GetFullPath(imagePath)));
        }

        /// <summary>
        /// Loaders are tried in order and the first image that builds wins; only the listed
        /// exceptions move on to the next loader, any other propagates, and null means every loader
        /// failed.
        /// </summary>
        private static ImageSource getIcon(string imagePath, params Func<string, ImageSource>[] getImageSourceActions)
        {
            // Throws on a null path; GetFlagIcon rejects null and blank paths before calling here.
            string imgPath = imagePath.Trim();
            foreach (var action in getImageSourceActions)
            {
                try
                {
                    return action(imgPath);
                }                
                catch (UriFormatException)
                {
                    continue;
                }                
                catch (IOException)
                {
                    continue;
                }                
                catch (ArgumentException)
                {
                    continue;
                }                
                catch (NotSupportedException)
                {
                    continue;
                }                
                catch (SecurityException)
                {
                    continue;
                }
            }

            return null;
        }

        /// <summary>
        /// Получает значок приложения
        /// </summary>
        public static ImageSource Icon
        {
            get { return icon; }
        }
        /// <summary>
        /// Получает графику, связанную с приложением
        /// </summary>
        public static ImageSource ProductImage
        {
            get { return productImage; }
        }
        /// <summary>
        /// Получает графику, связанную с компанией разработчиком
        /// </summary>
        public static ImageSource CompanyImage
        {
            get { return companyImage; }
        }
        /// <summary>
        /// Получает коллекцию информации о библиотеках плагинов
        /// </summary>
        public static IEnumerable<HardwarePluginInfo> PluginsInfo
        {
            get { return Singleton<HardwarePluginInfoCollection>.Instance; }
        }

        /// <summary>
        /// Получает иконку с изображением флага, связанного с заданной культурой
        /// </summary>
        /// <param name="cultureName">Название культуры</param>
        /// <param name="imagePath">Путь к файлу изображения флага. Если значение равно <c>null</c>, то используется путь по умолчанию</param>
        /// <returns>Иконка, содержащая изображение флага</returns>
        public static ImageSource GetFlagIcon(string cultureName, string imagePath = null)
        {
            lock (_flags)
            {
                // A cached flag is returned whatever imagePath is passed; a null cultureName
                // throws ArgumentNullException here.
                if (_flags.ContainsKey(cultureName))
                    return _flags[cultureName];

                if (string.IsNullOrWhiteSpace(imagePath))
                    return null;
                
                var flag = getIcon(imagePath, getEmbeddedImage, getExternalImage, getFileImage);
                // Failed loads are not cached, so a later call with another path can still
                // succeed.
                if (flag != null)
                {
                    _flags.Add(cultureName, flag);
                }

                return flag;
            }
        }
    }
}
