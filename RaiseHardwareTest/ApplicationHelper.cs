using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.Contracts;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Ralsavel.ObjectModel;
using RaiseHardwareTest.Configuration;
using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest
{
    /// <summary>
    ///     Содержит утилитные функции и вспомогательные свойства для общих сведений о приложении.
    /// </summary>
    internal static class ApplicationHelper
    {
        /// <summary>
        ///     Максимальное число символов в дробной части для расстояния.
        /// </summary>
        public const int DistanceValueMaxDigits = 2;
        
        /// <summary>
        ///     Имя секции конфигурации для пользовательских настроек.
        /// </summary>
        /// <remarks>
        ///     Секция объявлена в файле конфигурации.
        /// </remarks>
        public const string CustomSettingsConfigurationSection = "customSettings";

        /// <summary>
        ///     Путь по умолчанию к конфигурационному файлу для аппаратного обеспечения.
        /// </summary>
        public const string DefaultHardwareSettingsPath = "HardwareSettings.xml";
        
        /// <summary>
        ///     Маска по умолчанию для файлов плагинов аппаратного обеспечения.
        /// </summary>
        public const string DefaultHardwarePluginsMask = "Raise.Hardware.*.dll";
        
        // Пути к графическим файлам относительно корневой директории сборки.
        private const string iconPath = "Images/AppIcon.ico";
        private const string productImagePath = "Images/Raise.png";
        private const string companyImagePath = "Images/SelreNor.png";
        
        /// <summary>
        /// Reads the configuration section on first access only, and only one thread at a time (the
        /// true flag). If the section is missing, the cast gives null and the call throws. Lazy
        /// caches that exception, so every later access throws it again.
        /// </summary>
        private static readonly Lazy<HardwareConfiguration> _hardwareConfiguration = new Lazy<HardwareConfiguration>(
            () => ((CustomSettingsSection)ConfigurationManager.GetSection(CustomSettingsConfigurationSection)).Hardware.CreateHardwareConfiguration(), true);

        /// <summary>
        ///     Значок приложения.
        /// </summary>
        private static readonly ImageSource icon;

        /// <summary>
        ///     Изображение продукта.
        /// </summary>
        private static readonly ImageSource productImage;

        /// <summary>
        ///     Изображение компании.
        /// </summary>
        private static readonly ImageSource companyImage;

        /// <summary>
        ///     Версия приложения.
        /// </summary>
        private static readonly string version;

        /// <summary>
        ///     Кэш значков флагов по именам культур.
        /// </summary>
        private static readonly IDictionary<string, ImageSource> _flags;

        static ApplicationHelper()
        {
            version = Assembly.GetAssembly(typeof(ApplicationHelper)).GetName().Version.ToString();
            _flags = new Dictionary<string, ImageSource>();
            // Images are created in the static constructor. If any of them throws, the type fails
            // to initialise and every member of this class becomes unusable.
            icon = getEmbeddedImage(iconPath);
            productImage = getEmbeddedImage(productImagePath);
            companyImage = getEmbeddedImage(companyImagePath);
        }

        /// <summary>
        ///     Шаблон для сообщений о проблемах.
        /// </summary>
        public static string IssueTemplate
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return Raise.Presentation.Names.IssueNames.BetaTemplate;
            }
        }

        /// <summary>
        ///     Округляет значение расстояния до заданного числа знаков в дробной части.
        /// </summary>
        public static double GetRoundedDistanceValue(this double value, int maxDigits)
        {
            Contract.Requires(maxDigits >= 0);
            // Math.Round uses banker's rounding by default, so 0.125 with 2 digits gives 0.12. A
            // maxDigits above 15 throws ArgumentOutOfRangeException.
            return Math.Round(value, maxDigits);
        }

        /// <summary>
        ///     Параметры оборудования, применяемые в приложении.
        /// </summary>
        public static HardwareConfiguration HardwareConfiguration => _hardwareConfiguration.Value;

        /// <summary>
        ///     Проверяет правильность регистрации языков в конфигурационном файле приложения (с сопутствующими действиями).
        /// </summary>
        /// <remarks>
        ///     Если файл не содержит каких-либо языков, то добавляется язык по умолчанию.
        /// </remarks>
        public static void RegisterSupportedLanguages()
        {
            var configuration = (CustomSettingsSection)ConfigurationManager.GetSection(CustomSettingsConfigurationSection);
            // Languages from the configuration file are added when there is at least one.
            if (configuration != null && configuration.SupportedLanguages != null && configuration.SupportedLanguages.Count > 0)
            {
                Singleton<Raise.Presentation.Localization.SupportedLocalizationLanguages>.Instance.AddMultipleLanguages(configuration.SupportedLanguages.GetLocalizationLanguages());
            }
            else if (Singleton<Raise.Presentation.Localization.SupportedLocalizationLanguages>.Instance.Count == 0)
            {
                Singleton<Raise.Presentation.Localization.SupportedLocalizationLanguages>.Instance.AddLanguage
                    (Raise.Presentation.Localization.LocalizationLanguage.CreateInvariant(null, null));
            }
        }

        /// <summary>
        ///     Загружает изображение, встроенное в ресурсы приложения.
        /// </summary>
        private static ImageSource getEmbeddedImage(string imagePath)
        {
            Contract.Ensures(Contract.Result<ImageSource>() != null);
            // The pack URI points at a resource compiled into the application assembly. A missing
            // resource surfaces as an IOException.
            return new BitmapImage(new Uri("pack://application:,,,/;component/" + imagePath));
        }

        /// <summary>
        ///     Загружает изображение по внешнему адресу.
        /// </summary>
        private static ImageSource getExternalImage(string imagePath)
        {
            // Only an absolute URI is accepted here. A relative one throws UriFormatException,
            // which lets getIcon fall through to the file loader.
            return new BitmapImage(new Uri(imagePath));
        }

        /// <summary>
        ///     Загружает изображение из файла.
        /// </summary>
        private static ImageSource getFileImage(string imagePath)
        {
            // A relative path is resolved against the process working directory, not the assembly
            // directory.
            return new BitmapImage(new Uri(Path.GetFullPath(imagePath)));
        }

        /// <summary>
        ///     Пытается загрузить изображение поочерёдно указанными способами.
        /// </summary>
        /// <returns>
        ///     Первое успешно загруженное изображение или <c>null</c>.
        /// </returns>
        private static ImageSource getIcon(string imagePath, params Func<string, ImageSource>[] getImageSourceActions)
        {
            Contract.Requires(imagePath != null);
            Contract.Requires(getImageSourceActions != null);
            // Trimmed so that stray spaces from configuration do not break URI or path parsing.
            string trimmedPath = imagePath.Trim();
            foreach (var getImageSource in getImageSourceActions)
            {
                try
                {
                    // Any exception type not listed below propagates to the caller instead of
                    // moving on to the next loader.
                    return getImageSource(trimmedPath);
                }
                catch (UriFormatException)
                {
                }
                catch (IOException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (NotSupportedException)
                {
                }
                catch (SecurityException)
                {
                }
            }
            // Reached when every loader threw, or when no loaders were given.
            return null;
        }

        /// <summary>
        ///     Значок приложения.
        /// </summary>
        public static ImageSource Icon
        {
            get
            {
                Contract.Ensures(Contract.Result<ImageSource>() != null);
                return icon;
            }
        }

        /// <summary>
        ///     Изображение продукта.
        /// </summary>
        public static ImageSource ProductImage
        {
            get
            {
                Contract.Ensures(Contract.Result<ImageSource>() != null);
                return productImage;
            }
        }

        /// <summary>
        ///     Изображение компании.
        /// </summary>
        public static ImageSource CompanyImage
        {
            get
            {
                Contract.Ensures(Contract.Result<ImageSource>() != null);
                return companyImage;
            }
        }

        /// <summary>
        ///     Версия приложения.
        /// </summary>
        public static string Version
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return version;
            }
        }

        /// <summary>
        ///     Сведения о загруженных плагинах оборудования.
        /// </summary>
        public static IEnumerable<HardwarePluginInfo> PluginsInfo
        {
            get
            {
                Contract.Ensures(Contract.Result<IEnumerable<HardwarePluginInfo>>() != null);
                return Singleton<HardwarePluginInfoCollection>.Instance;
            }
        }

        /// <summary>
        ///     Возвращает значок флага для указанной культуры (с кэшированием).
        /// </summary>
        public static ImageSource GetFlagIcon(string cultureName, string imagePath = null)
        {
            Contract.Requires(cultureName != null);
            // The lock makes the check, load and add one step for the whole cache, so two threads
            // cannot both add the same culture.
            lock (_flags)
            {
                // A cached icon is returned even when a different imagePath is passed, so the
                // first path that loads wins for that culture.
                if (_flags.ContainsKey(cultureName))
                {
                    return _flags[cultureName];
                }
                // With no path and no cached icon there is nothing to try. Null is returned and
                // nothing is stored.
                if (string.IsNullOrWhiteSpace(imagePath))
                {
                    return null;
                }
                // The order matters: first an embedded resource, then an absolute URI, then a file
                // path relative to the working directory. The first loader that does not throw
                // decides the result.
                ImageSource flagIcon = getIcon(imagePath, getEmbeddedImage, getExternalImage, getFileImage);
                // Only successful loads are cached, so a failed culture is tried again on the next
                // call that supplies a path.
                if (flagIcon != null)
                {
                    _flags.Add(cultureName, flagIcon);
                }
                return flagIcon;
            }
        }
    }
}
