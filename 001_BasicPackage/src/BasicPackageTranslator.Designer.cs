namespace BasicPackage {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class BasicPackageTranslator {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BasicPackageTranslator() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BasicPackage.BasicPackageTranslator", typeof(BasicPackageTranslator).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string A_Browser_variable_must_be_configured_with_the_Activity__OpenBrowser_ {
            get {
                return ResourceManager.GetString("A Browser variable must be configured with the Activity \'OpenBrowser\'", resourceCulture);
            }
        }

        internal static string Bring_app_to_front {
            get {
                return ResourceManager.GetString("Bring app to front", resourceCulture);
            }
        }
        
        internal static string BringAppToFront {
            get {
                return ResourceManager.GetString("BringAppToFront", resourceCulture);
            }
        }
        
        internal static string CB_ExceptionGeneralClipboardCopy {
            get {
                return ResourceManager.GetString("CB_ExceptionGeneralClipboardCopy", resourceCulture);
            }
        }
        
        internal static string CB_ExceptionGeneralClipboardPaste {
            get {
                return ResourceManager.GetString("CB_ExceptionGeneralClipboardPaste", resourceCulture);
            }
        }
        
        internal static string CB_ExceptionGeneralClipboardToVariable {
            get {
                return ResourceManager.GetString("CB_ExceptionGeneralClipboardToVariable", resourceCulture);
            }
        }
        
        internal static string CB_ExceptionGeneralTextToClipboard {
            get {
                return ResourceManager.GetString("CB_ExceptionGeneralTextToClipboard", resourceCulture);
            }
        }
        
        internal static string CMD_ExceptionExecutingCMD {
            get {
                return ResourceManager.GetString("CMD_ExceptionExecutingCMD", resourceCulture);
            }
        }
        
        internal static string CMD_ExceptionExecutingCommand {
            get {
                return ResourceManager.GetString("CMD_ExceptionExecutingCommand", resourceCulture);
            }
        }
        
        internal static string CMD_ExceptionExecutingPSFile {
            get {
                return ResourceManager.GetString("CMD_ExceptionExecutingPSFile", resourceCulture);
            }
        }
        
        internal static string CMD_ExceptionProcessingCommand {
            get {
                return ResourceManager.GetString("CMD_ExceptionProcessingCommand", resourceCulture);
            }
        }
        
        internal static string Column_name {
            get {
                return ResourceManager.GetString("Column name", resourceCulture);
            }
        }
        
        internal static string Column_position {
            get {
                return ResourceManager.GetString("Column position", resourceCulture);
            }
        }
        
        internal static string Coordinates_Limit {
            get {
                return ResourceManager.GetString("Coordinates_Limit", resourceCulture);
            }
        }
        
        internal static string Cryptography_ExceptionDecrypt {
            get {
                return ResourceManager.GetString("Cryptography_ExceptionDecrypt", resourceCulture);
            }
        }
        
        internal static string Cryptography_ExceptionEncrypt {
            get {
                return ResourceManager.GetString("Cryptography_ExceptionEncrypt", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionAdd {
            get {
                return ResourceManager.GetString("Datetime_ExceptionAdd", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionCreate {
            get {
                return ResourceManager.GetString("Datetime_ExceptionCreate", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionDay {
            get {
                return ResourceManager.GetString("Datetime_ExceptionDay", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionDiff {
            get {
                return ResourceManager.GetString("Datetime_ExceptionDiff", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionExtract {
            get {
                return ResourceManager.GetString("Datetime_ExceptionExtract", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionFormat {
            get {
                return ResourceManager.GetString("Datetime_ExceptionFormat", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Datetime_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionLeapYear {
            get {
                return ResourceManager.GetString("Datetime_ExceptionLeapYear", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionSubstract {
            get {
                return ResourceManager.GetString("Datetime_ExceptionSubstract", resourceCulture);
            }
        }
        
        internal static string Datetime_ExceptionUnknownMethod {
            get {
                return ResourceManager.GetString("Datetime_ExceptionUnknownMethod", resourceCulture);
            }
        }
        
        internal static string DLL_Classes {
            get {
                return ResourceManager.GetString("DLL_Classes", resourceCulture);
            }
        }
        
        internal static string DLL_Constructors {
            get {
                return ResourceManager.GetString("DLL_Constructors", resourceCulture);
            }
        }
        
        internal static string DLL_Datatype {
            get {
                return ResourceManager.GetString("DLL_Datatype", resourceCulture);
            }
        }
        
        internal static string DLL_DllPath {
            get {
                return ResourceManager.GetString("DLL_DllPath", resourceCulture);
            }
        }
        
        internal static string DLL_Methods {
            get {
                return ResourceManager.GetString("DLL_Methods", resourceCulture);
            }
        }
        
        internal static string DLL_Parameter {
            get {
                return ResourceManager.GetString("DLL_Parameter", resourceCulture);
            }
        }
        
        internal static string DLL_ParameterValue {
            get {
                return ResourceManager.GetString("DLL_ParameterValue", resourceCulture);
            }
        }
        
        internal static string DLL_path {
            get {
                return ResourceManager.GetString("DLL_path", resourceCulture);
            }
        }
        
        internal static string DLL_Value {
            get {
                return ResourceManager.GetString("DLL_Value", resourceCulture);
            }
        }
        
        internal static string DLL_VariableResult {
            get {
                return ResourceManager.GetString("DLL_VariableResult", resourceCulture);
            }
        }
        
        internal static string Exchange_Domain {
            get {
                return ResourceManager.GetString("Exchange_Domain", resourceCulture);
            }
        }
        
        internal static string Exchange_ExceptionNoServerUrl {
            get {
                return ResourceManager.GetString("Exchange_ExceptionNoServerUrl", resourceCulture);
            }
        }
        
        internal static string Exchange_ExceptionReading {
            get {
                return ResourceManager.GetString("Exchange_ExceptionReading", resourceCulture);
            }
        }
        
        internal static string Exchange_Filters {
            get {
                return ResourceManager.GetString("Exchange_Filters", resourceCulture);
            }
        }
        
        internal static string Exchange_Register {
            get {
                return ResourceManager.GetString("Exchange_Register", resourceCulture);
            }
        }
        
        internal static string Exchange_Url {
            get {
                return ResourceManager.GetString("Exchange_Url", resourceCulture);
            }
        }
        
        internal static string ExecuteApp_ExceptionBringingAppToFront {
            get {
                return ResourceManager.GetString("ExecuteApp_ExceptionBringingAppToFront", resourceCulture);
            }
        }
        
        internal static string ExecuteApp_ExceptionClosingApp {
            get {
                return ResourceManager.GetString("ExecuteApp_ExceptionClosingApp", resourceCulture);
            }
        }
        
        internal static string ExecuteApp_ExceptionExecutingApp {
            get {
                return ResourceManager.GetString("ExecuteApp_ExceptionExecutingApp", resourceCulture);
            }
        }
        
        internal static string ExecuteApp_ExceptionMaximizingApp {
            get {
                return ResourceManager.GetString("ExecuteApp_ExceptionMaximizingApp", resourceCulture);
            }
        }
        
        internal static string ExecuteApp_ExceptionMinimizingApp {
            get {
                return ResourceManager.GetString("ExecuteApp_ExceptionMinimizingApp", resourceCulture);
            }
        }
        
        internal static string ExecuteApp_ExceptionWindowNotFound {
            get {
                return ResourceManager.GetString("ExecuteApp_ExceptionWindowNotFound", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionAccessingFiles {
            get {
                return ResourceManager.GetString("Files_ExceptionAccessingFiles", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionAssisgningVariable {
            get {
                return ResourceManager.GetString("Files_ExceptionAssisgningVariable", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionCompressing {
            get {
                return ResourceManager.GetString("Files_ExceptionCompressing", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionCopying {
            get {
                return ResourceManager.GetString("Files_ExceptionCopying", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionDecompressing {
            get {
                return ResourceManager.GetString("Files_ExceptionDecompressing", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionDeleting {
            get {
                return ResourceManager.GetString("Files_ExceptionDeleting", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionDownload {
            get {
                return ResourceManager.GetString("Files_ExceptionDownload", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionFileDoesntExist {
            get {
                return ResourceManager.GetString("Files_ExceptionFileDoesntExist", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionLocatingFiles {
            get {
                return ResourceManager.GetString("Files_ExceptionLocatingFiles", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionPathDoesntExist {
            get {
                return ResourceManager.GetString("Files_ExceptionPathDoesntExist", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionRenamingFile {
            get {
                return ResourceManager.GetString("Files_ExceptionRenamingFile", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionSaving {
            get {
                return ResourceManager.GetString("Files_ExceptionSaving", resourceCulture);
            }
        }
        
        internal static string Files_ExceptionValidating {
            get {
                return ResourceManager.GetString("Files_ExceptionValidating", resourceCulture);
            }
        }
        
        internal static string Images_Add {
            get {
                return ResourceManager.GetString("Images_Add", resourceCulture);
            }
        }
        
        internal static string Images_AdvancedOptions {
            get {
                return ResourceManager.GetString("Images_AdvancedOptions", resourceCulture);
            }
        }
        
        internal static string Images_Anchor {
            get {
                return ResourceManager.GetString("Images_Anchor", resourceCulture);
            }
        }
        
        internal static string Images_AnchorDimensions {
            get {
                return ResourceManager.GetString("Images_AnchorDimensions", resourceCulture);
            }
        }
        
        internal static string Images_BottomArea {
            get {
                return ResourceManager.GetString("Images_BottomArea", resourceCulture);
            }
        }
        
        internal static string Images_Button {
            get {
                return ResourceManager.GetString("Images_Button", resourceCulture);
            }
        }
        
        internal static string Images_ClickCount {
            get {
                return ResourceManager.GetString("Images_ClickCount", resourceCulture);
            }
        }
        
        internal static string Images_ClickType {
            get {
                return ResourceManager.GetString("Images_ClickType", resourceCulture);
            }
        }
        
        internal static string Images_ExceptionFindingImage {
            get {
                return ResourceManager.GetString("Images_ExceptionFindingImage", resourceCulture);
            }
        }
        
        internal static string Images_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Images_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string Images_Height {
            get {
                return ResourceManager.GetString("Images_Height", resourceCulture);
            }
        }
        
        internal static string Images_HorizontalPosition {
            get {
                return ResourceManager.GetString("Images_HorizontalPosition", resourceCulture);
            }
        }
        
        internal static string Images_Image {
            get {
                return ResourceManager.GetString("Images_Image", resourceCulture);
            }
        }
        
        internal static string Images_ImageDimensions {
            get {
                return ResourceManager.GetString("Images_ImageDimensions", resourceCulture);
            }
        }
        
        internal static string Images_Images {
            get {
                return ResourceManager.GetString("Images_Images", resourceCulture);
            }
        }
        
        internal static string Images_Interval {
            get {
                return ResourceManager.GetString("Images_Interval", resourceCulture);
            }
        }
        
        internal static string Images_LeftArea {
            get {
                return ResourceManager.GetString("Images_LeftArea", resourceCulture);
            }
        }
        
        internal static string Images_MovementStyle {
            get {
                return ResourceManager.GetString("Images_MovementStyle", resourceCulture);
            }
        }
        
        internal static string Images_RightArea {
            get {
                return ResourceManager.GetString("Images_RightArea", resourceCulture);
            }
        }
        
        internal static string Images_Timeout {
            get {
                return ResourceManager.GetString("Images_Timeout", resourceCulture);
            }
        }
        
        internal static string Images_TopArea {
            get {
                return ResourceManager.GetString("Images_TopArea", resourceCulture);
            }
        }
        
        internal static string Images_VerticalPosition {
            get {
                return ResourceManager.GetString("Images_VerticalPosition", resourceCulture);
            }
        }
        
        internal static string Images_Width {
            get {
                return ResourceManager.GetString("Images_Width", resourceCulture);
            }
        }
        
        internal static string InputDialog_ExceptionGeneric {
            get {
                return ResourceManager.GetString("InputDialog_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string InvokeCode_Arguments {
            get {
                return ResourceManager.GetString("InvokeCode_Arguments", resourceCulture);
            }
        }
        
        internal static string InvokeCode_Code {
            get {
                return ResourceManager.GetString("InvokeCode_Code", resourceCulture);
            }
        }
        
        internal static string InvokeCode_Compilation {
            get {
                return ResourceManager.GetString("InvokeCode_Compilation", resourceCulture);
            }
        }
        
        internal static string InvokeCode_Return {
            get {
                return ResourceManager.GetString("InvokeCode_Return", resourceCulture);
            }
        }
        
        internal static string InvokeCore_ExceptionExecutingMethod {
            get {
                return ResourceManager.GetString("InvokeCore_ExceptionExecutingMethod", resourceCulture);
            }
        }
        
        internal static string Keyboard_Add {
            get {
                return ResourceManager.GetString("Keyboard_Add", resourceCulture);
            }
        }
        
        internal static string Keyboard_CaptureKeys {
            get {
                return ResourceManager.GetString("Keyboard_CaptureKeys", resourceCulture);
            }
        }
        
        internal static string Keyboard_Delete {
            get {
                return ResourceManager.GetString("Keyboard_Delete", resourceCulture);
            }
        }
        
        internal static string Keyboard_ExceptionPulsationKey {
            get {
                return ResourceManager.GetString("Keyboard_ExceptionPulsationKey", resourceCulture);
            }
        }
        
        internal static string Keyboard_ExceptionWriting {
            get {
                return ResourceManager.GetString("Keyboard_ExceptionWriting", resourceCulture);
            }
        }
        
        internal static string Keyboard_Key {
            get {
                return ResourceManager.GetString("Keyboard_Key", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionAddingElement {
            get {
                return ResourceManager.GetString("Lists_ExceptionAddingElement", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionClear {
            get {
                return ResourceManager.GetString("Lists_ExceptionClear", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionConcatDifferentTypes {
            get {
                return ResourceManager.GetString("Lists_ExceptionConcatDifferentTypes", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionConcatNotListType {
            get {
                return ResourceManager.GetString("Lists_ExceptionConcatNotListType", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionContains {
            get {
                return ResourceManager.GetString("Lists_ExceptionContains", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionConvert {
            get {
                return ResourceManager.GetString("Lists_ExceptionConvert", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionCount {
            get {
                return ResourceManager.GetString("Lists_ExceptionCount", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Lists_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionIndexOf {
            get {
                return ResourceManager.GetString("Lists_ExceptionIndexOf", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionNumericType {
            get {
                return ResourceManager.GetString("Lists_ExceptionNumericType", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionOutOfRange {
            get {
                return ResourceManager.GetString("Lists_ExceptionOutOfRange", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionStringType {
            get {
                return ResourceManager.GetString("Lists_ExceptionStringType", resourceCulture);
            }
        }
        
        internal static string Lists_ExceptionType {
            get {
                return ResourceManager.GetString("Lists_ExceptionType", resourceCulture);
            }
        }
        
        internal static string LogImages_ImageNotFound {
            get {
                return ResourceManager.GetString("LogImages_ImageNotFound", resourceCulture);
            }
        }
        
        internal static string LogImages_ImageStillPresent {
            get {
                return ResourceManager.GetString("LogImages_ImageStillPresent", resourceCulture);
            }
        }
        
        internal static string Mail_AccessData {
            get {
                return ResourceManager.GetString("Mail_AccessData", resourceCulture);
            }
        }
        
        internal static string Mail_Action {
            get {
                return ResourceManager.GetString("Mail_Action", resourceCulture);
            }
        }
        
        internal static string Mail_Add {
            get {
                return ResourceManager.GetString("Mail_Add", resourceCulture);
            }
        }
        
        internal static string Mail_ExcepcionImapHost {
            get {
                return ResourceManager.GetString("Mail_ExcepcionImapHost", resourceCulture);
            }
        }
        
        internal static string Mail_ExcepcionImapPort {
            get {
                return ResourceManager.GetString("Mail_ExcepcionImapPort", resourceCulture);
            }
        }
        
        internal static string Mail_ExcepcionSmtpHost {
            get {
                return ResourceManager.GetString("Mail_ExcepcionSmtpHost", resourceCulture);
            }
        }
        
        internal static string Mail_ExcepcionSmtpPort {
            get {
                return ResourceManager.GetString("Mail_ExcepcionSmtpPort", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionConnectingIMAPClient {
            get {
                return ResourceManager.GetString("Mail_ExceptionConnectingIMAPClient", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionConnectingSMTPClient {
            get {
                return ResourceManager.GetString("Mail_ExceptionConnectingSMTPClient", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionExtractingPart {
            get {
                return ResourceManager.GetString("Mail_ExceptionExtractingPart", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionGeneratingAccountVariable {
            get {
                return ResourceManager.GetString("Mail_ExceptionGeneratingAccountVariable", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionMailVariableDoesntExist {
            get {
                return ResourceManager.GetString("Mail_ExceptionMailVariableDoesntExist", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionNoOutputSelected {
            get {
                return ResourceManager.GetString("Mail_ExceptionNoOutputSelected", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionReadingMail {
            get {
                return ResourceManager.GetString("Mail_ExceptionReadingMail", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionSaving {
            get {
                return ResourceManager.GetString("Mail_ExceptionSaving", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionSavingAttachment {
            get {
                return ResourceManager.GetString("Mail_ExceptionSavingAttachment", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionSending {
            get {
                return ResourceManager.GetString("Mail_ExceptionSending", resourceCulture);
            }
        }
        
        internal static string Mail_ExceptionUnknownAction {
            get {
                return ResourceManager.GetString("Mail_ExceptionUnknownAction", resourceCulture);
            }
        }
        
        internal static string Mail_ImapHost {
            get {
                return ResourceManager.GetString("Mail_ImapHost", resourceCulture);
            }
        }
        
        internal static string Mail_ImapPort {
            get {
                return ResourceManager.GetString("Mail_ImapPort", resourceCulture);
            }
        }
        
        internal static string Mail_MailsVariable {
            get {
                return ResourceManager.GetString("Mail_MailsVariable", resourceCulture);
            }
        }
        
        internal static string Mail_NewVariable {
            get {
                return ResourceManager.GetString("Mail_NewVariable", resourceCulture);
            }
        }
        
        internal static string Mail_NMails {
            get {
                return ResourceManager.GetString("Mail_NMails", resourceCulture);
            }
        }
        
        internal static string Mail_Password {
            get {
                return ResourceManager.GetString("Mail_Password", resourceCulture);
            }
        }
        
        internal static string Mail_SecurePass {
            get {
                return ResourceManager.GetString("Mail_SecurePass", resourceCulture);
            }
        }
        
        internal static string Mail_SmtpHost {
            get {
                return ResourceManager.GetString("Mail_SmtpHost", resourceCulture);
            }
        }
        
        internal static string Mail_SmtpPort {
            get {
                return ResourceManager.GetString("Mail_SmtpPort", resourceCulture);
            }
        }
        
        internal static string Mail_User {
            get {
                return ResourceManager.GetString("Mail_User", resourceCulture);
            }
        }
        
        internal static string Mail_Variable {
            get {
                return ResourceManager.GetString("Mail_Variable", resourceCulture);
            }
        }
        
        internal static string Maximize_application {
            get {
                return ResourceManager.GetString("Maximize application", resourceCulture);
            }
        }
        
        internal static string Minimize_application {
            get {
                return ResourceManager.GetString("Minimize application", resourceCulture);
            }
        }
        
        internal static string Mouse_ExceptionClickCount {
            get {
                return ResourceManager.GetString("Mouse_ExceptionClickCount", resourceCulture);
            }
        }
        
        internal static string Mouse_ExceptionDelay {
            get {
                return ResourceManager.GetString("Mouse_ExceptionDelay", resourceCulture);
            }
        }
        
        internal static string Mouse_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Mouse_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string Mouse_ExceptionInterval {
            get {
                return ResourceManager.GetString("Mouse_ExceptionInterval", resourceCulture);
            }
        }
        
        internal static string Mouse_ExceptionScrollTimes {
            get {
                return ResourceManager.GetString("Mouse_ExceptionScrollTimes", resourceCulture);
            }
        }
        
        internal static string OCR_Coordinates {
            get {
                return ResourceManager.GetString("OCR_Coordinates", resourceCulture);
            }
        }
        
        internal static string OCR_ExceptionGeneric {
            get {
                return ResourceManager.GetString("OCR_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string OCR_Height {
            get {
                return ResourceManager.GetString("OCR_Height", resourceCulture);
            }
        }
        
        internal static string OCR_Preview {
            get {
                return ResourceManager.GetString("OCR_Preview", resourceCulture);
            }
        }
        
        internal static string OCR_Reading {
            get {
                return ResourceManager.GetString("OCR_Reading", resourceCulture);
            }
        }
        
        internal static string OCR_Reading_completed {
            get {
                return ResourceManager.GetString("OCR_Reading completed", resourceCulture);
            }
        }
        
        internal static string OCR_SelectImageSource {
            get {
                return ResourceManager.GetString("OCR_SelectImageSource", resourceCulture);
            }
        }
        
        internal static string OCR_Width {
            get {
                return ResourceManager.GetString("OCR_Width", resourceCulture);
            }
        }
        
        internal static string Regex_Alphanumeric {
            get {
                return ResourceManager.GetString("Regex_Alphanumeric", resourceCulture);
            }
        }
        
        internal static string Regex_Any {
            get {
                return ResourceManager.GetString("Regex_Any", resourceCulture);
            }
        }
        
        internal static string Regex_AnyOf {
            get {
                return ResourceManager.GetString("Regex_AnyOf", resourceCulture);
            }
        }
        
        internal static string Regex_AtLeastOne {
            get {
                return ResourceManager.GetString("Regex_AtLeastOne", resourceCulture);
            }
        }
        
        internal static string Regex_BetweenXY {
            get {
                return ResourceManager.GetString("Regex_BetweenXY", resourceCulture);
            }
        }
        
        internal static string Regex_Custom {
            get {
                return ResourceManager.GetString("Regex_Custom", resourceCulture);
            }
        }
        
        internal static string Regex_Digits {
            get {
                return ResourceManager.GetString("Regex_Digits", resourceCulture);
            }
        }
        
        internal static string Regex_Exactly {
            get {
                return ResourceManager.GetString("Regex_Exactly", resourceCulture);
            }
        }
        
        internal static string Regex_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Regex_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string Regex_ExceptionGroupNumber {
            get {
                return ResourceManager.GetString("Regex_ExceptionGroupNumber", resourceCulture);
            }
        }
        
        internal static string Regex_ExceptionMatchNumber {
            get {
                return ResourceManager.GetString("Regex_ExceptionMatchNumber", resourceCulture);
            }
        }
        
        internal static string Regex_InvalidExpression {
            get {
                return ResourceManager.GetString("Regex_InvalidExpression", resourceCulture);
            }
        }
        
        internal static string Regex_NoneOf {
            get {
                return ResourceManager.GetString("Regex_NoneOf", resourceCulture);
            }
        }
        
        internal static string Regex_NoPass {
            get {
                return ResourceManager.GetString("Regex_NoPass", resourceCulture);
            }
        }
        
        internal static string Regex_Pass {
            get {
                return ResourceManager.GetString("Regex_Pass", resourceCulture);
            }
        }
        
        internal static string Regex_RegularExpression {
            get {
                return ResourceManager.GetString("Regex_RegularExpression", resourceCulture);
            }
        }
        
        internal static string Regex_Spaces {
            get {
                return ResourceManager.GetString("Regex_Spaces", resourceCulture);
            }
        }
        
        internal static string Regex_Text {
            get {
                return ResourceManager.GetString("Regex_Text", resourceCulture);
            }
        }
        
        internal static string Regex_ZeroOrOne {
            get {
                return ResourceManager.GetString("Regex_ZeroOrOne", resourceCulture);
            }
        }
        
        internal static string RowFilter_AND {
            get {
                return ResourceManager.GetString("RowFilter_AND", resourceCulture);
            }
        }
        
        internal static string RowFilter_OR {
            get {
                return ResourceManager.GetString("RowFilter_OR", resourceCulture);
            }
        }
        
        internal static string RowFilter_SelectColumnBy {
            get {
                return ResourceManager.GetString("RowFilter_SelectColumnBy", resourceCulture);
            }
        }
        
        internal static string Screenshot_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Screenshot_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_AcceptInsecureCertificates {
            get {
                return ResourceManager.GetString("SelectorsWeb_AcceptInsecureCertificates", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_AlertOption {
            get {
                return ResourceManager.GetString("SelectorsWeb_AlertOption", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_AtributeToRetrieve {
            get {
                return ResourceManager.GetString("SelectorsWeb_AtributeToRetrieve", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_AttributeNotFound {
            get {
                return ResourceManager.GetString("SelectorsWeb_AttributeNotFound", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_AvailableActions {
            get {
                return ResourceManager.GetString("SelectorsWeb_AvailableActions", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Browse {
            get {
                return ResourceManager.GetString("SelectorsWeb_Browse", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_BrowserVariable {
            get {
                return ResourceManager.GetString("SelectorsWeb_BrowserVariable", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_CapturedSelectors {
            get {
                return ResourceManager.GetString("SelectorsWeb_CapturedSelectors", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_CaptureSelector {
            get {
                return ResourceManager.GetString("SelectorsWeb_CaptureSelector", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_CaptureSelectorButtonText {
            get {
                return ResourceManager.GetString("SelectorsWeb_CaptureSelectorButtonText", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Click {
            get {
                return ResourceManager.GetString("SelectorsWeb_Click", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Clipboard {
            get {
                return ResourceManager.GetString("SelectorsWeb_Clipboard", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_CloseAlert {
            get {
                return ResourceManager.GetString("SelectorsWeb_CloseAlert", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_CloseTab {
            get {
                return ResourceManager.GetString("SelectorsWeb_CloseTab", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_CloseWindow {
            get {
                return ResourceManager.GetString("SelectorsWeb_CloseWindow", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_DeleteButtonText {
            get {
                return ResourceManager.GetString("SelectorsWeb_DeleteButtonText", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_DoubleClick {
            get {
                return ResourceManager.GetString("SelectorsWeb_DoubleClick", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ElementName {
            get {
                return ResourceManager.GetString("SelectorsWeb_ElementName", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ExceptionActionNotAllowed {
            get {
                return ResourceManager.GetString("SelectorsWeb_ExceptionActionNotAllowed", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ExceptionGeneric {
            get {
                return ResourceManager.GetString("SelectorsWeb_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ExceptionGetAttribute {
            get {
                return ResourceManager.GetString("SelectorsWeb_ExceptionGetAttribute", resourceCulture);
            }
        }
        
        internal static string Selectorsweb_ExceptionLocatingElement {
            get {
                return ResourceManager.GetString("Selectorsweb_ExceptionLocatingElement", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ExceptionNavigateTo {
            get {
                return ResourceManager.GetString("SelectorsWeb_ExceptionNavigateTo", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ExceptionTab {
            get {
                return ResourceManager.GetString("SelectorsWeb_ExceptionTab", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ExceptionUpdatingOutput {
            get {
                return ResourceManager.GetString("SelectorsWeb_ExceptionUpdatingOutput", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_GetAttribute {
            get {
                return ResourceManager.GetString("SelectorsWeb_GetAttribute", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_GetSelectedOption {
            get {
                return ResourceManager.GetString("SelectorsWeb_GetSelectedOption", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_GetSelectedValues {
            get {
                return ResourceManager.GetString("SelectorsWeb_GetSelectedValues", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ImageName {
            get {
                return ResourceManager.GetString("SelectorsWeb_ImageName", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Info {
            get {
                return ResourceManager.GetString("SelectorsWeb_Info", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_InsertTabIndex {
            get {
                return ResourceManager.GetString("SelectorsWeb_InsertTabIndex", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_IsDisplayed {
            get {
                return ResourceManager.GetString("SelectorsWeb_IsDisplayed", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_IsEnabled {
            get {
                return ResourceManager.GetString("SelectorsWeb_IsEnabled", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_IsSelected {
            get {
                return ResourceManager.GetString("SelectorsWeb_IsSelected", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ItemToSelect {
            get {
                return ResourceManager.GetString("SelectorsWeb_ItemToSelect", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Maximize {
            get {
                return ResourceManager.GetString("SelectorsWeb_Maximize", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_MoveToElement {
            get {
                return ResourceManager.GetString("SelectorsWeb_MoveToElement", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_NavigateTo {
            get {
                return ResourceManager.GetString("SelectorsWeb_NavigateTo", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_NoBrowser {
            get {
                return ResourceManager.GetString("SelectorsWeb_NoBrowser", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_NoExtensionInstalled {
            get {
                return ResourceManager.GetString("SelectorsWeb_NoExtensionInstalled", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Properties {
            get {
                return ResourceManager.GetString("SelectorsWeb_Properties", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_RecaptureButtonText {
            get {
                return ResourceManager.GetString("SelectorsWeb_RecaptureButtonText", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Refresh {
            get {
                return ResourceManager.GetString("SelectorsWeb_Refresh", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_SaveIn {
            get {
                return ResourceManager.GetString("SelectorsWeb_SaveIn", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Screenshot {
            get {
                return ResourceManager.GetString("SelectorsWeb_Screenshot", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ScrollToBottom {
            get {
                return ResourceManager.GetString("SelectorsWeb_ScrollToBottom", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_ScrollToTop {
            get {
                return ResourceManager.GetString("SelectorsWeb_ScrollToTop", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Select {
            get {
                return ResourceManager.GetString("SelectorsWeb_Select", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_SelectFolder {
            get {
                return ResourceManager.GetString("SelectorsWeb_SelectFolder", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_SelectorType {
            get {
                return ResourceManager.GetString("SelectorsWeb_SelectorType", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_SelectTypeNotAllowed {
            get {
                return ResourceManager.GetString("SelectorsWeb_SelectTypeNotAllowed", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Submit {
            get {
                return ResourceManager.GetString("SelectorsWeb_Submit", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_SwitchToTab {
            get {
                return ResourceManager.GetString("SelectorsWeb_SwitchToTab", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Targets {
            get {
                return ResourceManager.GetString("SelectorsWeb_Targets", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Text {
            get {
                return ResourceManager.GetString("SelectorsWeb_Text", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Timeout {
            get {
                return ResourceManager.GetString("SelectorsWeb_Timeout", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_TimeoutMiliseconds {
            get {
                return ResourceManager.GetString("SelectorsWeb_TimeoutMiliseconds", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_TimeoutSeconds {
            get {
                return ResourceManager.GetString("SelectorsWeb_TimeoutSeconds", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Type {
            get {
                return ResourceManager.GetString("SelectorsWeb_Type", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_URL {
            get {
                return ResourceManager.GetString("SelectorsWeb_URL", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_Variable {
            get {
                return ResourceManager.GetString("SelectorsWeb_Variable", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_VariableName {
            get {
                return ResourceManager.GetString("SelectorsWeb_VariableName", resourceCulture);
            }
        }
        
        internal static string SelectorsWeb_VariableOutputName {
            get {
                return ResourceManager.GetString("SelectorsWeb_VariableOutputName", resourceCulture);
            }
        }
        
        internal static string Table___ {
            get {
                return ResourceManager.GetString("Table_<>", resourceCulture);
            }
        }
        
        internal static string Table_Column1 {
            get {
                return ResourceManager.GetString("Table_Column1", resourceCulture);
            }
        }
        
        internal static string Table_Column2 {
            get {
                return ResourceManager.GetString("Table_Column2", resourceCulture);
            }
        }
        
        internal static string Table_Custom {
            get {
                return ResourceManager.GetString("Table_Custom", resourceCulture);
            }
        }
        
        internal static string Table_ExceptionGeneric {
            get {
                return ResourceManager.GetString("Table_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string Table_ExceptionOutputTableName {
            get {
                return ResourceManager.GetString("Table_ExceptionOutputTableName", resourceCulture);
            }
        }
        
        internal static string Table_ExceptionTable1Mandatory {
            get {
                return ResourceManager.GetString("Table_ExceptionTable1Mandatory", resourceCulture);
            }
        }
        
        internal static string Table_ExceptionTable2Mandatory {
            get {
                return ResourceManager.GetString("Table_ExceptionTable2Mandatory", resourceCulture);
            }
        }
        
        internal static string Table_ExceptionVariableNotTable {
            get {
                return ResourceManager.GetString("Table_ExceptionVariableNotTable", resourceCulture);
            }
        }
        
        internal static string Table_FirstColumn {
            get {
                return ResourceManager.GetString("Table_FirstColumn", resourceCulture);
            }
        }
        
        internal static string Table_Like {
            get {
                return ResourceManager.GetString("Table_Like", resourceCulture);
            }
        }
        
        internal static string Table_NewColumnName {
            get {
                return ResourceManager.GetString("Table_NewColumnName", resourceCulture);
            }
        }
        
        internal static string Table_ResultFalse {
            get {
                return ResourceManager.GetString("Table_ResultFalse", resourceCulture);
            }
        }
        
        internal static string Table_ResultTrue {
            get {
                return ResourceManager.GetString("Table_ResultTrue", resourceCulture);
            }
        }
        
        internal static string Table_SecondColumn {
            get {
                return ResourceManager.GetString("Table_SecondColumn", resourceCulture);
            }
        }
        
        internal static string Table_TableName {
            get {
                return ResourceManager.GetString("Table_TableName", resourceCulture);
            }
        }
        
        internal static string TextManipulation_ExceptionGeneric {
            get {
                return ResourceManager.GetString("TextManipulation_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string TextManipulation_ExceptionInitialPositionGreaterThanFinal {
            get {
                return ResourceManager.GetString("TextManipulation_ExceptionInitialPositionGreaterThanFinal", resourceCulture);
            }
        }
        
        internal static string TextManipulation_ExceptionInitialPositionGreaterThanTextLength {
            get {
                return ResourceManager.GetString("TextManipulation_ExceptionInitialPositionGreaterThanTextLength", resourceCulture);
            }
        }
        
        internal static string TextManipulation_ExceptionLengthAndPosition {
            get {
                return ResourceManager.GetString("TextManipulation_ExceptionLengthAndPosition", resourceCulture);
            }
        }
        
        internal static string XML_ExceptionDocuemntDoesNotExist {
            get {
                return ResourceManager.GetString("XML_ExceptionDocuemntDoesNotExist", resourceCulture);
            }
        }
        
        internal static string XML_ExceptionFileDoesNotExist {
            get {
                return ResourceManager.GetString("XML_ExceptionFileDoesNotExist", resourceCulture);
            }
        }
        
        internal static string XML_ExceptionGeneric {
            get {
                return ResourceManager.GetString("XML_ExceptionGeneric", resourceCulture);
            }
        }
        
        internal static string XML_ExceptionKeyDoesNotExist {
            get {
                return ResourceManager.GetString("XML_ExceptionKeyDoesNotExist", resourceCulture);
            }
        }
    }
}
