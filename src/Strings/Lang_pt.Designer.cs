namespace ObraVan.Strings {
    using System.Reflection;
    
    
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Lang_pt {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang_pt() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObraVan.Strings.Lang_pt", typeof(Lang_pt).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipado.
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
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro.
        /// </summary>
        internal static string alert_error {
            get {
                return ResourceManager.GetString("alert_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ok.
        /// </summary>
        internal static string alert_okay {
            get {
                return ResourceManager.GetString("alert_okay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Push Notifications couldn&apos;t be changed. Please make sure that you have an active internet connection and try again.
        /// </summary>
        internal static string alert_push_setting_change_failed {
            get {
                return ResourceManager.GetString("alert_push_setting_change_failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ok.
        /// </summary>
        internal static string alert_signUp_success_ok {
            get {
                return ResourceManager.GetString("alert_signUp_success_ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registrado com sucesso.
        /// </summary>
        internal static string alert_signUp_success_title {
            get {
                return ResourceManager.GetString("alert_signUp_success_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Seus dados de login não estão corretos. Faça login com seu nome de usuário e senha.
        /// </summary>
        internal static string alert_unauthorized_text {
            get {
                return ResourceManager.GetString("alert_unauthorized_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Por favor, faça login novamente.
        /// </summary>
        internal static string alert_unauthorized_title {
            get {
                return ResourceManager.GetString("alert_unauthorized_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Entendi.
        /// </summary>
        internal static string error_appstart_offline_ok {
            get {
                return ResourceManager.GetString("error_appstart_offline_ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Apenas alguns recursos estão disponíveis quando você não está conectado à internet.
        /// </summary>
        internal static string error_appstart_offline_text {
            get {
                return ResourceManager.GetString("error_appstart_offline_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Seu dispositivo não está conectado à internet.
        /// </summary>
        internal static string error_appstart_offline_title {
            get {
                return ResourceManager.GetString("error_appstart_offline_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Invalid data
        /// </summary>
        internal static string error_chart_invalid_data {
            get {
                return ResourceManager.GetString("error_chart_invalid_data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro de login
        ///Nome de usuário e/ou senha incorretos.
        ///.
        /// </summary>
        internal static string error_login_invalidCredentials {
            get {
                return ResourceManager.GetString("error_login_invalidCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Solicitação falhou.
        /// </summary>
        internal static string error_request_fail {
            get {
                return ResourceManager.GetString("error_request_fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao registrar máquina.
        /// </summary>
        internal static string error_signUp_addUnit {
            get {
                return ResourceManager.GetString("error_signUp_addUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O email já está em uso. Por favor, escolha outro email.
        /// </summary>
        internal static string error_signUp_emailUnavailable {
            get {
                return ResourceManager.GetString("error_signUp_emailUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Por favor, complete o formulário de registro.
        /// </summary>
        internal static string error_signUp_formInvalid {
            get {
                return ResourceManager.GetString("error_signUp_formInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Um ou mais códigos inseridos são inválidos.. Se você é um usuário existente, faça login agora e registre sua máquina na página inicial do aplicativo..
        /// </summary>
        internal static string error_signUp_invalidUnitCodes {
            get {
                return ResourceManager.GetString("error_signUp_invalidUnitCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro de registro: 
        ///
        ///A Senha deve ter no mínimo 8 caracteres, incluindo uma letra e número..
        /// </summary>
        internal static string error_signUp_passwordInvalid {
            get {
                return ResourceManager.GetString("error_signUp_passwordInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro de registro: 
        ///
        ///Senhas não batem.
        ///.
        /// </summary>
        internal static string error_signUp_passwordNotMatching {
            get {
                return ResourceManager.GetString("error_signUp_passwordNotMatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro de registro: 
        ///
        ///O nome de usuário deve ter entre 4 e 12 caracteres..
        /// </summary>
        internal static string error_signUp_usernameInvalid {
            get {
                return ResourceManager.GetString("error_signUp_usernameInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nome de usuário já está em uso. Por favor, escolha outro nome de usuário..
        /// </summary>
        internal static string error_signUp_usernameUnavailable {
            get {
                return ResourceManager.GetString("error_signUp_usernameUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Imagem não pode ser carregada. Por favor, tente novamente mais tarde..
        /// </summary>
        internal static string exception_signUp_loadingPicture {
            get {
                return ResourceManager.GetString("exception_signUp_loadingPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sobre.
        /// </summary>
        internal static string home_about {
            get {
                return ResourceManager.GetString("home_about", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Português.
        /// </summary>
        internal static string home_lang {
            get {
                return ResourceManager.GetString("home_lang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Privacidade.
        /// </summary>
        internal static string home_privacy {
            get {
                return ResourceManager.GetString("home_privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Notificações.
        /// </summary>
        internal static string home_push {
            get {
                return ResourceManager.GetString("home_push", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Legenda de status.
        /// </summary>
        internal static string home_statusKey {
            get {
                return ResourceManager.GetString("home_statusKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        internal static string langDialog_cancel {
            get {
                return ResourceManager.GetString("langDialog_cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecionar Idioma.
        /// </summary>
        internal static string langDialog_title {
            get {
                return ResourceManager.GetString("langDialog_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Login.
        /// </summary>
        internal static string login_login {
            get {
                return ResourceManager.GetString("login_login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Senha.
        /// </summary>
        internal static string login_password {
            get {
                return ResourceManager.GetString("login_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registrar-se.
        /// </summary>
        internal static string login_signUp {
            get {
                return ResourceManager.GetString("login_signUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nome de Usuário.
        /// </summary>
        internal static string login_username {
            get {
                return ResourceManager.GetString("login_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sobre.
        /// </summary>
        internal static string nav_about {
            get {
                return ResourceManager.GetString("nav_about", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Desconectado da máquina.
        /// </summary>
        internal static string nav_disconnected {
            get {
                return ResourceManager.GetString("nav_disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registro de falhas.
        /// </summary>
        internal static string nav_faultLog {
            get {
                return ResourceManager.GetString("nav_faultLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Última atualização.
        /// </summary>
        internal static string nav_lastUpdate {
            get {
                return ResourceManager.GetString("nav_lastUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não há dados off-line.
        /// </summary>
        internal static string nav_offline {
            get {
                return ResourceManager.GetString("nav_offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Privacidade.
        /// </summary>
        internal static string nav_privacy {
            get {
                return ResourceManager.GetString("nav_privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Notificações.
        /// </summary>
        internal static string nav_push {
            get {
                return ResourceManager.GetString("nav_push", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Legenda de status.
        /// </summary>
        internal static string nav_statusKey {
            get {
                return ResourceManager.GetString("nav_statusKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O uso de dados para envio de filtros dos gráficos é contabilizado como internet móvel. A troca de dados não contém dados pessoais (espaços para texto livre / observações) ou códigos de identificação.
        /// </summary>
        internal static string privacy_tracking {
            get {
                return ResourceManager.GetString("privacy_tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a As notificações push são desativadas por causa de configuração de segurança ou filtro familiar. Para ativar as notificações vá para
        ///Configurações &gt; Geral &gt; Restrições, desative filtros e habilite as notificações para Elvovio machineData..
        /// </summary>
        internal static string push_goto_settings {
            get {
                return ResourceManager.GetString("push_goto_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecionar notificação para.
        /// </summary>
        internal static string push_level {
            get {
                return ResourceManager.GetString("push_level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Meus grupos de máquinas.
        /// </summary>
        internal static string push_level_group {
            get {
                return ResourceManager.GetString("push_level_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Minhas máquinas.
        /// </summary>
        internal static string push_level_machine {
            get {
                return ResourceManager.GetString("push_level_machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Minhas unidades.
        /// </summary>
        internal static string push_level_unit {
            get {
                return ResourceManager.GetString("push_level_unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Intervalo.
        /// </summary>
        internal static string push_period {
            get {
                return ResourceManager.GetString("push_period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mesmo dia, cada 12 horas.
        /// </summary>
        internal static string push_period_H12 {
            get {
                return ResourceManager.GetString("push_period_H12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mesmo dia, cada 2 horas.
        /// </summary>
        internal static string push_period_H2 {
            get {
                return ResourceManager.GetString("push_period_H2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Todos os dias.
        /// </summary>
        internal static string push_period_H24 {
            get {
                return ResourceManager.GetString("push_period_H24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mesmo dia, cada 4 horas.
        /// </summary>
        internal static string push_period_H4 {
            get {
                return ResourceManager.GetString("push_period_H4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mesmo dia, cada hora.
        /// </summary>
        internal static string push_period_H8 {
            get {
                return ResourceManager.GetString("push_period_H8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registrar outra máquina.
        /// </summary>
        internal static string signUp_addUnit {
            get {
                return ResourceManager.GetString("signUp_addUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        internal static string signUp_cancel {
            get {
                return ResourceManager.GetString("signUp_cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecionar Idioma.
        /// </summary>
        internal static string signUp_changeLanguage {
            get {
                return ResourceManager.GetString("signUp_changeLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecionar Ação.
        /// </summary>
        internal static string signUp_chooseAction {
            get {
                return ResourceManager.GetString("signUp_chooseAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Confirmar Senha.
        /// </summary>
        internal static string signUp_confirmPass {
            get {
                return ResourceManager.GetString("signUp_confirmPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a E-mail.
        /// </summary>
        internal static string signUp_email {
            get {
                return ResourceManager.GetString("signUp_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Português.
        /// </summary>
        internal static string signUp_language {
            get {
                return ResourceManager.GetString("signUp_language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Senha.
        /// </summary>
        internal static string signUp_password {
            get {
                return ResourceManager.GetString("signUp_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Telefone.
        /// </summary>
        internal static string signUp_phone {
            get {
                return ResourceManager.GetString("signUp_phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Galeria.
        /// </summary>
        internal static string signUp_pickGallery {
            get {
                return ResourceManager.GetString("signUp_pickGallery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registrar máquina.
        /// </summary>
        internal static string signUp_registerUnit {
            get {
                return ResourceManager.GetString("signUp_registerUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registro.
        /// </summary>
        internal static string signUp_signUp {
            get {
                return ResourceManager.GetString("signUp_signUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Tirar foto.
        /// </summary>
        internal static string signUp_takePhoto {
            get {
                return ResourceManager.GetString("signUp_takePhoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Códigos de máquinas.
        /// </summary>
        internal static string signUp_unitCode {
            get {
                return ResourceManager.GetString("signUp_unitCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nome de Usuário.
        /// </summary>
        internal static string signUp_username {
            get {
                return ResourceManager.GetString("signUp_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Automático.
        /// </summary>
        internal static string statusKey_automatic {
            get {
                return ResourceManager.GetString("statusKey_automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Perturbação.
        /// </summary>
        internal static string statusKey_disruption {
            get {
                return ResourceManager.GetString("statusKey_disruption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Estado de Operação.
        /// </summary>
        internal static string statusKey_headline {
            get {
                return ResourceManager.GetString("statusKey_headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Parada Manual.
        /// </summary>
        internal static string statusKey_manualStop {
            get {
                return ResourceManager.GetString("statusKey_manualStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Manutenção.
        /// </summary>
        internal static string statusKey_service {
            get {
                return ResourceManager.GetString("statusKey_service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Desligado.
        /// </summary>
        internal static string statusKey_shutdown {
            get {
                return ResourceManager.GetString("statusKey_shutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Dia.
        /// </summary>
        internal static string timebar_day {
            get {
                return ResourceManager.GetString("timebar_day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Hora.
        /// </summary>
        internal static string timebar_hour {
            get {
                return ResourceManager.GetString("timebar_hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mês.
        /// </summary>
        internal static string timebar_month {
            get {
                return ResourceManager.GetString("timebar_month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Semana.
        /// </summary>
        internal static string timebar_week {
            get {
                return ResourceManager.GetString("timebar_week", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Continuar.
        /// </summary>
        internal static string tutorial_continue {
            get {
                return ResourceManager.GetString("tutorial_continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Concluído.
        /// </summary>
        internal static string tutorial_done {
            get {
                return ResourceManager.GetString("tutorial_done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Conhecendo o aplicativo Elvovio machineData é simples e divertido.
        /// </summary>
        internal static string tutorial_headline {
            get {
                return ResourceManager.GetString("tutorial_headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Suas máquinas estão agrupadas por unidade no topo, também mostra o status atual relacionado a sua saúde, nível de produção, eficiência e produtividade.
        /// </summary>
        internal static string tutorial_machine_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Os detalhes incluem estados de produção no tempo, produção e estatísticas de energia selecionáveis.
        /// </summary>
        internal static string tutorial_machine_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione um ponto no gráfico para obter uma informação mais detalhada..
        /// </summary>
        internal static string tutorial_machine_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_machine_p1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Serviços sem ligações aos dados da máquina podem ser acessados na parte inferior, departamento de assistência técnica pode ser contactado a qualquer momento e cadernos de falhas são diretamente exibidos quando disponíveis..
        /// </summary>
        internal static string tutorial_machine_p2_1 {
            get {
                return ResourceManager.GetString("tutorial_machine_p2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Suas máquinas estão agrupadas por grupo no topo. Estas são relacionadas por sua saúde / desempenho.
        /// </summary>
        internal static string tutorial_machineGroup_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Na parte inferior da tela você encontrará os serviços de assistência técnica sem conexão com os dados da máquina.
        /// </summary>
        internal static string tutorial_machineGroup_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Toque no grupo para ir para a visão geral do grupo de máquinas e abrir mais serviços.
        /// </summary>
        internal static string tutorial_machineGroup_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Entre em contato com o serviço de assistência técnica sempre que precisar e veja logs de falhas relevantes.
        /// </summary>
        internal static string tutorial_machineGroup_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_machineGroup_p1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O Círculo colorido representante do grupo de máquinas lhe dar uma sensação boa ou ruim das máquinas no grupo..
        /// </summary>
        internal static string tutorial_processes_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Processos recentes podem ser detectados por um número branco em um fundo preto no canto superior direito da máquina. Não clique nas máquinas se você não é capaz de evitar danos em pessoas ou objetos..
        /// </summary>
        internal static string tutorial_processes_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa a cadeia de caracteres localizada com a chave tutorial_processes_p1_3.
        /// </summary>
        internal static string tutorial_processes_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_processes_p1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Para manter a produção, ineficiência e consumo de energia sob controle, defina metas adicionais que você está perseguindo para a produção. Múltiplos intervalos de tempo podem ser passados para todas medidas feitas..
        /// </summary>
        internal static string tutorial_unit_p1_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Todas as máquinas conectadas à unidade estão resumidas no topo, incluindo status de produção, nível de saúde e status de produtividade..
        /// </summary>
        internal static string tutorial_unit_p1_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Detalhes estarão disponíveis para o status de saúde e de produtividade selecionado. Isto também inclui uma sobrecarga de estados de operação e um histórico de registro..
        /// </summary>
        internal static string tutorial_unit_p1_3 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione um ponto no gráfico para obter uma informação mais detalhada..
        /// </summary>
        internal static string tutorial_unit_p1_4 {
            get {
                return ResourceManager.GetString("tutorial_unit_p1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você pode se inscrever para contratos de serviço individual, entrar em contato com nosso departamento de atendimento ou inspecionar registros de falhas..
        /// </summary>
        internal static string tutorial_unit_p2_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Por razões de segurança dos dados você pode ver um registro de falhas com no máximo 30 dias de antiguidade..
        /// </summary>
        internal static string tutorial_unit_p2_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p2_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Quando uma descrição da falha foi detectada uma descrição é adicionada à seção inferior..
        /// </summary>
        internal static string tutorial_unit_p3_1 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Uma descrição de falha pode ser detectada.
        /// </summary>
        internal static string tutorial_unit_p3_2 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Esses dados são refrescados aproximadamente a cada 15 minutos. Se você agora selecionar outra máquina da lista acima ela será bloqueada para solicitar os novos dados e para que os dados estejam disponíveis..
        /// </summary>
        internal static string tutorial_unit_p3_3 {
            get {
                return ResourceManager.GetString("tutorial_unit_p3_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Atual.
        /// </summary>
        internal static string unit_actual {
            get {
                return ResourceManager.GetString("unit_actual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ANS (%):.
        /// </summary>
        internal static string unit_ap {
            get {
                return ResourceManager.GetString("unit_ap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ligar.
        /// </summary>
        internal static string unit_contact_call {
            get {
                return ResourceManager.GetString("unit_contact_call", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        internal static string unit_contact_cancel {
            get {
                return ResourceManager.GetString("unit_contact_cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecionar Ação.
        /// </summary>
        internal static string unit_contact_chooseAction {
            get {
                return ResourceManager.GetString("unit_contact_chooseAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Email.
        /// </summary>
        internal static string unit_contact_mail {
            get {
                return ResourceManager.GetString("unit_contact_mail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a EB (%):.
        /// </summary>
        internal static string unit_e {
            get {
                return ResourceManager.GetString("unit_e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Eficiência.
        /// </summary>
        internal static string unit_efficiency {
            get {
                return ResourceManager.GetString("unit_efficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Energia Elétrica.
        /// </summary>
        internal static string unit_energy {
            get {
                return ResourceManager.GetString("unit_energy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Histórico de falhas:.
        /// </summary>
        internal static string unit_history {
            get {
                return ResourceManager.GetString("unit_history", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Pessoa: .
        /// </summary>
        internal static string unit_person {
            get {
                return ResourceManager.GetString("unit_person", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Definido.
        /// </summary>
        internal static string unit_set {
            get {
                return ResourceManager.GetString("unit_set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SP (g/min):.
        /// </summary>
        internal static string unit_sp {
            get {
                return ResourceManager.GetString("unit_sp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Estado.
        /// </summary>
        internal static string unit_status {
            get {
                return ResourceManager.GetString("unit_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Estado:.
        /// </summary>
        internal static string unit_statusWithColon {
            get {
                return ResourceManager.GetString("unit_statusWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Objetivo.
        /// </summary>
        internal static string unit_target {
            get {
                return ResourceManager.GetString("unit_target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TP (%):.
        /// </summary>
        internal static string unit_tp {
            get {
                return ResourceManager.GetString("unit_tp", resourceCulture);
            }
        }
    }
}
