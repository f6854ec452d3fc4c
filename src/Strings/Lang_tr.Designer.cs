namespace ObraVan.Strings {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Lang_tr {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang_tr() {
        }
        /// <summary>
        ///   Bu sınıfın kullandığı önbelleğe alınmış ResourceManager örneğini döndürür.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObraVan.Strings.Lang_tr", typeof(Lang_tr).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Bu sert yazılmış kaynak sınıfını kullanan tüm kaynak aramaları için
        ///   geçerli iş parçacığının CurrentUICulture özelliğini geçersiz kılar.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string alert_error {
            get {
                return ResourceManager.GetString("alert_error", resourceCulture);
            }
        }
        
        internal static string alert_okay {
            get {
                return ResourceManager.GetString("alert_okay", resourceCulture);
            }
        }
        
        internal static string alert_push_setting_change_failed {
            get {
                return ResourceManager.GetString("alert_push_setting_change_failed", resourceCulture);
            }
        }
        
        internal static string alert_signUp_success_ok {
            get {
                return ResourceManager.GetString("alert_signUp_success_ok", resourceCulture);
            }
        }
        
        internal static string alert_signUp_success_title {
            get {
                return ResourceManager.GetString("alert_signUp_success_title", resourceCulture);
            }
        }
        
        internal static string alert_unauthorized_text {
            get {
                return ResourceManager.GetString("alert_unauthorized_text", resourceCulture);
            }
        }
        
        internal static string alert_unauthorized_title {
            get {
                return ResourceManager.GetString("alert_unauthorized_title", resourceCulture);
            }
        }
        
        internal static string error_appstart_offline_ok {
            get {
                return ResourceManager.GetString("error_appstart_offline_ok", resourceCulture);
            }
        }
        
        internal static string error_appstart_offline_text {
            get {
                return ResourceManager.GetString("error_appstart_offline_text", resourceCulture);
            }
        }
        
        internal static string error_appstart_offline_title {
            get {
                return ResourceManager.GetString("error_appstart_offline_title", resourceCulture);
            }
        }
        
        internal static string error_chart_invalid_data {
            get {
                return ResourceManager.GetString("error_chart_invalid_data", resourceCulture);
            }
        }
        
        internal static string error_login_invalidCredentials {
            get {
                return ResourceManager.GetString("error_login_invalidCredentials", resourceCulture);
            }
        }
        
        internal static string error_request_fail {
            get {
                return ResourceManager.GetString("error_request_fail", resourceCulture);
            }
        }
        
        internal static string error_signUp_addUnit {
            get {
                return ResourceManager.GetString("error_signUp_addUnit", resourceCulture);
            }
        }
        
        internal static string error_signUp_emailUnavailable {
            get {
                return ResourceManager.GetString("error_signUp_emailUnavailable", resourceCulture);
            }
        }
        
        internal static string error_signUp_formInvalid {
            get {
                return ResourceManager.GetString("error_signUp_formInvalid", resourceCulture);
            }
        }
        
        internal static string error_signUp_invalidUnitCodes {
            get {
                return ResourceManager.GetString("error_signUp_invalidUnitCodes", resourceCulture);
            }
        }
        
        internal static string error_signUp_passwordInvalid {
            get {
                return ResourceManager.GetString("error_signUp_passwordInvalid", resourceCulture);
            }
        }
        
        internal static string error_signUp_passwordNotMatching {
            get {
                return ResourceManager.GetString("error_signUp_passwordNotMatching", resourceCulture);
            }
        }
        
        internal static string error_signUp_usernameInvalid {
            get {
                return ResourceManager.GetString("error_signUp_usernameInvalid", resourceCulture);
            }
        }
        
        internal static string error_signUp_usernameUnavailable {
            get {
                return ResourceManager.GetString("error_signUp_usernameUnavailable", resourceCulture);
            }
        }
        
        internal static string exception_signUp_loadingPicture {
            get {
                return ResourceManager.GetString("exception_signUp_loadingPicture", resourceCulture);
            }
        }
        
        internal static string home_about {
            get {
                return ResourceManager.GetString("home_about", resourceCulture);
            }
        }
        
        internal static string home_lang {
            get {
                return ResourceManager.GetString("home_lang", resourceCulture);
            }
        }
        
        internal static string home_privacy {
            get {
                return ResourceManager.GetString("home_privacy", resourceCulture);
            }
        }
        
        internal static string home_push {
            get {
                return ResourceManager.GetString("home_push", resourceCulture);
            }
        }
        
        internal static string home_statusKey {
            get {
                return ResourceManager.GetString("home_statusKey", resourceCulture);
            }
        }
        
        internal static string langDialog_cancel {
            get {
                return ResourceManager.GetString("langDialog_cancel", resourceCulture);
            }
        }
        
        internal static string langDialog_title {
            get {
                return ResourceManager.GetString("langDialog_title", resourceCulture);
            }
        }
        
        internal static string login_login {
            get {
                return ResourceManager.GetString("login_login", resourceCulture);
            }
        }
        
        internal static string login_password {
            get {
                return ResourceManager.GetString("login_password", resourceCulture);
            }
        }
        
        internal static string login_signUp {
            get {
                return ResourceManager.GetString("login_signUp", resourceCulture);
            }
        }
        
        internal static string login_username {
            get {
                return ResourceManager.GetString("login_username", resourceCulture);
            }
        }
        
        internal static string nav_about {
            get {
                return ResourceManager.GetString("nav_about", resourceCulture);
            }
        }
        
        internal static string nav_disconnected {
            get {
                return ResourceManager.GetString("nav_disconnected", resourceCulture);
            }
        }
        
        internal static string nav_faultLog {
            get {
                return ResourceManager.GetString("nav_faultLog", resourceCulture);
            }
        }
        
        internal static string nav_lastUpdate {
            get {
                return ResourceManager.GetString("nav_lastUpdate", resourceCulture);
            }
        }
        
        internal static string nav_offline {
            get {
                return ResourceManager.GetString("nav_offline", resourceCulture);
            }
        }
        
        internal static string nav_privacy {
            get {
                return ResourceManager.GetString("nav_privacy", resourceCulture);
            }
        }
        
        internal static string nav_push {
            get {
                return ResourceManager.GetString("nav_push", resourceCulture);
            }
        }
        
        internal static string nav_statusKey {
            get {
                return ResourceManager.GetString("nav_statusKey", resourceCulture);
            }
        }
        
        internal static string privacy_tracking {
            get {
                return ResourceManager.GetString("privacy_tracking", resourceCulture);
            }
        }
        
        internal static string push_goto_settings {
            get {
                return ResourceManager.GetString("push_goto_settings", resourceCulture);
            }
        }
        
        internal static string push_level {
            get {
                return ResourceManager.GetString("push_level", resourceCulture);
            }
        }
        
        internal static string push_level_group {
            get {
                return ResourceManager.GetString("push_level_group", resourceCulture);
            }
        }
        
        internal static string push_level_machine {
            get {
                return ResourceManager.GetString("push_level_machine", resourceCulture);
            }
        }
        
        internal static string push_level_unit {
            get {
                return ResourceManager.GetString("push_level_unit", resourceCulture);
            }
        }
        
        internal static string push_period {
            get {
                return ResourceManager.GetString("push_period", resourceCulture);
            }
        }
        
        internal static string push_period_H12 {
            get {
                return ResourceManager.GetString("push_period_H12", resourceCulture);
            }
        }
        
        internal static string push_period_H2 {
            get {
                return ResourceManager.GetString("push_period_H2", resourceCulture);
            }
        }
        
        internal static string push_period_H24 {
            get {
                return ResourceManager.GetString("push_period_H24", resourceCulture);
            }
        }
        
        internal static string push_period_H4 {
            get {
                return ResourceManager.GetString("push_period_H4", resourceCulture);
            }
        }
        
        internal static string push_period_H8 {
            get {
                return ResourceManager.GetString("push_period_H8", resourceCulture);
            }
        }
        
        internal static string signUp_addUnit {
            get {
                return ResourceManager.GetString("signUp_addUnit", resourceCulture);
            }
        }
        
        internal static string signUp_cancel {
            get {
                return ResourceManager.GetString("signUp_cancel", resourceCulture);
            }
        }
        
        internal static string signUp_changeLanguage {
            get {
                return ResourceManager.GetString("signUp_changeLanguage", resourceCulture);
            }
        }
        
        internal static string signUp_chooseAction {
            get {
                return ResourceManager.GetString("signUp_chooseAction", resourceCulture);
            }
        }
        
        internal static string signUp_confirmPass {
            get {
                return ResourceManager.GetString("signUp_confirmPass", resourceCulture);
            }
        }
        
        internal static string signUp_email {
            get {
                return ResourceManager.GetString("signUp_email", resourceCulture);
            }
        }
        
        internal static string signUp_language {
            get {
                return ResourceManager.GetString("signUp_language", resourceCulture);
            }
        }
        
        internal static string signUp_password {
            get {
                return ResourceManager.GetString("signUp_password", resourceCulture);
            }
        }
        
        internal static string signUp_phone {
            get {
                return ResourceManager.GetString("signUp_phone", resourceCulture);
            }
        }
        
        internal static string signUp_pickGallery {
            get {
                return ResourceManager.GetString("signUp_pickGallery", resourceCulture);
            }
        }
        
        internal static string signUp_registerUnit {
            get {
                return ResourceManager.GetString("signUp_registerUnit", resourceCulture);
            }
        }
        
        internal static string signUp_signUp {
            get {
                return ResourceManager.GetString("signUp_signUp", resourceCulture);
            }
        }
        
        internal static string signUp_takePhoto {
            get {
                return ResourceManager.GetString("signUp_takePhoto", resourceCulture);
            }
        }
        
        internal static string signUp_unitCode {
            get {
                return ResourceManager.GetString("signUp_unitCode", resourceCulture);
            }
        }
        
        internal static string signUp_username {
            get {
                return ResourceManager.GetString("signUp_username", resourceCulture);
            }
        }
        
        internal static string statusKey_automatic {
            get {
                return ResourceManager.GetString("statusKey_automatic", resourceCulture);
            }
        }
        
        internal static string statusKey_disruption {
            get {
                return ResourceManager.GetString("statusKey_disruption", resourceCulture);
            }
        }
        
        internal static string statusKey_headline {
            get {
                return ResourceManager.GetString("statusKey_headline", resourceCulture);
            }
        }
        
        internal static string statusKey_manualStop {
            get {
                return ResourceManager.GetString("statusKey_manualStop", resourceCulture);
            }
        }
        
        internal static string statusKey_service {
            get {
                return ResourceManager.GetString("statusKey_service", resourceCulture);
            }
        }
        
        internal static string statusKey_shutdown {
            get {
                return ResourceManager.GetString("statusKey_shutdown", resourceCulture);
            }
        }
        
        internal static string timebar_day {
            get {
                return ResourceManager.GetString("timebar_day", resourceCulture);
            }
        }
        
        internal static string timebar_hour {
            get {
                return ResourceManager.GetString("timebar_hour", resourceCulture);
            }
        }
        
        internal static string timebar_month {
            get {
                return ResourceManager.GetString("timebar_month", resourceCulture);
            }
        }
        
        internal static string timebar_week {
            get {
                return ResourceManager.GetString("timebar_week", resourceCulture);
            }
        }
        
        internal static string tutorial_continue {
            get {
                return ResourceManager.GetString("tutorial_continue", resourceCulture);
            }
        }
        
        internal static string tutorial_done {
            get {
                return ResourceManager.GetString("tutorial_done", resourceCulture);
            }
        }
        
        internal static string tutorial_headline {
            get {
                return ResourceManager.GetString("tutorial_headline", resourceCulture);
            }
        }
        
        internal static string tutorial_machine_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_1", resourceCulture);
            }
        }
        
        internal static string tutorial_machine_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_2", resourceCulture);
            }
        }
        
        internal static string tutorial_machine_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_4", resourceCulture);
            }
        }
        
        internal static string tutorial_machine_p2_1 {
            get {
                return ResourceManager.GetString("tutorial_machine_p2_1", resourceCulture);
            }
        }
        
        internal static string tutorial_machineGroup_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_1", resourceCulture);
            }
        }
        
        internal static string tutorial_machineGroup_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_2", resourceCulture);
            }
        }
        
        internal static string tutorial_machineGroup_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_3", resourceCulture);
            }
        }
        
        internal static string tutorial_machineGroup_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_4", resourceCulture);
            }
        }
        
        internal static string tutorial_processes_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_1", resourceCulture);
            }
        }
        
        internal static string tutorial_processes_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_2", resourceCulture);
            }
        }
        
        internal static string tutorial_processes_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_3", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_1", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_2", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_3", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_4", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p2_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p2_1", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p2_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p2_2", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p3_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_1", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p3_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_2", resourceCulture);
            }
        }
        
        internal static string tutorial_unit_p3_3 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_3", resourceCulture);
            }
        }
        
        internal static string unit_actual {
            get {
                return ResourceManager.GetString("unit_actual", resourceCulture);
            }
        }
        
        internal static string unit_ap {
            get {
                return ResourceManager.GetString("unit_ap", resourceCulture);
            }
        }
        
        internal static string unit_contact_call {
            get {
                return ResourceManager.GetString("unit_contact_call", resourceCulture);
            }
        }
        
        internal static string unit_contact_cancel {
            get {
                return ResourceManager.GetString("unit_contact_cancel", resourceCulture);
            }
        }
        
        internal static string unit_contact_chooseAction {
            get {
                return ResourceManager.GetString("unit_contact_chooseAction", resourceCulture);
            }
        }
        
        internal static string unit_contact_mail {
            get {
                return ResourceManager.GetString("unit_contact_mail", resourceCulture);
            }
        }
        
        internal static string unit_e {
            get {
                return ResourceManager.GetString("unit_e", resourceCulture);
            }
        }
        
        internal static string unit_efficiency {
            get {
                return ResourceManager.GetString("unit_efficiency", resourceCulture);
            }
        }
        
        internal static string unit_energy {
            get {
                return ResourceManager.GetString("unit_energy", resourceCulture);
            }
        }
        
        internal static string unit_history {
            get {
                return ResourceManager.GetString("unit_history", resourceCulture);
            }
        }
        
        internal static string unit_person {
            get {
                return ResourceManager.GetString("unit_person", resourceCulture);
            }
        }
        
        internal static string unit_set {
            get {
                return ResourceManager.GetString("unit_set", resourceCulture);
            }
        }
        
        internal static string unit_sp {
            get {
                return ResourceManager.GetString("unit_sp", resourceCulture);
            }
        }
        
        internal static string unit_status {
            get {
                return ResourceManager.GetString("unit_status", resourceCulture);
            }
        }
        
        internal static string unit_statusWithColon {
            get {
                return ResourceManager.GetString("unit_statusWithColon", resourceCulture);
            }
        }
        
        internal static string unit_target {
            get {
                return ResourceManager.GetString("unit_target", resourceCulture);
            }
        }
        
        internal static string unit_tp {
            get {
                return ResourceManager.GetString("unit_tp", resourceCulture);
            }
        }
    }
}
