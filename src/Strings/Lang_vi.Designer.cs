namespace ObraVan.Strings {
    using System.Reflection;
    
    
    /// <summary>
    ///   Một lớp tham chiếu cụ thể, được gõ mạnh, dùng để tra cứu các chuỗi đã được bản địa hóa, ...
    /// </summary>
    // Được lớp này tạo ra thông qua một công cụ như ResGen hoặc Trình tạo lớp được gõ mạnh của Visual Studio.
    // Để có thêm thông tin, xem xét tham chiếu -> Cải thiện tệp thư viện MSBuild và xây dựng lại VS.NET
    // tạo ra một tệp csproj, rồi hủy bỏ và lại thêm các tệp này vào dự án của mình.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Lang_vi {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang_vi() {
        }
        
        /// <summary>
        ///   Lớp gọi trong bộ đệm ResourceManager được trả về.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObraVan.Strings.Lang_vi", typeof(Lang_vi).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Ghi đè thuộc tính CurrentUICulture của chủ đề hiện tại cho tất cả,
        ///   tra cứu tài nguyên bằng cách sử dụng lớp tham chiếu cụ thể, được gõ mạnh này.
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
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hỏng.
        /// </summary>
        internal static string alert_error {
            get {
                return ResourceManager.GetString("alert_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như OK.
        /// </summary>
        internal static string alert_okay {
            get {
                return ResourceManager.GetString("alert_okay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Không thể thay đổi cài đặt Push, hãy thử lại...
        /// </summary>
        internal static string alert_push_setting_change_failed {
            get {
                return ResourceManager.GetString("alert_push_setting_change_failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như OK.
        /// </summary>
        internal static string alert_signUp_success_ok {
            get {
                return ResourceManager.GetString("alert_signUp_success_ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Đăng ký thành công.
        /// </summary>
        internal static string alert_signUp_success_title {
            get {
                return ResourceManager.GetString("alert_signUp_success_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tên đăng nhập hoặc mật khẩu không chính xác.
        /// </summary>
        internal static string alert_unauthorized_text {
            get {
                return ResourceManager.GetString("alert_unauthorized_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Không thể đăng nhập.
        /// </summary>
        internal static string alert_unauthorized_title {
            get {
                return ResourceManager.GetString("alert_unauthorized_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Đồng ý.
        /// </summary>
        internal static string error_appstart_offline_ok {
            get {
                return ResourceManager.GetString("error_appstart_offline_ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Bạn tiếp tục với dữ liệu trước đây..
        /// </summary>
        internal static string error_appstart_offline_text {
            get {
                return ResourceManager.GetString("error_appstart_offline_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Không thể kết nối đến mạng Internet.
        /// </summary>
        internal static string error_appstart_offline_title {
            get {
                return ResourceManager.GetString("error_appstart_offline_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Dữ liệu không hợp lệ.
        /// </summary>
        internal static string error_chart_invalid_data {
            get {
                return ResourceManager.GetString("error_chart_invalid_data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Xác nhận đăng nhập bị sai. Username hoặc password sai..
        /// </summary>
        internal static string error_login_invalidCredentials {
            get {
                return ResourceManager.GetString("error_login_invalidCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như có vấn đề liên quan đến ứng dụng.
        /// </summary>
        internal static string error_request_fail {
            get {
                return ResourceManager.GetString("error_request_fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tạo tài khoản bị sai. Đã có tài khoản với tên hoặc email bạn chọn.
        /// </summary>
        internal static string error_signUp_addUnit {
            get {
                return ResourceManager.GetString("error_signUp_addUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Email đã được dùng.
        /// </summary>
        internal static string error_signUp_emailUnavailable {
            get {
                return ResourceManager.GetString("error_signUp_emailUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Dữ liệu không hợp lệ hoặc thiếu.
        /// </summary>
        internal static string error_signUp_formInvalid {
            get {
                return ResourceManager.GetString("error_signUp_formInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Dãy số truy cập không hợp lệ hoặc hết hiệu lực.
        /// </summary>
        internal static string error_signUp_invalidUnitCodes {
            get {
                return ResourceManager.GetString("error_signUp_invalidUnitCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mật khẩu quá ngắn\nhoặc quá dài.
        /// </summary>
        internal static string error_signUp_passwordInvalid {
            get {
                return ResourceManager.GetString("error_signUp_passwordInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mật khẩu xác nhận không chính xác.
        /// </summary>
        internal static string error_signUp_passwordNotMatching {
            get {
                return ResourceManager.GetString("error_signUp_passwordNotMatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tên đăng nhập quá ngắn hoặc quá dài.
        /// </summary>
        internal static string error_signUp_usernameInvalid {
            get {
                return ResourceManager.GetString("error_signUp_usernameInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tên đăng nhập đã được dùng.
        /// </summary>
        internal static string error_signUp_usernameUnavailable {
            get {
                return ResourceManager.GetString("error_signUp_usernameUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Không thể tải hình.
        /// </summary>
        internal static string exception_signUp_loadingPicture {
            get {
                return ResourceManager.GetString("exception_signUp_loadingPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thông tin ứng dụng.
        /// </summary>
        internal static string home_about {
            get {
                return ResourceManager.GetString("home_about", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ngôn ngữ.
        /// </summary>
        internal static string home_lang {
            get {
                return ResourceManager.GetString("home_lang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Bảo mật.
        /// </summary>
        internal static string home_privacy {
            get {
                return ResourceManager.GetString("home_privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Push thông báo.
        /// </summary>
        internal static string home_push {
            get {
                return ResourceManager.GetString("home_push", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Khóa trạng thái.
        /// </summary>
        internal static string home_statusKey {
            get {
                return ResourceManager.GetString("home_statusKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hủy.
        /// </summary>
        internal static string langDialog_cancel {
            get {
                return ResourceManager.GetString("langDialog_cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như CHỌN NGÔN NGỮ.
        /// </summary>
        internal static string langDialog_title {
            get {
                return ResourceManager.GetString("langDialog_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như ĐĂNG NHẬP.
        /// </summary>
        internal static string login_login {
            get {
                return ResourceManager.GetString("login_login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mật khẩu.
        /// </summary>
        internal static string login_password {
            get {
                return ResourceManager.GetString("login_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chưa có tài khoản ? Đăng kí.
        /// </summary>
        internal static string login_signUp {
            get {
                return ResourceManager.GetString("login_signUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tên đăng nhập.
        /// </summary>
        internal static string login_username {
            get {
                return ResourceManager.GetString("login_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thông tin.
        /// </summary>
        internal static string nav_about {
            get {
                return ResourceManager.GetString("nav_about", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mất kết nối.
        /// </summary>
        internal static string nav_disconnected {
            get {
                return ResourceManager.GetString("nav_disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Trạng thái lỗi.
        /// </summary>
        internal static string nav_faultLog {
            get {
                return ResourceManager.GetString("nav_faultLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Cập nhật lần cuối.
        /// </summary>
        internal static string nav_lastUpdate {
            get {
                return ResourceManager.GetString("nav_lastUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như ngoại tuyến.
        /// </summary>
        internal static string nav_offline {
            get {
                return ResourceManager.GetString("nav_offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Bảo mật.
        /// </summary>
        internal static string nav_privacy {
            get {
                return ResourceManager.GetString("nav_privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Push thông báo.
        /// </summary>
        internal static string nav_push {
            get {
                return ResourceManager.GetString("nav_push", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Bộ lọc trạng thái.
        /// </summary>
        internal static string nav_statusKey {
            get {
                return ResourceManager.GetString("nav_statusKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thông tin đăng nhập, chạy bạc máy, v.v. sẽ được sử dụng để cải thiện ứng dụng và hiển thị các bào cáo cho nhà sản xuất và các đối tác của họ.
        /// </summary>
        internal static string privacy_tracking {
            get {
                return ResourceManager.GetString("privacy_tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Vui lòng thay đổi cài đặt Push trong ứng dụng Cài đặt.
        /// </summary>
        internal static string push_goto_settings {
            get {
                return ResourceManager.GetString("push_goto_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tần số thông báo.
        /// </summary>
        internal static string push_level {
            get {
                return ResourceManager.GetString("push_level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ở cấp độ nhóm thiết bị.
        /// </summary>
        internal static string push_level_group {
            get {
                return ResourceManager.GetString("push_level_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ở cấp độ máy.
        /// </summary>
        internal static string push_level_machine {
            get {
                return ResourceManager.GetString("push_level_machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ở cấp độ đơn vị.
        /// </summary>
        internal static string push_level_unit {
            get {
                return ResourceManager.GetString("push_level_unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Kỳ hạn thông báo.
        /// </summary>
        internal static string push_period {
            get {
                return ResourceManager.GetString("push_period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mỗi 12 giờ.
        /// </summary>
        internal static string push_period_H12 {
            get {
                return ResourceManager.GetString("push_period_H12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mỗi 2 giờ.
        /// </summary>
        internal static string push_period_H2 {
            get {
                return ResourceManager.GetString("push_period_H2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mỗi ngày.
        /// </summary>
        internal static string push_period_H24 {
            get {
                return ResourceManager.GetString("push_period_H24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mỗi 4 giờ.
        /// </summary>
        internal static string push_period_H4 {
            get {
                return ResourceManager.GetString("push_period_H4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mỗi 8 giờ.
        /// </summary>
        internal static string push_period_H8 {
            get {
                return ResourceManager.GetString("push_period_H8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Nhập số để truy cập thiết bị.
        /// </summary>
        internal static string signUp_addUnit {
            get {
                return ResourceManager.GetString("signUp_addUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hủy.
        /// </summary>
        internal static string signUp_cancel {
            get {
                return ResourceManager.GetString("signUp_cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thay đổi ngôn ngữ.
        /// </summary>
        internal static string signUp_changeLanguage {
            get {
                return ResourceManager.GetString("signUp_changeLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ảnh.
        /// </summary>
        internal static string signUp_chooseAction {
            get {
                return ResourceManager.GetString("signUp_chooseAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Xác nhận mật khẩu.
        /// </summary>
        internal static string signUp_confirmPass {
            get {
                return ResourceManager.GetString("signUp_confirmPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Địa chỉ email.
        /// </summary>
        internal static string signUp_email {
            get {
                return ResourceManager.GetString("signUp_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Xác nhận.
        /// </summary>
        internal static string signUp_language {
            get {
                return ResourceManager.GetString("signUp_language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mật khẩu.
        /// </summary>
        internal static string signUp_password {
            get {
                return ResourceManager.GetString("signUp_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Điện thoại (tùy chọn).
        /// </summary>
        internal static string signUp_phone {
            get {
                return ResourceManager.GetString("signUp_phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chọn từ Thư viện.
        /// </summary>
        internal static string signUp_pickGallery {
            get {
                return ResourceManager.GetString("signUp_pickGallery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tiếp tục.
        /// </summary>
        internal static string signUp_registerUnit {
            get {
                return ResourceManager.GetString("signUp_registerUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như ĐĂNG KÝ.
        /// </summary>
        internal static string signUp_signUp {
            get {
                return ResourceManager.GetString("signUp_signUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chụp hình.
        /// </summary>
        internal static string signUp_takePhoto {
            get {
                return ResourceManager.GetString("signUp_takePhoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Dãy số truy cập thiết bị.
        /// </summary>
        internal static string signUp_unitCode {
            get {
                return ResourceManager.GetString("signUp_unitCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tên đăng nhập.
        /// </summary>
        internal static string signUp_username {
            get {
                return ResourceManager.GetString("signUp_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tự động.
        /// </summary>
        internal static string statusKey_automatic {
            get {
                return ResourceManager.GetString("statusKey_automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Gián đoạn.
        /// </summary>
        internal static string statusKey_disruption {
            get {
                return ResourceManager.GetString("statusKey_disruption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Lọc trạng thái.
        /// </summary>
        internal static string statusKey_headline {
            get {
                return ResourceManager.GetString("statusKey_headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Dừng mạnh.
        /// </summary>
        internal static string statusKey_manualStop {
            get {
                return ResourceManager.GetString("statusKey_manualStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Bảo trì.
        /// </summary>
        internal static string statusKey_service {
            get {
                return ResourceManager.GetString("statusKey_service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tắt máy..
        /// </summary>
        internal static string statusKey_shutdown {
            get {
                return ResourceManager.GetString("statusKey_shutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ngày.
        /// </summary>
        internal static string timebar_day {
            get {
                return ResourceManager.GetString("timebar_day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Giờ.
        /// </summary>
        internal static string timebar_hour {
            get {
                return ResourceManager.GetString("timebar_hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tháng.
        /// </summary>
        internal static string timebar_month {
            get {
                return ResourceManager.GetString("timebar_month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tuần.
        /// </summary>
        internal static string timebar_week {
            get {
                return ResourceManager.GetString("timebar_week", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tiếp theo.
        /// </summary>
        internal static string tutorial_continue {
            get {
                return ResourceManager.GetString("tutorial_continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Xong.
        /// </summary>
        internal static string tutorial_done {
            get {
                return ResourceManager.GetString("tutorial_done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như GIỚI THIỆU.
        /// </summary>
        internal static string tutorial_headline {
            get {
                return ResourceManager.GetString("tutorial_headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như CHÀO MỪNG
        ///
        ///Ứng dụng này monitors, analyzes and reports sự hoạt động của máy.
        ///Hư hỏng ngày này ngăn chặn một sự xáo trộn trong tương lai.
        ///.
        /// </summary>
        internal static string tutorial_machine_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chạm vào biểu tượng ở đầu kênh sẽ cho phép bạn điều chỉnh cài đặt đẩy..
        /// </summary>
        internal static string tutorial_machine_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tình trạng máy ảnh ở cuối kênh.
        ///
        ///Ở đây, bạn có thể thấy màu nào máy đang sử dụng ngay..
        /// </summary>
        internal static string tutorial_machine_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Báo cáo vận hành máy ảnh được hiển thị ở giữa kênh
        ///
        ///Nhấn trên báo cáo bạn quan tâm. Điều này sẽ mở nó ra..
        /// </summary>
        internal static string tutorial_machine_p2_1 {
            get {
                return ResourceManager.GetString("tutorial_machine_p2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như CHÀO MỪNG
        ///
        ///Ứng dụng này monitors, analyzes and reports sự hoạt động của máy.
        ///Hư hỏng ngày này ngăn chặn một sự xáo trộn trong tương lai.
        ///.
        /// </summary>
        internal static string tutorial_machineGroup_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chạm vào biểu tượng ở đầu kênh sẽ cho phép bạn điều chỉnh cài đặt đẩy..
        /// </summary>
        internal static string tutorial_machineGroup_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Giành độ lệch về vị trí chấp nhận được gọi là mục đích. Nó thay đổi khi có một vị trí mới.
        ///
        ///Tỷ lệ ở dưới cùng là giá trị trung bình trên toàn bộ nhóm máy..
        /// </summary>
        internal static string tutorial_machineGroup_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tình trạng máy ảnh ở cuối kênh.
        ///
        ///Ở đây, bạn có thể thấy màu nào máy đang sử dụng ngay..
        /// </summary>
        internal static string tutorial_machineGroup_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Độ lệch hay sự dao động của các giá trị xung quanh mục tiêu số hiển thị.
        ///
        ///Đánh giá báo cáo kỹ thuật bài kiểm tra trung bình khối lượng CM trên một khoảng thời gian chu kỳ cuối cùng. Nếu có niên sản xuất mới, giá trị độ lệch chuẩn bắt đầu tính toán mới..
        /// </summary>
        internal static string tutorial_processes_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Những mục tiêu đã đạt đến.
        ///
        ///Thước đo là phương pháp dây an toàn và nó sẽ cung cấp màu nền khi cần thiết. Có 3 phạm vi chấp nhận được. Cầm bút chỉ màu màu sẽ cho bạn biết giá trị phạm vi..
        /// </summary>
        internal static string tutorial_processes_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Số đầu tiên (trên)                                20.50
        ///
        ///Thử nghiệm trung bình khối lượng (số dưới)                        20,40.
        /// </summary>
        internal static string tutorial_processes_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như CHÀO MỪNG
        ///
        ///Ứng dụng này monitors, analyzes and reports sự hoạt động của máy.
        ///Hư hỏng ngày này ngăn chặn một sự xáo trộn trong tương lai.
        ///.
        /// </summary>
        internal static string tutorial_unit_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Sử dụng của ba tùy chọn thanh bên để lọc các báo cáo.                                    ( Trạng thái ,  giới thiệu ,  tùy chọn ).
        /// </summary>
        internal static string tutorial_unit_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chạm vào biểu tượng ở đầu kênh sẽ cho phép bạn điều chỉnh cài đặt đẩy..
        /// </summary>
        internal static string tutorial_unit_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Đầu tiên ở bên trái cho thời gian.                                                                             Giờ.
        ///
        ///Thứ hai ở bên trái cho việc lựa chọn thời gian.                                                Ngày, tuần, tháng hoặc năm.
        ///
        ///Thứ hai ở bên phải cho thời gian lựa chọn.                                                Tháng hoặc năm hoặc để các dự án.
        ///
        ///Thứ nhất để điều khiển bộ lọc từ.                                                Các loại báo cáo tùy chọn quan tâm.
        ///
        ///Đầu tiên ở bên phải cho bộ lọc đến.                                                Chọn đến thời gian quan tâm.
        ///
        ///Hộp nhỏ với một mũi tên giúp bạn cho thời gian đảo ngược..
        /// </summary>
        internal static string tutorial_unit_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Bộ lọc trạng thái                                            chấp nhận máy ảnh trạng thái.
        ///
        ///Trạng thái khóa cho phép bạn để xây dựng trạng thái tùy chỉnh từ các trạng thái thiết bị. Làm sạch chữ nút cho bạn biết rằng trạng thái bộ lọc đang hoạt động.
        /// </summary>
        internal static string tutorial_unit_p2_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Chạm vào biểu tượng trạng thái để bật cũng hoặc tắt máy ảnh trạng thái. Cài đặt các bộ lọc sẽ được quản lý trong vài giây..
        /// </summary>
        internal static string tutorial_unit_p2_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p2_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thay đổi ngôn ngữ                                            có thể được sửa đổi bất cứ lúc nào ở đây.
        ///
        ///Thông tin xác lập lại thiết bị                                            có thể được chọn trở lại trên các trang chào mừng.
        ///
        ///Thông tin bảo mật
        ///Thông tin về máy ảnh che chắn và thông tin cá nhân.
        /// </summary>
        internal static string tutorial_unit_p3_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hiển thị báo cáo                                            chấp nhận máy ảnh.
        ///
        ///Tình trạng máy                                            fallunterdrückung có thể được thay đổi trên này xem.
        /// </summary>
        internal static string tutorial_unit_p3_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hiển thị lỗi                                            chấp nhận máy ảnh.
        ///
        ///Tình trạng máy                                            fallunterdrückung không thể thay đổi ở chế độ xem này..
        /// </summary>
        internal static string tutorial_unit_p3_3 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thực tế:.
        /// </summary>
        internal static string unit_actual {
            get {
                return ResourceManager.GetString("unit_actual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Đơn vị tính (UL%).
        /// </summary>
        internal static string unit_ap {
            get {
                return ResourceManager.GetString("unit_ap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Gọi người liên hệ phát triển.
        /// </summary>
        internal static string unit_contact_call {
            get {
                return ResourceManager.GetString("unit_contact_call", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như HỦY.
        /// </summary>
        internal static string unit_contact_cancel {
            get {
                return ResourceManager.GetString("unit_contact_cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Liên hệ phát triển viên.
        /// </summary>
        internal static string unit_contact_chooseAction {
            get {
                return ResourceManager.GetString("unit_contact_chooseAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Nhắn tin cho người phát triển.
        /// </summary>
        internal static string unit_contact_mail {
            get {
                return ResourceManager.GetString("unit_contact_mail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hệ số.
        /// </summary>
        internal static string unit_e {
            get {
                return ResourceManager.GetString("unit_e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Hiệu suất sản xuất.
        /// </summary>
        internal static string unit_efficiency {
            get {
                return ResourceManager.GetString("unit_efficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Ghi năng lượng (P %).
        /// </summary>
        internal static string unit_energy {
            get {
                return ResourceManager.GetString("unit_energy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Lịch Sử.
        /// </summary>
        internal static string unit_history {
            get {
                return ResourceManager.GetString("unit_history", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Công nhân.
        /// </summary>
        internal static string unit_person {
            get {
                return ResourceManager.GetString("unit_person", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tập.
        /// </summary>
        internal static string unit_set {
            get {
                return ResourceManager.GetString("unit_set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tốc độ hiện tại.
        /// </summary>
        internal static string unit_sp {
            get {
                return ResourceManager.GetString("unit_sp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tình trạng.
        /// </summary>
        internal static string unit_status {
            get {
                return ResourceManager.GetString("unit_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Tình trạng:.
        /// </summary>
        internal static string unit_statusWithColon {
            get {
                return ResourceManager.GetString("unit_statusWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Mục tiêu:.
        /// </summary>
        internal static string unit_target {
            get {
                return ResourceManager.GetString("unit_target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu bản địa hóa chuỗi tương tự như Thời gian (T %).
        /// </summary>
        internal static string unit_tp {
            get {
                return ResourceManager.GetString("unit_tp", resourceCulture);
            }
        }
    }
}
