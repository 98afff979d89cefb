namespace RaiseHardwareTest.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaiseHardwareTest.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string About_Dialog_ProductVersionTemplate {
            get {
                return ResourceManager.GetString("About_Dialog_ProductVersionTemplate", resourceCulture);
            }
        }
        
        public static string About_Dialog_TitleTemplate {
            get {
                return ResourceManager.GetString("About_Dialog_TitleTemplate", resourceCulture);
            }
        }
        
        public static string About_Plugin_Assembly {
            get {
                return ResourceManager.GetString("About_Plugin_Assembly", resourceCulture);
            }
        }
        
        public static string About_Plugin_Version {
            get {
                return ResourceManager.GetString("About_Plugin_Version", resourceCulture);
            }
        }
        
        public static string Button_LeftTurn {
            get {
                return ResourceManager.GetString("Button_LeftTurn", resourceCulture);
            }
        }
        
        public static string Button_MoveBackward {
            get {
                return ResourceManager.GetString("Button_MoveBackward", resourceCulture);
            }
        }
        
        public static string Button_MoveForward {
            get {
                return ResourceManager.GetString("Button_MoveForward", resourceCulture);
            }
        }
        
        public static string Button_RightTurn {
            get {
                return ResourceManager.GetString("Button_RightTurn", resourceCulture);
            }
        }
        
        public static string Command_Name_About {
            get {
                return ResourceManager.GetString("Command_Name_About", resourceCulture);
            }
        }
        
        public static string Command_Name_Connect {
            get {
                return ResourceManager.GetString("Command_Name_Connect", resourceCulture);
            }
        }
        
        public static string Command_Name_Disconnect {
            get {
                return ResourceManager.GetString("Command_Name_Disconnect", resourceCulture);
            }
        }
        
        public static string Command_Name_ExportOptions {
            get {
                return ResourceManager.GetString("Command_Name_ExportOptions", resourceCulture);
            }
        }
        
        public static string Command_Name_ImportOptions {
            get {
                return ResourceManager.GetString("Command_Name_ImportOptions", resourceCulture);
            }
        }
        
        public static string Command_Name_Measures {
            get {
                return ResourceManager.GetString("Command_Name_Measures", resourceCulture);
            }
        }
        
        public static string Command_Name_Settings {
            get {
                return ResourceManager.GetString("Command_Name_Settings", resourceCulture);
            }
        }
        
        public static string DetectObstacle_DetectedTemplate {
            get {
                return ResourceManager.GetString("DetectObstacle_DetectedTemplate", resourceCulture);
            }
        }
        
        public static string DetectObstacle_NotDetected {
            get {
                return ResourceManager.GetString("DetectObstacle_NotDetected", resourceCulture);
            }
        }
        
        public static string Error_Disconnecting_CaptionTemplate {
            get {
                return ResourceManager.GetString("Error_Disconnecting_CaptionTemplate", resourceCulture);
            }
        }
        
        public static string Error_Hardware_Caption {
            get {
                return ResourceManager.GetString("Error_Hardware_Caption", resourceCulture);
            }
        }
        
        public static string Error_Normal_Caption {
            get {
                return ResourceManager.GetString("Error_Normal_Caption", resourceCulture);
            }
        }
        
        public static string ErrorTitle_InputData {
            get {
                return ResourceManager.GetString("ErrorTitle_InputData", resourceCulture);
            }
        }
        
        public static string ExportOptions_Dialog_Title {
            get {
                return ResourceManager.GetString("ExportOptions_Dialog_Title", resourceCulture);
            }
        }
        
        public static string ExportOptions_SuccessMessageTemplate {
            get {
                return ResourceManager.GetString("ExportOptions_SuccessMessageTemplate", resourceCulture);
            }
        }
        
        public static string Filter_All {
            get {
                return ResourceManager.GetString("Filter_All", resourceCulture);
            }
        }
        
        public static string Filter_Options {
            get {
                return ResourceManager.GetString("Filter_Options", resourceCulture);
            }
        }
        
        public static string Hardware_Fake_AssemblyName {
            get {
                return ResourceManager.GetString("Hardware_Fake_AssemblyName", resourceCulture);
            }
        }
        
        public static string Hardware_Fake_Description {
            get {
                return ResourceManager.GetString("Hardware_Fake_Description", resourceCulture);
            }
        }
        
        public static string Hardware_Fake_Name {
            get {
                return ResourceManager.GetString("Hardware_Fake_Name", resourceCulture);
            }
        }
        
        public static string Hardware_Fake_VersionString {
            get {
                return ResourceManager.GetString("Hardware_Fake_VersionString", resourceCulture);
            }
        }
        
        public static string HardwareSelector_LabelText {
            get {
                return ResourceManager.GetString("HardwareSelector_LabelText", resourceCulture);
            }
        }
        
        public static string ImportOptions_Dialog_Title {
            get {
                return ResourceManager.GetString("ImportOptions_Dialog_Title", resourceCulture);
            }
        }
        
        public static string ImportOptions_SuccessMessageTemplate {
            get {
                return ResourceManager.GetString("ImportOptions_SuccessMessageTemplate", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Description_DetectObstacle {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_DetectObstacle", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Description_FullTurnTacho {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_FullTurnTacho", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Description_Move {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_Move", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Description_Rotate {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_Rotate", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Description_Stop {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_Stop", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Description_WheelRunDistance {
            get {
                return ResourceManager.GetString("LabeledCommand_Description_WheelRunDistance", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Name_DetectObstacle {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_DetectObstacle", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Name_FullTurnTacho {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_FullTurnTacho", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Name_Move {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_Move", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Name_Rotate {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_Rotate", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Name_Stop {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_Stop", resourceCulture);
            }
        }
        
        public static string LabeledCommand_Name_WheelRunDistance {
            get {
                return ResourceManager.GetString("LabeledCommand_Name_WheelRunDistance", resourceCulture);
            }
        }
        
        public static string Main_ButtonLabelMinWidth {
            get {
                return ResourceManager.GetString("Main_ButtonLabelMinWidth", resourceCulture);
            }
        }
        
        public static string Main_CloseConfirmation {
            get {
                return ResourceManager.GetString("Main_CloseConfirmation", resourceCulture);
            }
        }
        
        public static string Main_HardwareNameMinWidth {
            get {
                return ResourceManager.GetString("Main_HardwareNameMinWidth", resourceCulture);
            }
        }
        
        public static string Main_LabeledCommands_GroupTitle {
            get {
                return ResourceManager.GetString("Main_LabeledCommands_GroupTitle", resourceCulture);
            }
        }
        
        public static string Main_Menu_Exit {
            get {
                return ResourceManager.GetString("Main_Menu_Exit", resourceCulture);
            }
        }
        
        public static string Main_Menu_File {
            get {
                return ResourceManager.GetString("Main_Menu_File", resourceCulture);
            }
        }
        
        public static string Main_Menu_Hardware {
            get {
                return ResourceManager.GetString("Main_Menu_Hardware", resourceCulture);
            }
        }
        
        public static string Main_Menu_Help {
            get {
                return ResourceManager.GetString("Main_Menu_Help", resourceCulture);
            }
        }
        
        public static string Main_Menu_HideHardware {
            get {
                return ResourceManager.GetString("Main_Menu_HideHardware", resourceCulture);
            }
        }
        
        public static string Main_Menu_HideService {
            get {
                return ResourceManager.GetString("Main_Menu_HideService", resourceCulture);
            }
        }
        
        public static string Main_Menu_Language {
            get {
                return ResourceManager.GetString("Main_Menu_Language", resourceCulture);
            }
        }
        
        public static string Main_Menu_Service {
            get {
                return ResourceManager.GetString("Main_Menu_Service", resourceCulture);
            }
        }
        
        public static string Main_Menu_View {
            get {
                return ResourceManager.GetString("Main_Menu_View", resourceCulture);
            }
        }
        
        public static string Main_Move_DialogContentMinWidth {
            get {
                return ResourceManager.GetString("Main_Move_DialogContentMinWidth", resourceCulture);
            }
        }
        
        public static string Main_Rotate_DialogContentMinWidth {
            get {
                return ResourceManager.GetString("Main_Rotate_DialogContentMinWidth", resourceCulture);
            }
        }
        
        public static string Main_RotationDirectionDialogTemplate {
            get {
                return ResourceManager.GetString("Main_RotationDirectionDialogTemplate", resourceCulture);
            }
        }
        
        public static string Main_State_Connected {
            get {
                return ResourceManager.GetString("Main_State_Connected", resourceCulture);
            }
        }
        
        public static string Main_State_Connecting {
            get {
                return ResourceManager.GetString("Main_State_Connecting", resourceCulture);
            }
        }
        
        public static string Main_State_Detecting {
            get {
                return ResourceManager.GetString("Main_State_Detecting", resourceCulture);
            }
        }
        
        public static string Main_State_Disconnected {
            get {
                return ResourceManager.GetString("Main_State_Disconnected", resourceCulture);
            }
        }
        
        public static string Main_State_Disconnecting {
            get {
                return ResourceManager.GetString("Main_State_Disconnecting", resourceCulture);
            }
        }
        
        public static string Main_State_Moving {
            get {
                return ResourceManager.GetString("Main_State_Moving", resourceCulture);
            }
        }
        
        public static string Main_State_Rotating {
            get {
                return ResourceManager.GetString("Main_State_Rotating", resourceCulture);
            }
        }
        
        public static string Main_Text_Status {
            get {
                return ResourceManager.GetString("Main_Text_Status", resourceCulture);
            }
        }
        
        public static string Main_Title {
            get {
                return ResourceManager.GetString("Main_Title", resourceCulture);
            }
        }
        
        public static string Measures_Angle {
            get {
                return ResourceManager.GetString("Measures_Angle", resourceCulture);
            }
        }
        
        public static string Measures_DefaultsConfirmation {
            get {
                return ResourceManager.GetString("Measures_DefaultsConfirmation", resourceCulture);
            }
        }
        
        public static string Measures_Distance {
            get {
                return ResourceManager.GetString("Measures_Distance", resourceCulture);
            }
        }
        
        public static string Measures_SelectorsMinWidth {
            get {
                return ResourceManager.GetString("Measures_SelectorsMinWidth", resourceCulture);
            }
        }
        
        public static string Measures_ShortName_Tacho {
            get {
                return ResourceManager.GetString("Measures_ShortName_Tacho", resourceCulture);
            }
        }
        
        public static string Measures_Time {
            get {
                return ResourceManager.GetString("Measures_Time", resourceCulture);
            }
        }
        
        public static string Measures_Title {
            get {
                return ResourceManager.GetString("Measures_Title", resourceCulture);
            }
        }
        
        public static string Move_Dialog_DistanceLabel {
            get {
                return ResourceManager.GetString("Move_Dialog_DistanceLabel", resourceCulture);
            }
        }
        
        public static string Move_Dialog_EmptyDistance {
            get {
                return ResourceManager.GetString("Move_Dialog_EmptyDistance", resourceCulture);
            }
        }
        
        public static string Move_Dialog_InvalidDistance {
            get {
                return ResourceManager.GetString("Move_Dialog_InvalidDistance", resourceCulture);
            }
        }
        
        public static string Move_Dialog_Title {
            get {
                return ResourceManager.GetString("Move_Dialog_Title", resourceCulture);
            }
        }
        
        public static string Rotate_Dialog_AngleLabel {
            get {
                return ResourceManager.GetString("Rotate_Dialog_AngleLabel", resourceCulture);
            }
        }
        
        public static string Rotate_Dialog_InvalidAngle {
            get {
                return ResourceManager.GetString("Rotate_Dialog_InvalidAngle", resourceCulture);
            }
        }
        
        public static string Rotate_Dialog_Title {
            get {
                return ResourceManager.GetString("Rotate_Dialog_Title", resourceCulture);
            }
        }
        
        public static string Settings_ComPort_Empty {
            get {
                return ResourceManager.GetString("Settings_ComPort_Empty", resourceCulture);
            }
        }
        
        public static string Settings_ComPort_Invalid {
            get {
                return ResourceManager.GetString("Settings_ComPort_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_ComPort_Label {
            get {
                return ResourceManager.GetString("Settings_ComPort_Label", resourceCulture);
            }
        }
        
        public static string Settings_Defaults_Confirmation {
            get {
                return ResourceManager.GetString("Settings_Defaults_Confirmation", resourceCulture);
            }
        }
        
        public static string Settings_InputControls_GroupTitle {
            get {
                return ResourceManager.GetString("Settings_InputControls_GroupTitle", resourceCulture);
            }
        }
        
        public static string Settings_LabelMinWidth {
            get {
                return ResourceManager.GetString("Settings_LabelMinWidth", resourceCulture);
            }
        }
        
        public static string Settings_LeftTurnTacho_Empty {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTacho_Empty", resourceCulture);
            }
        }
        
        public static string Settings_LeftTurnTacho_Invalid {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTacho_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_LeftTurnTacho_Label {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTacho_Label", resourceCulture);
            }
        }
        
        public static string Settings_LeftTurnTime_Empty {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTime_Empty", resourceCulture);
            }
        }
        
        public static string Settings_LeftTurnTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTime_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_LeftTurnTime_Label {
            get {
                return ResourceManager.GetString("Settings_LeftTurnTime_Label", resourceCulture);
            }
        }
        
        public static string Settings_ObstacleDetectionTime_Empty {
            get {
                return ResourceManager.GetString("Settings_ObstacleDetectionTime_Empty", resourceCulture);
            }
        }
        
        public static string Settings_ObstacleDetectionTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_ObstacleDetectionTime_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_ObstacleDetectionTime_Label {
            get {
                return ResourceManager.GetString("Settings_ObstacleDetectionTime_Label", resourceCulture);
            }
        }
        
        public static string Settings_ObstacleDistance_Empty {
            get {
                return ResourceManager.GetString("Settings_ObstacleDistance_Empty", resourceCulture);
            }
        }
        
        public static string Settings_ObstacleDistance_Invalid {
            get {
                return ResourceManager.GetString("Settings_ObstacleDistance_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_ObstacleDistance_Label {
            get {
                return ResourceManager.GetString("Settings_ObstacleDistance_Label", resourceCulture);
            }
        }
        
        public static string Settings_RightTurnTacho_Empty {
            get {
                return ResourceManager.GetString("Settings_RightTurnTacho_Empty", resourceCulture);
            }
        }
        
        public static string Settings_RightTurnTacho_Invalid {
            get {
                return ResourceManager.GetString("Settings_RightTurnTacho_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_RightTurnTacho_Label {
            get {
                return ResourceManager.GetString("Settings_RightTurnTacho_Label", resourceCulture);
            }
        }
        
        public static string Settings_RightTurnTime_Empty {
            get {
                return ResourceManager.GetString("Settings_RightTurnTime_Empty", resourceCulture);
            }
        }
        
        public static string Settings_RightTurnTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_RightTurnTime_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_RightTurnTime_Label {
            get {
                return ResourceManager.GetString("Settings_RightTurnTime_Label", resourceCulture);
            }
        }
        
        public static string Settings_SupposedPower_Label {
            get {
                return ResourceManager.GetString("Settings_SupposedPower_Label", resourceCulture);
            }
        }
        
        public static string Settings_Title {
            get {
                return ResourceManager.GetString("Settings_Title", resourceCulture);
            }
        }
        
        public static string Settings_WheelBalance_Label {
            get {
                return ResourceManager.GetString("Settings_WheelBalance_Label", resourceCulture);
            }
        }
        
        public static string Settings_WheelRunDistance_Empty {
            get {
                return ResourceManager.GetString("Settings_WheelRunDistance_Empty", resourceCulture);
            }
        }
        
        public static string Settings_WheelRunDistance_Invalid {
            get {
                return ResourceManager.GetString("Settings_WheelRunDistance_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_WheelRunDistance_Label {
            get {
                return ResourceManager.GetString("Settings_WheelRunDistance_Label", resourceCulture);
            }
        }
        
        public static string Settings_WheelRunTime_Empty {
            get {
                return ResourceManager.GetString("Settings_WheelRunTime_Empty", resourceCulture);
            }
        }
        
        public static string Settings_WheelRunTime_Invalid {
            get {
                return ResourceManager.GetString("Settings_WheelRunTime_Invalid", resourceCulture);
            }
        }
        
        public static string Settings_WheelRunTime_Label {
            get {
                return ResourceManager.GetString("Settings_WheelRunTime_Label", resourceCulture);
            }
        }
    }
}
