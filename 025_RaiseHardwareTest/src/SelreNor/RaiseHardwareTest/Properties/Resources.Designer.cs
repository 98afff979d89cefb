namespace SelreNor.RaiseHardwareTest.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените свой файл ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelreNor.RaiseHardwareTest.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Версия приложения: {0}.
        /// </summary>
        public static string About_Dialog_ProductVersionTemplate {
            get {
                return ResourceManager.GetString("About_Dialog_ProductVersionTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную О программе {0}....
        /// </summary>
        public static string About_Dialog_TitleTemplate {
            get {
                return ResourceManager.GetString("About_Dialog_TitleTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Сборка: {0}.
        /// </summary>
        public static string About_Plugin_Assembly {
            get {
                return ResourceManager.GetString("About_Plugin_Assembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Версия: {0}.
        /// </summary>
        public static string About_Plugin_Version {
            get {
                return ResourceManager.GetString("About_Plugin_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Влево.
        /// </summary>
        public static string Button_LeftTurn {
            get {
                return ResourceManager.GetString("Button_LeftTurn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Назад....
        /// </summary>
        public static string Button_MoveBackward {
            get {
                return ResourceManager.GetString("Button_MoveBackward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вперед....
        /// </summary>
        public static string Button_MoveForward {
            get {
                return ResourceManager.GetString("Button_MoveForward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вправо.
        /// </summary>
        public static string Button_RightTurn {
            get {
                return ResourceManager.GetString("Button_RightTurn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную О программе.
        /// </summary>
        public static string Command_Name_About {
            get {
                return ResourceManager.GetString("Command_Name_About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Подключить.
        /// </summary>
        public static string Command_Name_Connect {
            get {
                return ResourceManager.GetString("Command_Name_Connect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключить.
        /// </summary>
        public static string Command_Name_Disconnect {
            get {
                return ResourceManager.GetString("Command_Name_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Экспорт настроек....
        /// </summary>
        public static string Command_Name_ExportOptions {
            get {
                return ResourceManager.GetString("Command_Name_ExportOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Импорт настроек....
        /// </summary>
        public static string Command_Name_ImportOptions {
            get {
                return ResourceManager.GetString("Command_Name_ImportOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Замеры.
        /// </summary>
        public static string Command_Name_Measures {
            get {
                return ResourceManager.GetString("Command_Name_Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Настройки.
        /// </summary>
        public static string Command_Name_Settings {
            get {
                return ResourceManager.GetString("Command_Name_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Препятствие обнаружено: {0} см. .
        /// </summary>
        public static string DetectObstacle_DetectedTemplate {
            get {
                return ResourceManager.GetString("DetectObstacle_DetectedTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Препятствия нет..
        /// </summary>
        public static string DetectObstacle_NotDetected {
            get {
                return ResourceManager.GetString("DetectObstacle_NotDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Сообщение об ошибке при отключении от {0}.
        /// </summary>
        public static string Error_Disconnecting_CaptionTemplate {
            get {
                return ResourceManager.GetString("Error_Disconnecting_CaptionTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Сообщение об ошибке при работе оборудования.
        /// </summary>
        public static string Error_Hardware_Caption {
            get {
                return ResourceManager.GetString("Error_Hardware_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Сообщение об ошибке.
        /// </summary>
        public static string Error_Normal_Caption {
            get {
                return ResourceManager.GetString("Error_Normal_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Недопустимые входные значения.
        /// </summary>
        public static string ErrorTitle_InputData {
            get {
                return ResourceManager.GetString("ErrorTitle_InputData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Свойство ReleaseType уже так или иначе устанавливалось.
        /// </summary>
        public static string Exception_ReleaseTypeWasSet {
            get {
                return ResourceManager.GetString("Exception_ReleaseTypeWasSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Экспорт настроек.
        /// </summary>
        public static string ExportOptions_Dialog_Title {
            get {
                return ResourceManager.GetString("ExportOptions_Dialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Настройки экспортированы в файл &quot;{0}&quot;..
        /// </summary>
        public static string ExportOptions_SuccessMessageTemplate {
            get {
                return ResourceManager.GetString("ExportOptions_SuccessMessageTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Все файлы (*.*)|*.*.
        /// </summary>
        public static string Filter_All {
            get {
                return ResourceManager.GetString("Filter_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Файл опций (*.opt)|*.opt.
        /// </summary>
        public static string Filter_Options {
            get {
                return ResourceManager.GetString("Filter_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Raise.Hardware.Fake.dll.
        /// </summary>
        public static string Hardware_Fake_AssemblyName {
            get {
                return ResourceManager.GetString("Hardware_Fake_AssemblyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Разработана на языке программирования C#. Данная библиотека плагина используется для эмуляции.
        /// </summary>
        public static string Hardware_Fake_Description {
            get {
                return ResourceManager.GetString("Hardware_Fake_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Эмуляция оборудования.
        /// </summary>
        public static string Hardware_Fake_Name {
            get {
                return ResourceManager.GetString("Hardware_Fake_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 1.0.7589.0.
        /// </summary>
        public static string Hardware_Fake_VersionString {
            get {
                return ResourceManager.GetString("Hardware_Fake_VersionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выберите оборудование....
        /// </summary>
        public static string HardwareSelector_LabelText {
            get {
                return ResourceManager.GetString("HardwareSelector_LabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Импорт настроек.
        /// </summary>
        public static string ImportOptions_Dialog_Title {
            get {
                return ResourceManager.GetString("ImportOptions_Dialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Настройки импортированы из файла &quot;{0}&quot;..
        /// </summary>
        public static string ImportOptions_SuccessMessageTemplate {
            get {
                return ResourceManager.GetString("ImportOptions_SuccessMessageTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Поиск препятствий методами сбора данных от датчиков и обработки полученных данных..
        /// </summary>
        public static string LabeledCommand_Description_DetectObstacle {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_DetectObstacle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выполнение поворота на полный круг при вращении вокруг себя, при этом каждый двигатель совершает определённое число оборотов..
        /// </summary>
        public static string LabeledCommand_Description_FullTurnTacho {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_FullTurnTacho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Передвижение объекта вперед или назад..
        /// </summary>
        public static string LabeledCommand_Description_Move {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выполнение поворотов в различных направлениях и на различные углы..
        /// </summary>
        public static string LabeledCommand_Description_Rotate {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_Rotate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Останавливает объект..
        /// </summary>
        public static string LabeledCommand_Description_Stop {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Передвижение объекта вперед или назад и сравнение путей, проделанных двигателями..
        /// </summary>
        public static string LabeledCommand_Description_WheelRunDistance {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_WheelRunDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обнаружить препятствие.
        /// </summary>
        public static string LabeledCommand_Name_DetectObstacle {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_DetectObstacle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Повернуться на полный круг с помощью тахометра.
        /// </summary>
        public static string LabeledCommand_Name_FullTurnTacho {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_FullTurnTacho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Перемещение.
        /// </summary>
        public static string LabeledCommand_Name_Move {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вращение.
        /// </summary>
        public static string LabeledCommand_Name_Rotate {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_Rotate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Остановка.
        /// </summary>
        public static string LabeledCommand_Name_Stop {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Колесный путь.
        /// </summary>
        public static string LabeledCommand_Name_WheelRunDistance {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_WheelRunDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 160.
        /// </summary>
        public static string Main_ButtonLabelMinWidth {
            get {
                return ResourceManager.GetString("Main_ButtonLabelMinWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вы действительно хотите закрыть окно?.
        /// </summary>
        public static string Main_CloseConfirmation {
            get {
                return ResourceManager.GetString("Main_CloseConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 160.
        /// </summary>
        public static string Main_HardwareNameMinWidth {
            get {
                return ResourceManager.GetString("Main_HardwareNameMinWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выполнение команд.
        /// </summary>
        public static string Main_LabeledCommands_GroupTitle {
            get {
                return ResourceManager.GetString("Main_LabeledCommands_GroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход.
        /// </summary>
        public static string Main_Menu_Exit {
            get {
                return ResourceManager.GetString("Main_Menu_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Файл.
        /// </summary>
        public static string Main_Menu_File {
            get {
                return ResourceManager.GetString("Main_Menu_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Оборудование.
        /// </summary>
        public static string Main_Menu_Hardware {
            get {
                return ResourceManager.GetString("Main_Menu_Hardware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Помощь.
        /// </summary>
        public static string Main_Menu_Help {
            get {
                return ResourceManager.GetString("Main_Menu_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Скрыть панель оборудования.
        /// </summary>
        public static string Main_Menu_HideHardware {
            get {
                return ResourceManager.GetString("Main_Menu_HideHardware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Скрыть панель служебной информации.
        /// </summary>
        public static string Main_Menu_HideService {
            get {
                return ResourceManager.GetString("Main_Menu_HideService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Язык.
        /// </summary>
        public static string Main_Menu_Language {
            get {
                return ResourceManager.GetString("Main_Menu_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Служебная информация.
        /// </summary>
        public static string Main_Menu_Service {
            get {
                return ResourceManager.GetString("Main_Menu_Service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вид.
        /// </summary>
        public static string Main_Menu_View {
            get {
                return ResourceManager.GetString("Main_Menu_View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 250.
        /// </summary>
        public static string Main_Move_DialogContentMinWidth {
            get {
                return ResourceManager.GetString("Main_Move_DialogContentMinWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 250.
        /// </summary>
        public static string Main_Rotate_DialogContentMinWidth {
            get {
                return ResourceManager.GetString("Main_Rotate_DialogContentMinWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную {0} по кругу..
        /// </summary>
        public static string Main_RotationDirectionDialogTemplate {
            get {
                return ResourceManager.GetString("Main_RotationDirectionDialogTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Готов к работе..
        /// </summary>
        public static string Main_State_Connected {
            get {
                return ResourceManager.GetString("Main_State_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Осущесвляется подключение к оборудованию....
        /// </summary>
        public static string Main_State_Connecting {
            get {
                return ResourceManager.GetString("Main_State_Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Осуществляется поиск препятствия....
        /// </summary>
        public static string Main_State_Detecting {
            get {
                return ResourceManager.GetString("Main_State_Detecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от оборудования..
        /// </summary>
        public static string Main_State_Disconnected {
            get {
                return ResourceManager.GetString("Main_State_Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Осуществляется отключение от оборудования....
        /// </summary>
        public static string Main_State_Disconnecting {
            get {
                return ResourceManager.GetString("Main_State_Disconnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Осуществляется перемещение....
        /// </summary>
        public static string Main_State_Moving {
            get {
                return ResourceManager.GetString("Main_State_Moving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Осуществляется поворот....
        /// </summary>
        public static string Main_State_Rotating {
            get {
                return ResourceManager.GetString("Main_State_Rotating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Статус: {0}.
        /// </summary>
        public static string Main_Text_Status {
            get {
                return ResourceManager.GetString("Main_Text_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Raise Hardware Test владельца [Plugins.OwnerInfo.CompanyName].
        /// </summary>
        public static string Main_Title {
            get {
                return ResourceManager.GetString("Main_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Угол.
        /// </summary>
        public static string Measures_Angle {
            get {
                return ResourceManager.GetString("Measures_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вы действительно хотите установить текущие параметры как значения по умолчанию?.
        /// </summary>
        public static string Measures_DefaultsConfirmation {
            get {
                return ResourceManager.GetString("Measures_DefaultsConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Расстояние.
        /// </summary>
        public static string Measures_Distance {
            get {
                return ResourceManager.GetString("Measures_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 160.
        /// </summary>
        public static string Measures_SelectorsMinWidth {
            get {
                return ResourceManager.GetString("Measures_SelectorsMinWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Об..
        /// </summary>
        public static string Measures_ShortName_Tacho {
            get {
                return ResourceManager.GetString("Measures_ShortName_Tacho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время.
        /// </summary>
        public static string Measures_Time {
            get {
                return ResourceManager.GetString("Measures_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Управление замерами.
        /// </summary>
        public static string Measures_Title {
            get {
                return ResourceManager.GetString("Measures_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Расстояние (см):.
        /// </summary>
        public static string Move_Dialog_DistanceLabel {
            get {
                return ResourceManager.GetString("Move_Dialog_DistanceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Поле &quot;Расстояние&quot; не может быть пустым..
        /// </summary>
        public static string Move_Dialog_EmptyDistance {
            get {
                return ResourceManager.GetString("Move_Dialog_EmptyDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Расстояние&quot; должно быть заполнено числом (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Move_Dialog_InvalidDistance {
            get {
                return ResourceManager.GetString("Move_Dialog_InvalidDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Передвижение вперёд или назад.
        /// </summary>
        public static string Move_Dialog_Title {
            get {
                return ResourceManager.GetString("Move_Dialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Угол (градусов):.
        /// </summary>
        public static string Rotate_Dialog_AngleLabel {
            get {
                return ResourceManager.GetString("Rotate_Dialog_AngleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Угол&quot; должно быть заполнено числом (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Rotate_Dialog_InvalidAngle {
            get {
                return ResourceManager.GetString("Rotate_Dialog_InvalidAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Поворот.
        /// </summary>
        public static string Rotate_Dialog_Title {
            get {
                return ResourceManager.GetString("Rotate_Dialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Нет подключения к оборудованию (COM-порт не указан)..
        /// </summary>
        public static string Settings_ComPort_Empty {
            get {
                return ResourceManager.GetString("Settings_ComPort_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Нет подключения к оборудованию (невозможно подключиться к порту {0})..
        /// </summary>
        public static string Settings_ComPort_Invalid {
            get {
                return ResourceManager.GetString("Settings_ComPort_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную COM-порт:.
        /// </summary>
        public static string Settings_ComPort_Label {
            get {
                return ResourceManager.GetString("Settings_ComPort_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вы действительно хотите сбросить настройки на значения по умолчанию?.
        /// </summary>
        public static string Settings_Defaults_Confirmation {
            get {
                return ResourceManager.GetString("Settings_Defaults_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Управление вводом.
        /// </summary>
        public static string Settings_InputControls_GroupTitle {
            get {
                return ResourceManager.GetString("Settings_InputControls_GroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную 200.
        /// </summary>
        public static string Settings_LabelMinWidth {
            get {
                return ResourceManager.GetString("Settings_LabelMinWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Тахометр левого поворота не может быть пустым..
        /// </summary>
        public static string Settings_LeftTurnTacho_Empty {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTacho_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Тахометр левого поворота&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_LeftTurnTacho_Invalid {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTacho_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Тахометр левого поворота:.
        /// </summary>
        public static string Settings_LeftTurnTacho_Label {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTacho_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время левого поворота не может быть пустым..
        /// </summary>
        public static string Settings_LeftTurnTime_Empty {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTime_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Время левого поворота&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_LeftTurnTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTime_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время левого поворота:.
        /// </summary>
        public static string Settings_LeftTurnTime_Label {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTime_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время обнаружения препятствия не может быть пустым..
        /// </summary>
        public static string Settings_ObstacleDetectionTime_Empty {
            get {
                return ResourceManager.GetString("Settings_ObstacleDetectionTime_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Время обнаружения препятствия&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_ObstacleDetectionTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_ObstacleDetectionTime_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время обнаружения препятствия:.
        /// </summary>
        public static string Settings_ObstacleDetectionTime_Label {
            get {
                return ResourceManager.GetString("Settings_ObstacleDetectionTime_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дистанция обнаружения препятствия не может быть пустой..
        /// </summary>
        public static string Settings_ObstacleDistance_Empty {
            get {
                return ResourceManager.GetString("Settings_ObstacleDistance_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Дистанция обнаружения препятствия&quot; должно быть заполнено цигом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_ObstacleDistance_Invalid {
            get {
                return ResourceManager.GetString("Settings_ObstacleDistance_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дистанция обнаружения препятствия:.
        /// </summary>
        public static string Settings_ObstacleDistance_Label {
            get {
                return ResourceManager.GetString("Settings_ObstacleDistance_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Тахометр правого поворота не может быть пустым..
        /// </summary>
        public static string Settings_RightTurnTacho_Empty {
            get {
                return ResourceManager.GetString("Settings_RightTurnTacho_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Тахометр правого поворота&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_RightTurnTacho_Invalid {
            get {
                return ResourceManager.GetString("Settings_RightTurnTacho_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Тахометр правого поворота:.
        /// </summary>
        public static string Settings_RightTurnTacho_Label {
            get {
                return ResourceManager.GetString("Settings_RightTurnTacho_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время правого поворота не может быть пустым..
        /// </summary>
        public static string Settings_RightTurnTime_Empty {
            get {
                return ResourceManager.GetString("Settings_RightTurnTime_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Время правого поворота&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_RightTurnTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_RightTurnTime_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время правого поворота:.
        /// </summary>
        public static string Settings_RightTurnTime_Label {
            get {
                return ResourceManager.GetString("Settings_RightTurnTime_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Управляющее напряжение электродвигателей в режиме перемещения [В]:.
        /// </summary>
        public static string Settings_SupposedPower_Label {
            get {
                return ResourceManager.GetString("Settings_SupposedPower_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Настройки.
        /// </summary>
        public static string Settings_Title {
            get {
                return ResourceManager.GetString("Settings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Управляющий сигнал на правое колесо [%]:.
        /// </summary>
        public static string Settings_WheelBalance_Label {
            get {
                return ResourceManager.GetString("Settings_WheelBalance_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дистанция для колёсного пути не может быть пустой..
        /// </summary>
        public static string Settings_WheelRunDistance_Empty {
            get {
                return ResourceManager.GetString("Settings_WheelRunDistance_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Дистанция для колёсного пути&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_WheelRunDistance_Invalid {
            get {
                return ResourceManager.GetString("Settings_WheelRunDistance_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дистанция для колёсного пути:.
        /// </summary>
        public static string Settings_WheelRunDistance_Label {
            get {
                return ResourceManager.GetString("Settings_WheelRunDistance_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время проверки колесного пути не может быть пустым..
        /// </summary>
        public static string Settings_WheelRunTime_Empty {
            get {
                return ResourceManager.GetString("Settings_WheelRunTime_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную В поле &quot;Время проверки колесного пути&quot; должно быть заполнено числом, большим 0 (десятичные значения указываются через запятую)..
        /// </summary>
        public static string Settings_WheelRunTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_WheelRunTime_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Время проверки колесного пути:.
        /// </summary>
        public static string Settings_WheelRunTime_Label {
            get {
                return ResourceManager.GetString("Settings_WheelRunTime_Label", resourceCulture);
            }
        }
    }
}
