namespace MoDel.Resx {
    /// <summary>
    ///   Een sterk getypt resourcebestand voor het zoeken van gelokaliseerde tekenreeksen.
    /// </summary>
    // Dit class is automatisch gegenereerd door de klasse StronglyTypedResourceBuilder
    // -klasse via een hulpprogramma zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, moet u het .ResX-bestand bewerken en
    // vervolgens ResGen opnieuw uitvoeren met de optie /str van opnieuw project maken,
    // of u moet het VS-project opnieuw maken.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TextResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TextResources() {
        }
        
        /// <summary>
        ///   Retourneert de in deze klasse veelgebruikte ResourceManager-instantie.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MoDel.Resx.TextResources", typeof(TextResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige draad voor alle
        ///   resourcezoekbewerkingen met behulp van deze sterk getypte resourceklasse.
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
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AccountDeletion.
        /// </summary>
        internal static string AccountDeletion {
            get {
                return ResourceManager.GetString("AccountDeletion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam AccountDeletionMessage.
        /// </summary>
        internal static string AccountDeletionMessage {
            get {
                return ResourceManager.GetString("AccountDeletionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam action_settings.
        /// </summary>
        internal static string action_settings {
            get {
                return ResourceManager.GetString("action_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam activate.
        /// </summary>
        internal static string activate {
            get {
                return ResourceManager.GetString("activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam activate_tracking.
        /// </summary>
        internal static string activate_tracking {
            get {
                return ResourceManager.GetString("activate_tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam active_caps.
        /// </summary>
        internal static string active_caps {
            get {
                return ResourceManager.GetString("active_caps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam activeJobsWarning.
        /// </summary>
        internal static string activeJobsWarning {
            get {
                return ResourceManager.GetString("activeJobsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_comment.
        /// </summary>
        internal static string add_comment {
            get {
                return ResourceManager.GetString("add_comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_new_vehicle.
        /// </summary>
        internal static string add_new_vehicle {
            get {
                return ResourceManager.GetString("add_new_vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_new_vehicle_.
        /// </summary>
        internal static string add_new_vehicle_ {
            get {
                return ResourceManager.GetString("add_new_vehicle_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_new_vehicle_lower.
        /// </summary>
        internal static string add_new_vehicle_lower {
            get {
                return ResourceManager.GetString("add_new_vehicle_lower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_photo.
        /// </summary>
        internal static string add_photo {
            get {
                return ResourceManager.GetString("add_photo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_photo_upper.
        /// </summary>
        internal static string add_photo_upper {
            get {
                return ResourceManager.GetString("add_photo_upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam add_vehicle.
        /// </summary>
        internal static string add_vehicle {
            get {
                return ResourceManager.GetString("add_vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam app_name_diagnostic.
        /// </summary>
        internal static string app_name_diagnostic {
            get {
                return ResourceManager.GetString("app_name_diagnostic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam app_update_available.
        /// </summary>
        internal static string app_update_available {
            get {
                return ResourceManager.GetString("app_update_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam app_ver.
        /// </summary>
        internal static string app_ver {
            get {
                return ResourceManager.GetString("app_ver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam application_status.
        /// </summary>
        internal static string application_status {
            get {
                return ResourceManager.GetString("application_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam application_version.
        /// </summary>
        internal static string application_version {
            get {
                return ResourceManager.GetString("application_version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam are_you_signing_for_this_vehicle_on_behalf_of_someone_else_.
        /// </summary>
        internal static string are_you_signing_for_this_vehicle_on_behalf_of_someone_else_ {
            get {
                return ResourceManager.GetString("are_you_signing_for_this_vehicle_on_behalf_of_someone_else_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam area_contains_no_damages.
        /// </summary>
        internal static string area_contains_no_damages {
            get {
                return ResourceManager.GetString("area_contains_no_damages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam assigned_documents.
        /// </summary>
        internal static string assigned_documents {
            get {
                return ResourceManager.GetString("assigned_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam background_location_tracking_disabled.
        /// </summary>
        internal static string background_location_tracking_disabled {
            get {
                return ResourceManager.GetString("background_location_tracking_disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam battery_data_usage.
        /// </summary>
        internal static string battery_data_usage {
            get {
                return ResourceManager.GetString("battery_data_usage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_back.
        /// </summary>
        internal static string btn_back {
            get {
                return ResourceManager.GetString("btn_back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_close.
        /// </summary>
        internal static string btn_close {
            get {
                return ResourceManager.GetString("btn_close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_copy_damages.
        /// </summary>
        internal static string btn_copy_damages {
            get {
                return ResourceManager.GetString("btn_copy_damages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_done.
        /// </summary>
        internal static string btn_done {
            get {
                return ResourceManager.GetString("btn_done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_finish.
        /// </summary>
        internal static string btn_finish {
            get {
                return ResourceManager.GetString("btn_finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_get_vehicle.
        /// </summary>
        internal static string btn_get_vehicle {
            get {
                return ResourceManager.GetString("btn_get_vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_login.
        /// </summary>
        internal static string btn_login {
            get {
                return ResourceManager.GetString("btn_login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_next.
        /// </summary>
        internal static string btn_next {
            get {
                return ResourceManager.GetString("btn_next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_no.
        /// </summary>
        internal static string btn_no {
            get {
                return ResourceManager.GetString("btn_no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_skip.
        /// </summary>
        internal static string btn_skip {
            get {
                return ResourceManager.GetString("btn_skip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_start.
        /// </summary>
        internal static string btn_start {
            get {
                return ResourceManager.GetString("btn_start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam btn_yes.
        /// </summary>
        internal static string btn_yes {
            get {
                return ResourceManager.GetString("btn_yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam by_with_colon.
        /// </summary>
        internal static string by_with_colon {
            get {
                return ResourceManager.GetString("by_with_colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam cancel.
        /// </summary>
        internal static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam cc.
        /// </summary>
        internal static string cc {
            get {
                return ResourceManager.GetString("cc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam cc_optional.
        /// </summary>
        internal static string cc_optional {
            get {
                return ResourceManager.GetString("cc_optional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam chassis_number.
        /// </summary>
        internal static string chassis_number {
            get {
                return ResourceManager.GetString("chassis_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam check.
        /// </summary>
        internal static string check {
            get {
                return ResourceManager.GetString("check", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam check_gps_tracking.
        /// </summary>
        internal static string check_gps_tracking {
            get {
                return ResourceManager.GetString("check_gps_tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam check_internet_connection.
        /// </summary>
        internal static string check_internet_connection {
            get {
                return ResourceManager.GetString("check_internet_connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam clear.
        /// </summary>
        internal static string clear {
            get {
                return ResourceManager.GetString("clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam clear_signature.
        /// </summary>
        internal static string clear_signature {
            get {
                return ResourceManager.GetString("clear_signature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam clear_signature_upper.
        /// </summary>
        internal static string clear_signature_upper {
            get {
                return ResourceManager.GetString("clear_signature_upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam close.
        /// </summary>
        internal static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam close_form_confirm.
        /// </summary>
        internal static string close_form_confirm {
            get {
                return ResourceManager.GetString("close_form_confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam collection_address.
        /// </summary>
        internal static string collection_address {
            get {
                return ResourceManager.GetString("collection_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam collection_contact.
        /// </summary>
        internal static string collection_contact {
            get {
                return ResourceManager.GetString("collection_contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam collection_postcode.
        /// </summary>
        internal static string collection_postcode {
            get {
                return ResourceManager.GetString("collection_postcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam collection_telephone.
        /// </summary>
        internal static string collection_telephone {
            get {
                return ResourceManager.GetString("collection_telephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam collection_telephone2.
        /// </summary>
        internal static string collection_telephone2 {
            get {
                return ResourceManager.GetString("collection_telephone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam color.
        /// </summary>
        internal static string color {
            get {
                return ResourceManager.GetString("color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam company_name.
        /// </summary>
        internal static string company_name {
            get {
                return ResourceManager.GetString("company_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam complete_form_confirm.
        /// </summary>
        internal static string complete_form_confirm {
            get {
                return ResourceManager.GetString("complete_form_confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam completed.
        /// </summary>
        internal static string completed {
            get {
                return ResourceManager.GetString("completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam compressing_data_.
        /// </summary>
        internal static string compressing_data_ {
            get {
                return ResourceManager.GetString("compressing_data_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam compressing_error.
        /// </summary>
        internal static string compressing_error {
            get {
                return ResourceManager.GetString("compressing_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam confirm.
        /// </summary>
        internal static string confirm {
            get {
                return ResourceManager.GetString("confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam confirm_few_incomplete_documents.
        /// </summary>
        internal static string confirm_few_incomplete_documents {
            get {
                return ResourceManager.GetString("confirm_few_incomplete_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam confirm_many_incomplete_documents.
        /// </summary>
        internal static string confirm_many_incomplete_documents {
            get {
                return ResourceManager.GetString("confirm_many_incomplete_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam confirm_single_incomplete_document.
        /// </summary>
        internal static string confirm_single_incomplete_document {
            get {
                return ResourceManager.GetString("confirm_single_incomplete_document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam confirm_your_pin_code.
        /// </summary>
        internal static string confirm_your_pin_code {
            get {
                return ResourceManager.GetString("confirm_your_pin_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam confirmation.
        /// </summary>
        internal static string confirmation {
            get {
                return ResourceManager.GetString("confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam copy_damages.
        /// </summary>
        internal static string copy_damages {
            get {
                return ResourceManager.GetString("copy_damages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam copy_damages_confirmation.
        /// </summary>
        internal static string copy_damages_confirmation {
            get {
                return ResourceManager.GetString("copy_damages_confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam copy_data.
        /// </summary>
        internal static string copy_data {
            get {
                return ResourceManager.GetString("copy_data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam copy_data_replace_values_message.
        /// </summary>
        internal static string copy_data_replace_values_message {
            get {
                return ResourceManager.GetString("copy_data_replace_values_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam copying_data.
        /// </summary>
        internal static string copying_data {
            get {
                return ResourceManager.GetString("copying_data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam current.
        /// </summary>
        internal static string current {
            get {
                return ResourceManager.GetString("current", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam customer.
        /// </summary>
        internal static string customer {
            get {
                return ResourceManager.GetString("customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam damages_.
        /// </summary>
        internal static string damages_ {
            get {
                return ResourceManager.GetString("damages_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam data_error.
        /// </summary>
        internal static string data_error {
            get {
                return ResourceManager.GetString("data_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam data_size.
        /// </summary>
        internal static string data_size {
            get {
                return ResourceManager.GetString("data_size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam data_storage.
        /// </summary>
        internal static string data_storage {
            get {
                return ResourceManager.GetString("data_storage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam database.
        /// </summary>
        internal static string database {
            get {
                return ResourceManager.GetString("database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam decline.
        /// </summary>
        internal static string decline {
            get {
                return ResourceManager.GetString("decline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delete.
        /// </summary>
        internal static string delete {
            get {
                return ResourceManager.GetString("delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam DeleteAccount.
        /// </summary>
        internal static string DeleteAccount {
            get {
                return ResourceManager.GetString("DeleteAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam deliveries.
        /// </summary>
        internal static string deliveries {
            get {
                return ResourceManager.GetString("deliveries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_address.
        /// </summary>
        internal static string delivery_address {
            get {
                return ResourceManager.GetString("delivery_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_agent.
        /// </summary>
        internal static string delivery_agent {
            get {
                return ResourceManager.GetString("delivery_agent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_contact.
        /// </summary>
        internal static string delivery_contact {
            get {
                return ResourceManager.GetString("delivery_contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_contact_.
        /// </summary>
        internal static string delivery_contact_ {
            get {
                return ResourceManager.GetString("delivery_contact_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_drivers_mobile.
        /// </summary>
        internal static string delivery_drivers_mobile {
            get {
                return ResourceManager.GetString("delivery_drivers_mobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_drivers_name.
        /// </summary>
        internal static string delivery_drivers_name {
            get {
                return ResourceManager.GetString("delivery_drivers_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_postcode.
        /// </summary>
        internal static string delivery_postcode {
            get {
                return ResourceManager.GetString("delivery_postcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_remove_confirmation.
        /// </summary>
        internal static string delivery_remove_confirmation {
            get {
                return ResourceManager.GetString("delivery_remove_confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_telephone.
        /// </summary>
        internal static string delivery_telephone {
            get {
                return ResourceManager.GetString("delivery_telephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam delivery_telephone2.
        /// </summary>
        internal static string delivery_telephone2 {
            get {
                return ResourceManager.GetString("delivery_telephone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam derivative.
        /// </summary>
        internal static string derivative {
            get {
                return ResourceManager.GetString("derivative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam device_id.
        /// </summary>
        internal static string device_id {
            get {
                return ResourceManager.GetString("device_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam device_no.
        /// </summary>
        internal static string device_no {
            get {
                return ResourceManager.GetString("device_no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam diagnostics.
        /// </summary>
        internal static string diagnostics {
            get {
                return ResourceManager.GetString("diagnostics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam disabled_tracking.
        /// </summary>
        internal static string disabled_tracking {
            get {
                return ResourceManager.GetString("disabled_tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_completed.
        /// </summary>
        internal static string document_status_completed {
            get {
                return ResourceManager.GetString("document_status_completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_confirmed.
        /// </summary>
        internal static string document_status_confirmed {
            get {
                return ResourceManager.GetString("document_status_confirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_editing.
        /// </summary>
        internal static string document_status_editing {
            get {
                return ResourceManager.GetString("document_status_editing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_error_resending.
        /// </summary>
        internal static string document_status_error_resending {
            get {
                return ResourceManager.GetString("document_status_error_resending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_get_confirmation.
        /// </summary>
        internal static string document_status_get_confirmation {
            get {
                return ResourceManager.GetString("document_status_get_confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_new.
        /// </summary>
        internal static string document_status_new {
            get {
                return ResourceManager.GetString("document_status_new", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_rejected.
        /// </summary>
        internal static string document_status_rejected {
            get {
                return ResourceManager.GetString("document_status_rejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_sending.
        /// </summary>
        internal static string document_status_sending {
            get {
                return ResourceManager.GetString("document_status_sending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_sending_pictures.
        /// </summary>
        internal static string document_status_sending_pictures {
            get {
                return ResourceManager.GetString("document_status_sending_pictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam document_status_sent.
        /// </summary>
        internal static string document_status_sent {
            get {
                return ResourceManager.GetString("document_status_sent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam documents_title.
        /// </summary>
        internal static string documents_title {
            get {
                return ResourceManager.GetString("documents_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam download.
        /// </summary>
        internal static string download {
            get {
                return ResourceManager.GetString("download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam driver.
        /// </summary>
        internal static string driver {
            get {
                return ResourceManager.GetString("driver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam driver_recorded_details.
        /// </summary>
        internal static string driver_recorded_details {
            get {
                return ResourceManager.GetString("driver_recorded_details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam edit_notes.
        /// </summary>
        internal static string edit_notes {
            get {
                return ResourceManager.GetString("edit_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam email_address.
        /// </summary>
        internal static string email_address {
            get {
                return ResourceManager.GetString("email_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam enable_location.
        /// </summary>
        internal static string enable_location {
            get {
                return ResourceManager.GetString("enable_location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam end_user_company.
        /// </summary>
        internal static string end_user_company {
            get {
                return ResourceManager.GetString("end_user_company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam enter_notes.
        /// </summary>
        internal static string enter_notes {
            get {
                return ResourceManager.GetString("enter_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_damage_photo_capture_failed.
        /// </summary>
        internal static string err_damage_photo_capture_failed {
            get {
                return ResourceManager.GetString("err_damage_photo_capture_failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_email_empty.
        /// </summary>
        internal static string err_email_empty {
            get {
                return ResourceManager.GetString("err_email_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_email_incorrect.
        /// </summary>
        internal static string err_email_incorrect {
            get {
                return ResourceManager.GetString("err_email_incorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_mandatory_field_not_filled.
        /// </summary>
        internal static string err_mandatory_field_not_filled {
            get {
                return ResourceManager.GetString("err_mandatory_field_not_filled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_numeric_field_required.
        /// </summary>
        internal static string err_numeric_field_required {
            get {
                return ResourceManager.GetString("err_numeric_field_required", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_only_integers_allowed.
        /// </summary>
        internal static string err_only_integers_allowed {
            get {
                return ResourceManager.GetString("err_only_integers_allowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_signature_required.
        /// </summary>
        internal static string err_signature_required {
            get {
                return ResourceManager.GetString("err_signature_required", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam err_value_to_long.
        /// </summary>
        internal static string err_value_to_long {
            get {
                return ResourceManager.GetString("err_value_to_long", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error.
        /// </summary>
        internal static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error_copy_damages.
        /// </summary>
        internal static string error_copy_damages {
            get {
                return ResourceManager.GetString("error_copy_damages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error_getting_profile.
        /// </summary>
        internal static string error_getting_profile {
            get {
                return ResourceManager.GetString("error_getting_profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error_login.
        /// </summary>
        internal static string error_login {
            get {
                return ResourceManager.GetString("error_login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error_missing_signature.
        /// </summary>
        internal static string error_missing_signature {
            get {
                return ResourceManager.GetString("error_missing_signature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error_permissions_not_granted.
        /// </summary>
        internal static string error_permissions_not_granted {
            get {
                return ResourceManager.GetString("error_permissions_not_granted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam error_remove_vehicle.
        /// </summary>
        internal static string error_remove_vehicle {
            get {
                return ResourceManager.GetString("error_remove_vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam errors.
        /// </summary>
        internal static string errors {
            get {
                return ResourceManager.GetString("errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam EU.
        /// </summary>
        internal static string EU {
            get {
                return ResourceManager.GetString("EU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam exit.
        /// </summary>
        internal static string exit {
            get {
                return ResourceManager.GetString("exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam external_sd_card.
        /// </summary>
        internal static string external_sd_card {
            get {
                return ResourceManager.GetString("external_sd_card", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam final_page.
        /// </summary>
        internal static string final_page {
            get {
                return ResourceManager.GetString("final_page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam getting_information.
        /// </summary>
        internal static string getting_information {
            get {
                return ResourceManager.GetString("getting_information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam hint_cc.
        /// </summary>
        internal static string hint_cc {
            get {
                return ResourceManager.GetString("hint_cc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam hint_customer_email.
        /// </summary>
        internal static string hint_customer_email {
            get {
                return ResourceManager.GetString("hint_customer_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam hint_customer_name.
        /// </summary>
        internal static string hint_customer_name {
            get {
                return ResourceManager.GetString("hint_customer_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam hint_person_name.
        /// </summary>
        internal static string hint_person_name {
            get {
                return ResourceManager.GetString("hint_person_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam history_activity_notes.
        /// </summary>
        internal static string history_activity_notes {
            get {
                return ResourceManager.GetString("history_activity_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam home.
        /// </summary>
        internal static string home {
            get {
                return ResourceManager.GetString("home", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam home_first_upper.
        /// </summary>
        internal static string home_first_upper {
            get {
                return ResourceManager.GetString("home_first_upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam i_agree_to_the_conditions_of_the_return_vehicle_as_detailed.
        /// </summary>
        internal static string i_agree_to_the_conditions_of_the_return_vehicle_as_detailed {
            get {
                return ResourceManager.GetString("i_agree_to_the_conditions_of_the_return_vehicle_as_detailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam in_progress.
        /// </summary>
        internal static string in_progress {
            get {
                return ResourceManager.GetString("in_progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam incorrect_details_please_try_again_.
        /// </summary>
        internal static string incorrect_details_please_try_again_ {
            get {
                return ResourceManager.GetString("incorrect_details_please_try_again_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam inspection.
        /// </summary>
        internal static string inspection {
            get {
                return ResourceManager.GetString("inspection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam inspection_address.
        /// </summary>
        internal static string inspection_address {
            get {
                return ResourceManager.GetString("inspection_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam inspection_name.
        /// </summary>
        internal static string inspection_name {
            get {
                return ResourceManager.GetString("inspection_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam inspection_postcode.
        /// </summary>
        internal static string inspection_postcode {
            get {
                return ResourceManager.GetString("inspection_postcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam inspection_telephone.
        /// </summary>
        internal static string inspection_telephone {
            get {
                return ResourceManager.GetString("inspection_telephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam inspection_telephone2.
        /// </summary>
        internal static string inspection_telephone2 {
            get {
                return ResourceManager.GetString("inspection_telephone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam internal_sd_card.
        /// </summary>
        internal static string internal_sd_card {
            get {
                return ResourceManager.GetString("internal_sd_card", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam internet.
        /// </summary>
        internal static string internet {
            get {
                return ResourceManager.GetString("internet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam internet_connection_with_space.
        /// </summary>
        internal static string internet_connection_with_space {
            get {
                return ResourceManager.GetString("internet_connection_with_space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam job_provider_notes.
        /// </summary>
        internal static string job_provider_notes {
            get {
                return ResourceManager.GetString("job_provider_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam jobActivationWarning.
        /// </summary>
        internal static string jobActivationWarning {
            get {
                return ResourceManager.GetString("jobActivationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam keep_job.
        /// </summary>
        internal static string keep_job {
            get {
                return ResourceManager.GetString("keep_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam later.
        /// </summary>
        internal static string later {
            get {
                return ResourceManager.GetString("later", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam lease_name_.
        /// </summary>
        internal static string lease_name_ {
            get {
                return ResourceManager.GetString("lease_name_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam leaselink_job_notes.
        /// </summary>
        internal static string leaselink_job_notes {
            get {
                return ResourceManager.GetString("leaselink_job_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam listed_damages.
        /// </summary>
        internal static string listed_damages {
            get {
                return ResourceManager.GetString("listed_damages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Location.
        /// </summary>
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_data_will_be_captured_in_background.
        /// </summary>
        internal static string location_data_will_be_captured_in_background {
            get {
                return ResourceManager.GetString("location_data_will_be_captured_in_background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_error_for_job.
        /// </summary>
        internal static string location_error_for_job {
            get {
                return ResourceManager.GetString("location_error_for_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_error_other.
        /// </summary>
        internal static string location_error_other {
            get {
                return ResourceManager.GetString("location_error_other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_error_TERMINATED_JOB.
        /// </summary>
        internal static string location_error_TERMINATED_JOB {
            get {
                return ResourceManager.GetString("location_error_TERMINATED_JOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_error_TOKEN_EXPIRED.
        /// </summary>
        internal static string location_error_TOKEN_EXPIRED {
            get {
                return ResourceManager.GetString("location_error_TOKEN_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_error_UNAUTHORIZED.
        /// </summary>
        internal static string location_error_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("location_error_UNAUTHORIZED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_selection.
        /// </summary>
        internal static string location_selection {
            get {
                return ResourceManager.GetString("location_selection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_tracking_has_been_requested_on_this_vehicle.
        /// </summary>
        internal static string location_tracking_has_been_requested_on_this_vehicle {
            get {
                return ResourceManager.GetString("location_tracking_has_been_requested_on_this_vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam location_tracking_update.
        /// </summary>
        internal static string location_tracking_update {
            get {
                return ResourceManager.GetString("location_tracking_update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam make.
        /// </summary>
        internal static string make {
            get {
                return ResourceManager.GetString("make", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam message_CheckIn_remove_job.
        /// </summary>
        internal static string message_CheckIn_remove_job {
            get {
                return ResourceManager.GetString("message_CheckIn_remove_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam message_location_tracking_disabled.
        /// </summary>
        internal static string message_location_tracking_disabled {
            get {
                return ResourceManager.GetString("message_location_tracking_disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam message_location_tracking_enabled.
        /// </summary>
        internal static string message_location_tracking_enabled {
            get {
                return ResourceManager.GetString("message_location_tracking_enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam missing_permissions.
        /// </summary>
        internal static string missing_permissions {
            get {
                return ResourceManager.GetString("missing_permissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam missing_permissions_gps.
        /// </summary>
        internal static string missing_permissions_gps {
            get {
                return ResourceManager.GetString("missing_permissions_gps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_connection_diagnostic.
        /// </summary>
        internal static string model_connection_diagnostic {
            get {
                return ResourceManager.GetString("model_connection_diagnostic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_download.
        /// </summary>
        internal static string model_download {
            get {
                return ResourceManager.GetString("model_download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_running_background.
        /// </summary>
        internal static string model_running_background {
            get {
                return ResourceManager.GetString("model_running_background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_server.
        /// </summary>
        internal static string model_server {
            get {
                return ResourceManager.GetString("model_server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_update_available.
        /// </summary>
        internal static string model_update_available {
            get {
                return ResourceManager.GetString("model_update_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_upload.
        /// </summary>
        internal static string model_upload {
            get {
                return ResourceManager.GetString("model_upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam model_version.
        /// </summary>
        internal static string model_version {
            get {
                return ResourceManager.GetString("model_version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam name.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam name_first_upper.
        /// </summary>
        internal static string name_first_upper {
            get {
                return ResourceManager.GetString("name_first_upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam name_optional.
        /// </summary>
        internal static string name_optional {
            get {
                return ResourceManager.GetString("name_optional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam new_photo.
        /// </summary>
        internal static string new_photo {
            get {
                return ResourceManager.GetString("new_photo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam no.
        /// </summary>
        internal static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam no_controls_to_copy_from.
        /// </summary>
        internal static string no_controls_to_copy_from {
            get {
                return ResourceManager.GetString("no_controls_to_copy_from", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam no_pictures.
        /// </summary>
        internal static string no_pictures {
            get {
                return ResourceManager.GetString("no_pictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam no_updates.
        /// </summary>
        internal static string no_updates {
            get {
                return ResourceManager.GetString("no_updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam no_valid_profiles.
        /// </summary>
        internal static string no_valid_profiles {
            get {
                return ResourceManager.GetString("no_valid_profiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam no_vehicle_options.
        /// </summary>
        internal static string no_vehicle_options {
            get {
                return ResourceManager.GetString("no_vehicle_options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam nonmandatory_docs_incomplete.
        /// </summary>
        internal static string nonmandatory_docs_incomplete {
            get {
                return ResourceManager.GetString("nonmandatory_docs_incomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam notes.
        /// </summary>
        internal static string notes {
            get {
                return ResourceManager.GetString("notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam notes_add_comment.
        /// </summary>
        internal static string notes_add_comment {
            get {
                return ResourceManager.GetString("notes_add_comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam notes_history.
        /// </summary>
        internal static string notes_history {
            get {
                return ResourceManager.GetString("notes_history", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam notes_title.
        /// </summary>
        internal static string notes_title {
            get {
                return ResourceManager.GetString("notes_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam offline.
        /// </summary>
        internal static string offline {
            get {
                return ResourceManager.GetString("offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam Ok.
        /// </summary>
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam ok_upper.
        /// </summary>
        internal static string ok_upper {
            get {
                return ResourceManager.GetString("ok_upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam open_diagnostic.
        /// </summary>
        internal static string open_diagnostic {
            get {
                return ResourceManager.GetString("open_diagnostic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam optional.
        /// </summary>
        internal static string optional {
            get {
                return ResourceManager.GetString("optional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam OptionalHint.
        /// </summary>
        internal static string OptionalHint {
            get {
                return ResourceManager.GetString("OptionalHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam order_no.
        /// </summary>
        internal static string order_no {
            get {
                return ResourceManager.GetString("order_no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam overwrite_storage_database.
        /// </summary>
        internal static string overwrite_storage_database {
            get {
                return ResourceManager.GetString("overwrite_storage_database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam person_name.
        /// </summary>
        internal static string person_name {
            get {
                return ResourceManager.GetString("person_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam picture_comment.
        /// </summary>
        internal static string picture_comment {
            get {
                return ResourceManager.GetString("picture_comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam picture_removal_message.
        /// </summary>
        internal static string picture_removal_message {
            get {
                return ResourceManager.GetString("picture_removal_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam pictures.
        /// </summary>
        internal static string pictures {
            get {
                return ResourceManager.GetString("pictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam pin_code.
        /// </summary>
        internal static string pin_code {
            get {
                return ResourceManager.GetString("pin_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam pin_code_incorrect.
        /// </summary>
        internal static string pin_code_incorrect {
            get {
                return ResourceManager.GetString("pin_code_incorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam pincode.
        /// </summary>
        internal static string pincode {
            get {
                return ResourceManager.GetString("pincode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam pincode_without_spaces.
        /// </summary>
        internal static string pincode_without_spaces {
            get {
                return ResourceManager.GetString("pincode_without_spaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam please_agree_with_terms.
        /// </summary>
        internal static string please_agree_with_terms {
            get {
                return ResourceManager.GetString("please_agree_with_terms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam please_enter_your_name.
        /// </summary>
        internal static string please_enter_your_name {
            get {
                return ResourceManager.GetString("please_enter_your_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam please_fill_all_fields.
        /// </summary>
        internal static string please_fill_all_fields {
            get {
                return ResourceManager.GetString("please_fill_all_fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam please_select_vehicle_type.
        /// </summary>
        internal static string please_select_vehicle_type {
            get {
                return ResourceManager.GetString("please_select_vehicle_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam please_wait.
        /// </summary>
        internal static string please_wait {
            get {
                return ResourceManager.GetString("please_wait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam please_with_space.
        /// </summary>
        internal static string please_with_space {
            get {
                return ResourceManager.GetString("please_with_space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam post_code.
        /// </summary>
        internal static string post_code {
            get {
                return ResourceManager.GetString("post_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam postcode.
        /// </summary>
        internal static string postcode {
            get {
                return ResourceManager.GetString("postcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam privacy_policy.
        /// </summary>
        internal static string privacy_policy {
            get {
                return ResourceManager.GetString("privacy_policy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam profile_not_found.
        /// </summary>
        internal static string profile_not_found {
            get {
                return ResourceManager.GetString("profile_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam question_send_expenses_to_email.
        /// </summary>
        internal static string question_send_expenses_to_email {
            get {
                return ResourceManager.GetString("question_send_expenses_to_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam read_agree_to_conditions.
        /// </summary>
        internal static string read_agree_to_conditions {
            get {
                return ResourceManager.GetString("read_agree_to_conditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam refresh.
        /// </summary>
        internal static string refresh {
            get {
                return ResourceManager.GetString("refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam regno.
        /// </summary>
        internal static string regno {
            get {
                return ResourceManager.GetString("regno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam regno_without_spaces.
        /// </summary>
        internal static string regno_without_spaces {
            get {
                return ResourceManager.GetString("regno_without_spaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam remove.
        /// </summary>
        internal static string remove {
            get {
                return ResourceManager.GetString("remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam remove_damage.
        /// </summary>
        internal static string remove_damage {
            get {
                return ResourceManager.GetString("remove_damage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam remove_damage_message.
        /// </summary>
        internal static string remove_damage_message {
            get {
                return ResourceManager.GetString("remove_damage_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam remove_delivery.
        /// </summary>
        internal static string remove_delivery {
            get {
                return ResourceManager.GetString("remove_delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam remove_photo.
        /// </summary>
        internal static string remove_photo {
            get {
                return ResourceManager.GetString("remove_photo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam repeater_empty.
        /// </summary>
        internal static string repeater_empty {
            get {
                return ResourceManager.GetString("repeater_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam repeater_image_description.
        /// </summary>
        internal static string repeater_image_description {
            get {
                return ResourceManager.GetString("repeater_image_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam repeater_show_full_comment.
        /// </summary>
        internal static string repeater_show_full_comment {
            get {
                return ResourceManager.GetString("repeater_show_full_comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam requiredDateOfReturn.
        /// </summary>
        internal static string requiredDateOfReturn {
            get {
                return ResourceManager.GetString("requiredDateOfReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam requiredDeliveryDate.
        /// </summary>
        internal static string requiredDeliveryDate {
            get {
                return ResourceManager.GetString("requiredDeliveryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam save.
        /// </summary>
        internal static string save {
            get {
                return ResourceManager.GetString("save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam screen_info.
        /// </summary>
        internal static string screen_info {
            get {
                return ResourceManager.GetString("screen_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam select_damage.
        /// </summary>
        internal static string select_damage {
            get {
                return ResourceManager.GetString("select_damage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam select_document.
        /// </summary>
        internal static string select_document {
            get {
                return ResourceManager.GetString("select_document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam send_documents.
        /// </summary>
        internal static string send_documents {
            get {
                return ResourceManager.GetString("send_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam sending.
        /// </summary>
        internal static string sending {
            get {
                return ResourceManager.GetString("sending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam sending_pictures.
        /// </summary>
        internal static string sending_pictures {
            get {
                return ResourceManager.GetString("sending_pictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam server_connection.
        /// </summary>
        internal static string server_connection {
            get {
                return ResourceManager.GetString("server_connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam server_status.
        /// </summary>
        internal static string server_status {
            get {
                return ResourceManager.GetString("server_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam service_started.
        /// </summary>
        internal static string service_started {
            get {
                return ResourceManager.GetString("service_started", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam set_date.
        /// </summary>
        internal static string set_date {
            get {
                return ResourceManager.GetString("set_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam set_time.
        /// </summary>
        internal static string set_time {
            get {
                return ResourceManager.GetString("set_time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam set_time_and_date.
        /// </summary>
        internal static string set_time_and_date {
            get {
                return ResourceManager.GetString("set_time_and_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam settings.
        /// </summary>
        internal static string settings {
            get {
                return ResourceManager.GetString("settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam signatures_cleared.
        /// </summary>
        internal static string signatures_cleared {
            get {
                return ResourceManager.GetString("signatures_cleared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam signed_for_by.
        /// </summary>
        internal static string signed_for_by {
            get {
                return ResourceManager.GetString("signed_for_by", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam skip_car_inspection.
        /// </summary>
        internal static string skip_car_inspection {
            get {
                return ResourceManager.GetString("skip_car_inspection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam special_notes.
        /// </summary>
        internal static string special_notes {
            get {
                return ResourceManager.GetString("special_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam specification.
        /// </summary>
        internal static string specification {
            get {
                return ResourceManager.GetString("specification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam status.
        /// </summary>
        internal static string status {
            get {
                return ResourceManager.GetString("status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam status_endpoint_address.
        /// </summary>
        internal static string status_endpoint_address {
            get {
                return ResourceManager.GetString("status_endpoint_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam storage.
        /// </summary>
        internal static string storage {
            get {
                return ResourceManager.GetString("storage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam storage_already_exists.
        /// </summary>
        internal static string storage_already_exists {
            get {
                return ResourceManager.GetString("storage_already_exists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam storage_change_error.
        /// </summary>
        internal static string storage_change_error {
            get {
                return ResourceManager.GetString("storage_change_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam storage_error.
        /// </summary>
        internal static string storage_error {
            get {
                return ResourceManager.GetString("storage_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam storage_path.
        /// </summary>
        internal static string storage_path {
            get {
                return ResourceManager.GetString("storage_path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam storage_restart_prompt.
        /// </summary>
        internal static string storage_restart_prompt {
            get {
                return ResourceManager.GetString("storage_restart_prompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam submit.
        /// </summary>
        internal static string submit {
            get {
                return ResourceManager.GetString("submit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam submit_all_documents.
        /// </summary>
        internal static string submit_all_documents {
            get {
                return ResourceManager.GetString("submit_all_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam support.
        /// </summary>
        internal static string support {
            get {
                return ResourceManager.GetString("support", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam support_info.
        /// </summary>
        internal static string support_info {
            get {
                return ResourceManager.GetString("support_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam switch_on_gps_tracking.
        /// </summary>
        internal static string switch_on_gps_tracking {
            get {
                return ResourceManager.GetString("switch_on_gps_tracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam system_memory.
        /// </summary>
        internal static string system_memory {
            get {
                return ResourceManager.GetString("system_memory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam tab_damages.
        /// </summary>
        internal static string tab_damages {
            get {
                return ResourceManager.GetString("tab_damages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam tab_delivered.
        /// </summary>
        internal static string tab_delivered {
            get {
                return ResourceManager.GetString("tab_delivered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam tab_flatcar.
        /// </summary>
        internal static string tab_flatcar {
            get {
                return ResourceManager.GetString("tab_flatcar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam tab_for_delivery.
        /// </summary>
        internal static string tab_for_delivery {
            get {
                return ResourceManager.GetString("tab_for_delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam take_signature.
        /// </summary>
        internal static string take_signature {
            get {
                return ResourceManager.GetString("take_signature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam tap_on_damaged_area.
        /// </summary>
        internal static string tap_on_damaged_area {
            get {
                return ResourceManager.GetString("tap_on_damaged_area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam telephone.
        /// </summary>
        internal static string telephone {
            get {
                return ResourceManager.GetString("telephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam terms_and_conditions.
        /// </summary>
        internal static string terms_and_conditions {
            get {
                return ResourceManager.GetString("terms_and_conditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam total_documents.
        /// </summary>
        internal static string total_documents {
            get {
                return ResourceManager.GetString("total_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam town.
        /// </summary>
        internal static string town {
            get {
                return ResourceManager.GetString("town", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam tracking_timeout.
        /// </summary>
        internal static string tracking_timeout {
            get {
                return ResourceManager.GetString("tracking_timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam UK.
        /// </summary>
        internal static string UK {
            get {
                return ResourceManager.GetString("UK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam unavailable.
        /// </summary>
        internal static string unavailable {
            get {
                return ResourceManager.GetString("unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam undefined_density.
        /// </summary>
        internal static string undefined_density {
            get {
                return ResourceManager.GetString("undefined_density", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam unknown.
        /// </summary>
        internal static string unknown {
            get {
                return ResourceManager.GetString("unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam unknown_error.
        /// </summary>
        internal static string unknown_error {
            get {
                return ResourceManager.GetString("unknown_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update.
        /// </summary>
        internal static string update {
            get {
                return ResourceManager.GetString("update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_available.
        /// </summary>
        internal static string update_available {
            get {
                return ResourceManager.GetString("update_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_existing_vehicle_message.
        /// </summary>
        internal static string update_existing_vehicle_message {
            get {
                return ResourceManager.GetString("update_existing_vehicle_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_finished.
        /// </summary>
        internal static string update_finished {
            get {
                return ResourceManager.GetString("update_finished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_from_google_play.
        /// </summary>
        internal static string update_from_google_play {
            get {
                return ResourceManager.GetString("update_from_google_play", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_later.
        /// </summary>
        internal static string update_later {
            get {
                return ResourceManager.GetString("update_later", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_now.
        /// </summary>
        internal static string update_now {
            get {
                return ResourceManager.GetString("update_now", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_started.
        /// </summary>
        internal static string update_started {
            get {
                return ResourceManager.GetString("update_started", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam update_status.
        /// </summary>
        internal static string update_status {
            get {
                return ResourceManager.GetString("update_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam upgrading_database.
        /// </summary>
        internal static string upgrading_database {
            get {
                return ResourceManager.GetString("upgrading_database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam upload_of_photo_failed.
        /// </summary>
        internal static string upload_of_photo_failed {
            get {
                return ResourceManager.GetString("upload_of_photo_failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam uploading_data_.
        /// </summary>
        internal static string uploading_data_ {
            get {
                return ResourceManager.GetString("uploading_data_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam uploading_error.
        /// </summary>
        internal static string uploading_error {
            get {
                return ResourceManager.GetString("uploading_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam uploading_success.
        /// </summary>
        internal static string uploading_success {
            get {
                return ResourceManager.GetString("uploading_success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam use_storage_database.
        /// </summary>
        internal static string use_storage_database {
            get {
                return ResourceManager.GetString("use_storage_database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam user_name.
        /// </summary>
        internal static string user_name {
            get {
                return ResourceManager.GetString("user_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_activated.
        /// </summary>
        internal static string v4_activated {
            get {
                return ResourceManager.GetString("v4_activated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_add_new_job.
        /// </summary>
        internal static string v4_add_new_job {
            get {
                return ResourceManager.GetString("v4_add_new_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_agent_notes.
        /// </summary>
        internal static string v4_agent_notes {
            get {
                return ResourceManager.GetString("v4_agent_notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_allow_app_gps_tracking_manually.
        /// </summary>
        internal static string v4_allow_app_gps_tracking_manually {
            get {
                return ResourceManager.GetString("v4_allow_app_gps_tracking_manually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_allow_popup.
        /// </summary>
        internal static string v4_allow_popup {
            get {
                return ResourceManager.GetString("v4_allow_popup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_app_version.
        /// </summary>
        internal static string v4_app_version {
            get {
                return ResourceManager.GetString("v4_app_version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_cancelling.
        /// </summary>
        internal static string v4_cancelling {
            get {
                return ResourceManager.GetString("v4_cancelling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_cant_call.
        /// </summary>
        internal static string v4_cant_call {
            get {
                return ResourceManager.GetString("v4_cant_call", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_cant_email.
        /// </summary>
        internal static string v4_cant_email {
            get {
                return ResourceManager.GetString("v4_cant_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_check_in.
        /// </summary>
        internal static string v4_check_in {
            get {
                return ResourceManager.GetString("v4_check_in", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_check_out.
        /// </summary>
        internal static string v4_check_out {
            get {
                return ResourceManager.GetString("v4_check_out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_choose_image.
        /// </summary>
        internal static string v4_choose_image {
            get {
                return ResourceManager.GetString("v4_choose_image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_choose_image_source.
        /// </summary>
        internal static string v4_choose_image_source {
            get {
                return ResourceManager.GetString("v4_choose_image_source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_choose_username.
        /// </summary>
        internal static string v4_choose_username {
            get {
                return ResourceManager.GetString("v4_choose_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_choose_username_tip.
        /// </summary>
        internal static string v4_choose_username_tip {
            get {
                return ResourceManager.GetString("v4_choose_username_tip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_collection.
        /// </summary>
        internal static string v4_collection {
            get {
                return ResourceManager.GetString("v4_collection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_collection_name.
        /// </summary>
        internal static string v4_collection_name {
            get {
                return ResourceManager.GetString("v4_collection_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_complete_form.
        /// </summary>
        internal static string v4_complete_form {
            get {
                return ResourceManager.GetString("v4_complete_form", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_compound_stopover.
        /// </summary>
        internal static string v4_compound_stopover {
            get {
                return ResourceManager.GetString("v4_compound_stopover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_confirm_password.
        /// </summary>
        internal static string v4_confirm_password {
            get {
                return ResourceManager.GetString("v4_confirm_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_confirm_your_info.
        /// </summary>
        internal static string v4_confirm_your_info {
            get {
                return ResourceManager.GetString("v4_confirm_your_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_confirmation_code.
        /// </summary>
        internal static string v4_confirmation_code {
            get {
                return ResourceManager.GetString("v4_confirmation_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_contact_us.
        /// </summary>
        internal static string v4_contact_us {
            get {
                return ResourceManager.GetString("v4_contact_us", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_create_delivery_agent_pincode.
        /// </summary>
        internal static string v4_create_delivery_agent_pincode {
            get {
                return ResourceManager.GetString("v4_create_delivery_agent_pincode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_create_delivery_agent_pincode_tip.
        /// </summary>
        internal static string v4_create_delivery_agent_pincode_tip {
            get {
                return ResourceManager.GetString("v4_create_delivery_agent_pincode_tip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_create_password.
        /// </summary>
        internal static string v4_create_password {
            get {
                return ResourceManager.GetString("v4_create_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_create_password_description.
        /// </summary>
        internal static string v4_create_password_description {
            get {
                return ResourceManager.GetString("v4_create_password_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_create_user_name.
        /// </summary>
        internal static string v4_create_user_name {
            get {
                return ResourceManager.GetString("v4_create_user_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_create_user_name_description.
        /// </summary>
        internal static string v4_create_user_name_description {
            get {
                return ResourceManager.GetString("v4_create_user_name_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_current_mileage.
        /// </summary>
        internal static string v4_current_mileage {
            get {
                return ResourceManager.GetString("v4_current_mileage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_delivery.
        /// </summary>
        internal static string v4_delivery {
            get {
                return ResourceManager.GetString("v4_delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_delivery_agent_pincode.
        /// </summary>
        internal static string v4_delivery_agent_pincode {
            get {
                return ResourceManager.GetString("v4_delivery_agent_pincode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_delivery_agent_signature.
        /// </summary>
        internal static string v4_delivery_agent_signature {
            get {
                return ResourceManager.GetString("v4_delivery_agent_signature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_delivery_name.
        /// </summary>
        internal static string v4_delivery_name {
            get {
                return ResourceManager.GetString("v4_delivery_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_delivery_time.
        /// </summary>
        internal static string v4_delivery_time {
            get {
                return ResourceManager.GetString("v4_delivery_time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_diagnostic_requested.
        /// </summary>
        internal static string v4_diagnostic_requested {
            get {
                return ResourceManager.GetString("v4_diagnostic_requested", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_diagnostics_sent.
        /// </summary>
        internal static string v4_diagnostics_sent {
            get {
                return ResourceManager.GetString("v4_diagnostics_sent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_display_notifications.
        /// </summary>
        internal static string v4_display_notifications {
            get {
                return ResourceManager.GetString("v4_display_notifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_document_status_failed.
        /// </summary>
        internal static string v4_document_status_failed {
            get {
                return ResourceManager.GetString("v4_document_status_failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_documents.
        /// </summary>
        internal static string v4_documents {
            get {
                return ResourceManager.GetString("v4_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_done_filling_message.
        /// </summary>
        internal static string v4_done_filling_message {
            get {
                return ResourceManager.GetString("v4_done_filling_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_download_cancelled.
        /// </summary>
        internal static string v4_download_cancelled {
            get {
                return ResourceManager.GetString("v4_download_cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_download_job.
        /// </summary>
        internal static string v4_download_job {
            get {
                return ResourceManager.GetString("v4_download_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_driver_profile.
        /// </summary>
        internal static string v4_driver_profile {
            get {
                return ResourceManager.GetString("v4_driver_profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_driver_profile_photo_updated.
        /// </summary>
        internal static string v4_driver_profile_photo_updated {
            get {
                return ResourceManager.GetString("v4_driver_profile_photo_updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_driver_token.
        /// </summary>
        internal static string v4_driver_token {
            get {
                return ResourceManager.GetString("v4_driver_token", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_email_address.
        /// </summary>
        internal static string v4_email_address {
            get {
                return ResourceManager.GetString("v4_email_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_email_address_description.
        /// </summary>
        internal static string v4_email_address_description {
            get {
                return ResourceManager.GetString("v4_email_address_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enable_sound.
        /// </summary>
        internal static string v4_enable_sound {
            get {
                return ResourceManager.GetString("v4_enable_sound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_location.
        /// </summary>
        internal static string v4_enter_location {
            get {
                return ResourceManager.GetString("v4_enter_location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_multiline_text.
        /// </summary>
        internal static string v4_enter_multiline_text {
            get {
                return ResourceManager.GetString("v4_enter_multiline_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_pin_code.
        /// </summary>
        internal static string v4_enter_pin_code {
            get {
                return ResourceManager.GetString("v4_enter_pin_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_sms_confirmation.
        /// </summary>
        internal static string v4_enter_sms_confirmation {
            get {
                return ResourceManager.GetString("v4_enter_sms_confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_sms_reset_code.
        /// </summary>
        internal static string v4_enter_sms_reset_code {
            get {
                return ResourceManager.GetString("v4_enter_sms_reset_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_verification_code.
        /// </summary>
        internal static string v4_enter_verification_code {
            get {
                return ResourceManager.GetString("v4_enter_verification_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_your_email.
        /// </summary>
        internal static string v4_enter_your_email {
            get {
                return ResourceManager.GetString("v4_enter_your_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_enter_your_name.
        /// </summary>
        internal static string v4_enter_your_name {
            get {
                return ResourceManager.GetString("v4_enter_your_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_code_empty.
        /// </summary>
        internal static string v4_err_code_empty {
            get {
                return ResourceManager.GetString("v4_err_code_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_driver_not_found.
        /// </summary>
        internal static string v4_err_driver_not_found {
            get {
                return ResourceManager.GetString("v4_err_driver_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_first_name_empty.
        /// </summary>
        internal static string v4_err_first_name_empty {
            get {
                return ResourceManager.GetString("v4_err_first_name_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_full_name_empty.
        /// </summary>
        internal static string v4_err_full_name_empty {
            get {
                return ResourceManager.GetString("v4_err_full_name_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_invalid_code.
        /// </summary>
        internal static string v4_err_invalid_code {
            get {
                return ResourceManager.GetString("v4_err_invalid_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_invalid_phone_number.
        /// </summary>
        internal static string v4_err_invalid_phone_number {
            get {
                return ResourceManager.GetString("v4_err_invalid_phone_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_invalid_reset_code.
        /// </summary>
        internal static string v4_err_invalid_reset_code {
            get {
                return ResourceManager.GetString("v4_err_invalid_reset_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_last_name_empty.
        /// </summary>
        internal static string v4_err_last_name_empty {
            get {
                return ResourceManager.GetString("v4_err_last_name_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_password_empty.
        /// </summary>
        internal static string v4_err_password_empty {
            get {
                return ResourceManager.GetString("v4_err_password_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_passwords_mismatch.
        /// </summary>
        internal static string v4_err_passwords_mismatch {
            get {
                return ResourceManager.GetString("v4_err_passwords_mismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_passwords_too_short.
        /// </summary>
        internal static string v4_err_passwords_too_short {
            get {
                return ResourceManager.GetString("v4_err_passwords_too_short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_phone_empty.
        /// </summary>
        internal static string v4_err_phone_empty {
            get {
                return ResourceManager.GetString("v4_err_phone_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_pin_code_empty.
        /// </summary>
        internal static string v4_err_pin_code_empty {
            get {
                return ResourceManager.GetString("v4_err_pin_code_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_reset_code_empty.
        /// </summary>
        internal static string v4_err_reset_code_empty {
            get {
                return ResourceManager.GetString("v4_err_reset_code_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_err_username_empty.
        /// </summary>
        internal static string v4_err_username_empty {
            get {
                return ResourceManager.GetString("v4_err_username_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_exclude_submitted.
        /// </summary>
        internal static string v4_exclude_submitted {
            get {
                return ResourceManager.GetString("v4_exclude_submitted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_failed_connect_model_server.
        /// </summary>
        internal static string v4_failed_connect_model_server {
            get {
                return ResourceManager.GetString("v4_failed_connect_model_server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_field_removed.
        /// </summary>
        internal static string v4_field_removed {
            get {
                return ResourceManager.GetString("v4_field_removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_fields_removed.
        /// </summary>
        internal static string v4_fields_removed {
            get {
                return ResourceManager.GetString("v4_fields_removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_first_last_name.
        /// </summary>
        internal static string v4_first_last_name {
            get {
                return ResourceManager.GetString("v4_first_last_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_first_name.
        /// </summary>
        internal static string v4_first_name {
            get {
                return ResourceManager.GetString("v4_first_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_first_name_col.
        /// </summary>
        internal static string v4_first_name_col {
            get {
                return ResourceManager.GetString("v4_first_name_col", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_forgotten_password_.
        /// </summary>
        internal static string v4_forgotten_password_ {
            get {
                return ResourceManager.GetString("v4_forgotten_password_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_forgotten_username_.
        /// </summary>
        internal static string v4_forgotten_username_ {
            get {
                return ResourceManager.GetString("v4_forgotten_username_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_future_jobs.
        /// </summary>
        internal static string v4_future_jobs {
            get {
                return ResourceManager.GetString("v4_future_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_general_settings.
        /// </summary>
        internal static string v4_general_settings {
            get {
                return ResourceManager.GetString("v4_general_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_gms_required.
        /// </summary>
        internal static string v4_gms_required {
            get {
                return ResourceManager.GetString("v4_gms_required", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_having_problems_logging_in.
        /// </summary>
        internal static string v4_having_problems_logging_in {
            get {
                return ResourceManager.GetString("v4_having_problems_logging_in", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_hi.
        /// </summary>
        internal static string v4_hi {
            get {
                return ResourceManager.GetString("v4_hi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_home_pressed.
        /// </summary>
        internal static string v4_home_pressed {
            get {
                return ResourceManager.GetString("v4_home_pressed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_i_agree_with_privacy_policy.
        /// </summary>
        internal static string v4_i_agree_with_privacy_policy {
            get {
                return ResourceManager.GetString("v4_i_agree_with_privacy_policy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_i_agree_with_terms_and_conditions.
        /// </summary>
        internal static string v4_i_agree_with_terms_and_conditions {
            get {
                return ResourceManager.GetString("v4_i_agree_with_terms_and_conditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_info.
        /// </summary>
        internal static string v4_info {
            get {
                return ResourceManager.GetString("v4_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_install_gms.
        /// </summary>
        internal static string v4_install_gms {
            get {
                return ResourceManager.GetString("v4_install_gms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_invalid_username_password.
        /// </summary>
        internal static string v4_invalid_username_password {
            get {
                return ResourceManager.GetString("v4_invalid_username_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_is_this_still_correct.
        /// </summary>
        internal static string v4_is_this_still_correct {
            get {
                return ResourceManager.GetString("v4_is_this_still_correct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_item_type.
        /// </summary>
        internal static string v4_item_type {
            get {
                return ResourceManager.GetString("v4_item_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_aborted.
        /// </summary>
        internal static string v4_job_aborted {
            get {
                return ResourceManager.GetString("v4_job_aborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_activated_automatically.
        /// </summary>
        internal static string v4_job_activated_automatically {
            get {
                return ResourceManager.GetString("v4_job_activated_automatically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_notification.
        /// </summary>
        internal static string v4_job_notification {
            get {
                return ResourceManager.GetString("v4_job_notification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_remove_reason_aborted.
        /// </summary>
        internal static string v4_job_remove_reason_aborted {
            get {
                return ResourceManager.GetString("v4_job_remove_reason_aborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_remove_reason_cancelled.
        /// </summary>
        internal static string v4_job_remove_reason_cancelled {
            get {
                return ResourceManager.GetString("v4_job_remove_reason_cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_remove_reason_reassigned.
        /// </summary>
        internal static string v4_job_remove_reason_reassigned {
            get {
                return ResourceManager.GetString("v4_job_remove_reason_reassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_remove_reason_unassigned.
        /// </summary>
        internal static string v4_job_remove_reason_unassigned {
            get {
                return ResourceManager.GetString("v4_job_remove_reason_unassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_removed.
        /// </summary>
        internal static string v4_job_removed {
            get {
                return ResourceManager.GetString("v4_job_removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_removed_message.
        /// </summary>
        internal static string v4_job_removed_message {
            get {
                return ResourceManager.GetString("v4_job_removed_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_updated.
        /// </summary>
        internal static string v4_job_updated {
            get {
                return ResourceManager.GetString("v4_job_updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_job_with_regno_has_been.
        /// </summary>
        internal static string v4_job_with_regno_has_been {
            get {
                return ResourceManager.GetString("v4_job_with_regno_has_been", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_join_model_description.
        /// </summary>
        internal static string v4_join_model_description {
            get {
                return ResourceManager.GetString("v4_join_model_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_join_model_title.
        /// </summary>
        internal static string v4_join_model_title {
            get {
                return ResourceManager.GetString("v4_join_model_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_last_name.
        /// </summary>
        internal static string v4_last_name {
            get {
                return ResourceManager.GetString("v4_last_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_last_name_col.
        /// </summary>
        internal static string v4_last_name_col {
            get {
                return ResourceManager.GetString("v4_last_name_col", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_last_weeks_jobs.
        /// </summary>
        internal static string v4_last_weeks_jobs {
            get {
                return ResourceManager.GetString("v4_last_weeks_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_loading_dotted.
        /// </summary>
        internal static string v4_loading_dotted {
            get {
                return ResourceManager.GetString("v4_loading_dotted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_logout.
        /// </summary>
        internal static string v4_logout {
            get {
                return ResourceManager.GetString("v4_logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_message.
        /// </summary>
        internal static string v4_message {
            get {
                return ResourceManager.GetString("v4_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_mobile_message_body.
        /// </summary>
        internal static string v4_mobile_message_body {
            get {
                return ResourceManager.GetString("v4_mobile_message_body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_mobile_message_title.
        /// </summary>
        internal static string v4_mobile_message_title {
            get {
                return ResourceManager.GetString("v4_mobile_message_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_mobile_number.
        /// </summary>
        internal static string v4_mobile_number {
            get {
                return ResourceManager.GetString("v4_mobile_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_model.
        /// </summary>
        internal static string v4_model {
            get {
                return ResourceManager.GetString("v4_model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_model_registration.
        /// </summary>
        internal static string v4_model_registration {
            get {
                return ResourceManager.GetString("v4_model_registration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_model_registration_description.
        /// </summary>
        internal static string v4_model_registration_description {
            get {
                return ResourceManager.GetString("v4_model_registration_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_named_job_updated.
        /// </summary>
        internal static string v4_named_job_updated {
            get {
                return ResourceManager.GetString("v4_named_job_updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_navigate_to_forms_list_message.
        /// </summary>
        internal static string v4_navigate_to_forms_list_message {
            get {
                return ResourceManager.GetString("v4_navigate_to_forms_list_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_navigate_to_forms_list_title.
        /// </summary>
        internal static string v4_navigate_to_forms_list_title {
            get {
                return ResourceManager.GetString("v4_navigate_to_forms_list_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_navigate_to_home_page.
        /// </summary>
        internal static string v4_navigate_to_home_page {
            get {
                return ResourceManager.GetString("v4_navigate_to_home_page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_new_job.
        /// </summary>
        internal static string v4_new_job {
            get {
                return ResourceManager.GetString("v4_new_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_new_job_assigned.
        /// </summary>
        internal static string v4_new_job_assigned {
            get {
                return ResourceManager.GetString("v4_new_job_assigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_new_named_job_assigned.
        /// </summary>
        internal static string v4_new_named_job_assigned {
            get {
                return ResourceManager.GetString("v4_new_named_job_assigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_no_account_.
        /// </summary>
        internal static string v4_no_account_ {
            get {
                return ResourceManager.GetString("v4_no_account_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_no_documents.
        /// </summary>
        internal static string v4_no_documents {
            get {
                return ResourceManager.GetString("v4_no_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_no_jobs.
        /// </summary>
        internal static string v4_no_jobs {
            get {
                return ResourceManager.GetString("v4_no_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_no_messages.
        /// </summary>
        internal static string v4_no_messages {
            get {
                return ResourceManager.GetString("v4_no_messages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_no_notifications.
        /// </summary>
        internal static string v4_no_notifications {
            get {
                return ResourceManager.GetString("v4_no_notifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_notification.
        /// </summary>
        internal static string v4_notification {
            get {
                return ResourceManager.GetString("v4_notification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_notification_settings.
        /// </summary>
        internal static string v4_notification_settings {
            get {
                return ResourceManager.GetString("v4_notification_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_offline_warning_message.
        /// </summary>
        internal static string v4_offline_warning_message {
            get {
                return ResourceManager.GetString("v4_offline_warning_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_or.
        /// </summary>
        internal static string v4_or {
            get {
                return ResourceManager.GetString("v4_or", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_or_by_emailing.
        /// </summary>
        internal static string v4_or_by_emailing {
            get {
                return ResourceManager.GetString("v4_or_by_emailing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_order.
        /// </summary>
        internal static string v4_order {
            get {
                return ResourceManager.GetString("v4_order", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_other.
        /// </summary>
        internal static string v4_other {
            get {
                return ResourceManager.GetString("v4_other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_password.
        /// </summary>
        internal static string v4_password {
            get {
                return ResourceManager.GetString("v4_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_password_incorrect.
        /// </summary>
        internal static string v4_password_incorrect {
            get {
                return ResourceManager.GetString("v4_password_incorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_phone_number_description.
        /// </summary>
        internal static string v4_phone_number_description {
            get {
                return ResourceManager.GetString("v4_phone_number_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_please_contact_support_team.
        /// </summary>
        internal static string v4_please_contact_support_team {
            get {
                return ResourceManager.GetString("v4_please_contact_support_team", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_please_enter_password.
        /// </summary>
        internal static string v4_please_enter_password {
            get {
                return ResourceManager.GetString("v4_please_enter_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_please_select.
        /// </summary>
        internal static string v4_please_select {
            get {
                return ResourceManager.GetString("v4_please_select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_post_code.
        /// </summary>
        internal static string v4_post_code {
            get {
                return ResourceManager.GetString("v4_post_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_preview.
        /// </summary>
        internal static string v4_preview {
            get {
                return ResourceManager.GetString("v4_preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_push_job_body.
        /// </summary>
        internal static string v4_push_job_body {
            get {
                return ResourceManager.GetString("v4_push_job_body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_push_job_title.
        /// </summary>
        internal static string v4_push_job_title {
            get {
                return ResourceManager.GetString("v4_push_job_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_push_job_updated_body.
        /// </summary>
        internal static string v4_push_job_updated_body {
            get {
                return ResourceManager.GetString("v4_push_job_updated_body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_push_job_updated_title.
        /// </summary>
        internal static string v4_push_job_updated_title {
            get {
                return ResourceManager.GetString("v4_push_job_updated_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_recover_username_description.
        /// </summary>
        internal static string v4_recover_username_description {
            get {
                return ResourceManager.GetString("v4_recover_username_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_recover_username_title.
        /// </summary>
        internal static string v4_recover_username_title {
            get {
                return ResourceManager.GetString("v4_recover_username_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_register.
        /// </summary>
        internal static string v4_register {
            get {
                return ResourceManager.GetString("v4_register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_registering_user.
        /// </summary>
        internal static string v4_registering_user {
            get {
                return ResourceManager.GetString("v4_registering_user", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_registration.
        /// </summary>
        internal static string v4_registration {
            get {
                return ResourceManager.GetString("v4_registration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_remove_job.
        /// </summary>
        internal static string v4_remove_job {
            get {
                return ResourceManager.GetString("v4_remove_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_remove_job_body.
        /// </summary>
        internal static string v4_remove_job_body {
            get {
                return ResourceManager.GetString("v4_remove_job_body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_remove_job_title.
        /// </summary>
        internal static string v4_remove_job_title {
            get {
                return ResourceManager.GetString("v4_remove_job_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_remove_picture.
        /// </summary>
        internal static string v4_remove_picture {
            get {
                return ResourceManager.GetString("v4_remove_picture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_remove_reason_job.
        /// </summary>
        internal static string v4_remove_reason_job {
            get {
                return ResourceManager.GetString("v4_remove_reason_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_req_date.
        /// </summary>
        internal static string v4_req_date {
            get {
                return ResourceManager.GetString("v4_req_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_request_confirmation_code.
        /// </summary>
        internal static string v4_request_confirmation_code {
            get {
                return ResourceManager.GetString("v4_request_confirmation_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_request_confirmation_code_description1.
        /// </summary>
        internal static string v4_request_confirmation_code_description1 {
            get {
                return ResourceManager.GetString("v4_request_confirmation_code_description1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_request_confirmation_code_description2.
        /// </summary>
        internal static string v4_request_confirmation_code_description2 {
            get {
                return ResourceManager.GetString("v4_request_confirmation_code_description2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_request_user_name.
        /// </summary>
        internal static string v4_request_user_name {
            get {
                return ResourceManager.GetString("v4_request_user_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_request_user_name_description.
        /// </summary>
        internal static string v4_request_user_name_description {
            get {
                return ResourceManager.GetString("v4_request_user_name_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_request_user_name_description2.
        /// </summary>
        internal static string v4_request_user_name_description2 {
            get {
                return ResourceManager.GetString("v4_request_user_name_description2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_requested_diagnostics_body.
        /// </summary>
        internal static string v4_requested_diagnostics_body {
            get {
                return ResourceManager.GetString("v4_requested_diagnostics_body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_requiredDate.
        /// </summary>
        internal static string v4_requiredDate {
            get {
                return ResourceManager.GetString("v4_requiredDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_reset.
        /// </summary>
        internal static string v4_reset {
            get {
                return ResourceManager.GetString("v4_reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_reset_code.
        /// </summary>
        internal static string v4_reset_code {
            get {
                return ResourceManager.GetString("v4_reset_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_reset_password.
        /// </summary>
        internal static string v4_reset_password {
            get {
                return ResourceManager.GetString("v4_reset_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_reset_password_description.
        /// </summary>
        internal static string v4_reset_password_description {
            get {
                return ResourceManager.GetString("v4_reset_password_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_reset_password_title.
        /// </summary>
        internal static string v4_reset_password_title {
            get {
                return ResourceManager.GetString("v4_reset_password_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_retry.
        /// </summary>
        internal static string v4_retry {
            get {
                return ResourceManager.GetString("v4_retry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_invalid_email.
        /// </summary>
        internal static string v4_security_err_invalid_email {
            get {
                return ResourceManager.GetString("v4_security_err_invalid_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_invalid_firstname.
        /// </summary>
        internal static string v4_security_err_invalid_firstname {
            get {
                return ResourceManager.GetString("v4_security_err_invalid_firstname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_invalid_guid.
        /// </summary>
        internal static string v4_security_err_invalid_guid {
            get {
                return ResourceManager.GetString("v4_security_err_invalid_guid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_invalid_lastname.
        /// </summary>
        internal static string v4_security_err_invalid_lastname {
            get {
                return ResourceManager.GetString("v4_security_err_invalid_lastname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_invalid_username.
        /// </summary>
        internal static string v4_security_err_invalid_username {
            get {
                return ResourceManager.GetString("v4_security_err_invalid_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_max_login_attempts_exceeded.
        /// </summary>
        internal static string v4_security_err_max_login_attempts_exceeded {
            get {
                return ResourceManager.GetString("v4_security_err_max_login_attempts_exceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_user_locked.
        /// </summary>
        internal static string v4_security_err_user_locked {
            get {
                return ResourceManager.GetString("v4_security_err_user_locked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_user_locked_admin.
        /// </summary>
        internal static string v4_security_err_user_locked_admin {
            get {
                return ResourceManager.GetString("v4_security_err_user_locked_admin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_user_not_activated.
        /// </summary>
        internal static string v4_security_err_user_not_activated {
            get {
                return ResourceManager.GetString("v4_security_err_user_not_activated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_security_err_username_exists.
        /// </summary>
        internal static string v4_security_err_username_exists {
            get {
                return ResourceManager.GetString("v4_security_err_username_exists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_send.
        /// </summary>
        internal static string v4_send {
            get {
                return ResourceManager.GetString("v4_send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_send_again.
        /// </summary>
        internal static string v4_send_again {
            get {
                return ResourceManager.GetString("v4_send_again", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_send_confirmation_code.
        /// </summary>
        internal static string v4_send_confirmation_code {
            get {
                return ResourceManager.GetString("v4_send_confirmation_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_send_the_code.
        /// </summary>
        internal static string v4_send_the_code {
            get {
                return ResourceManager.GetString("v4_send_the_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_send_username.
        /// </summary>
        internal static string v4_send_username {
            get {
                return ResourceManager.GetString("v4_send_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_service_unreachable.
        /// </summary>
        internal static string v4_service_unreachable {
            get {
                return ResourceManager.GetString("v4_service_unreachable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_skip_vehicle_inspection.
        /// </summary>
        internal static string v4_skip_vehicle_inspection {
            get {
                return ResourceManager.GetString("v4_skip_vehicle_inspection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_sms_with_username_sent.
        /// </summary>
        internal static string v4_sms_with_username_sent {
            get {
                return ResourceManager.GetString("v4_sms_with_username_sent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_start_job_tip.
        /// </summary>
        internal static string v4_start_job_tip {
            get {
                return ResourceManager.GetString("v4_start_job_tip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_support_email.
        /// </summary>
        internal static string v4_support_email {
            get {
                return ResourceManager.GetString("v4_support_email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_support_info.
        /// </summary>
        internal static string v4_support_info {
            get {
                return ResourceManager.GetString("v4_support_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_support_phone.
        /// </summary>
        internal static string v4_support_phone {
            get {
                return ResourceManager.GetString("v4_support_phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_switch_on_gps_tracking_manually.
        /// </summary>
        internal static string v4_switch_on_gps_tracking_manually {
            get {
                return ResourceManager.GetString("v4_switch_on_gps_tracking_manually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_take_me_to_login_page.
        /// </summary>
        internal static string v4_take_me_to_login_page {
            get {
                return ResourceManager.GetString("v4_take_me_to_login_page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_take_photo.
        /// </summary>
        internal static string v4_take_photo {
            get {
                return ResourceManager.GetString("v4_take_photo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_this_weeks_jobs.
        /// </summary>
        internal static string v4_this_weeks_jobs {
            get {
                return ResourceManager.GetString("v4_this_weeks_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_todays_jobs.
        /// </summary>
        internal static string v4_todays_jobs {
            get {
                return ResourceManager.GetString("v4_todays_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_town.
        /// </summary>
        internal static string v4_town {
            get {
                return ResourceManager.GetString("v4_town", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_undo.
        /// </summary>
        internal static string v4_undo {
            get {
                return ResourceManager.GetString("v4_undo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_undo_upper.
        /// </summary>
        internal static string v4_undo_upper {
            get {
                return ResourceManager.GetString("v4_undo_upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_update_available.
        /// </summary>
        internal static string v4_update_available {
            get {
                return ResourceManager.GetString("v4_update_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_upload_cancelled.
        /// </summary>
        internal static string v4_upload_cancelled {
            get {
                return ResourceManager.GetString("v4_upload_cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_uploading_photo.
        /// </summary>
        internal static string v4_uploading_photo {
            get {
                return ResourceManager.GetString("v4_uploading_photo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_user_registered.
        /// </summary>
        internal static string v4_user_registered {
            get {
                return ResourceManager.GetString("v4_user_registered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_username.
        /// </summary>
        internal static string v4_username {
            get {
                return ResourceManager.GetString("v4_username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_username_already_taken.
        /// </summary>
        internal static string v4_username_already_taken {
            get {
                return ResourceManager.GetString("v4_username_already_taken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_usersession_timeout.
        /// </summary>
        internal static string v4_usersession_timeout {
            get {
                return ResourceManager.GetString("v4_usersession_timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_verification_code_sent.
        /// </summary>
        internal static string v4_verification_code_sent {
            get {
                return ResourceManager.GetString("v4_verification_code_sent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_verify_your_account.
        /// </summary>
        internal static string v4_verify_your_account {
            get {
                return ResourceManager.GetString("v4_verify_your_account", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_what_have_you_forgotten.
        /// </summary>
        internal static string v4_what_have_you_forgotten {
            get {
                return ResourceManager.GetString("v4_what_have_you_forgotten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_what_is_your_name.
        /// </summary>
        internal static string v4_what_is_your_name {
            get {
                return ResourceManager.GetString("v4_what_is_your_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_what_is_your_number.
        /// </summary>
        internal static string v4_what_is_your_number {
            get {
                return ResourceManager.GetString("v4_what_is_your_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_what_would_you_like_to_do.
        /// </summary>
        internal static string v4_what_would_you_like_to_do {
            get {
                return ResourceManager.GetString("v4_what_would_you_like_to_do", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_you_are_ready_to_go.
        /// </summary>
        internal static string v4_you_are_ready_to_go {
            get {
                return ResourceManager.GetString("v4_you_are_ready_to_go", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_you_have_n_jobs_for_delivery.
        /// </summary>
        internal static string v4_you_have_n_jobs_for_delivery {
            get {
                return ResourceManager.GetString("v4_you_have_n_jobs_for_delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam v4_your_current_information_is.
        /// </summary>
        internal static string v4_your_current_information_is {
            get {
                return ResourceManager.GetString("v4_your_current_information_is", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_already_delivered.
        /// </summary>
        internal static string vehicle_already_delivered {
            get {
                return ResourceManager.GetString("vehicle_already_delivered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_cancelled.
        /// </summary>
        internal static string vehicle_cancelled {
            get {
                return ResourceManager.GetString("vehicle_cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_documents.
        /// </summary>
        internal static string vehicle_documents {
            get {
                return ResourceManager.GetString("vehicle_documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_not_found.
        /// </summary>
        internal static string vehicle_not_found {
            get {
                return ResourceManager.GetString("vehicle_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_options.
        /// </summary>
        internal static string vehicle_options {
            get {
                return ResourceManager.GetString("vehicle_options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_options_title.
        /// </summary>
        internal static string vehicle_options_title {
            get {
                return ResourceManager.GetString("vehicle_options_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicle_reg_no.
        /// </summary>
        internal static string vehicle_reg_no {
            get {
                return ResourceManager.GetString("vehicle_reg_no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam vehicles_for_delivery.
        /// </summary>
        internal static string vehicles_for_delivery {
            get {
                return ResourceManager.GetString("vehicles_for_delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam version.
        /// </summary>
        internal static string version {
            get {
                return ResourceManager.GetString("version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam view_photo.
        /// </summary>
        internal static string view_photo {
            get {
                return ResourceManager.GetString("view_photo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam warning.
        /// </summary>
        internal static string warning {
            get {
                return ResourceManager.GetString("warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam would_the_customer_like_to_receive_delivery_form_by_e_mail.
        /// </summary>
        internal static string would_the_customer_like_to_receive_delivery_form_by_e_mail {
            get {
                return ResourceManager.GetString("would_the_customer_like_to_receive_delivery_form_by_e_mail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam would_you_like_to_receive_copies_of_these_forms_by_email_.
        /// </summary>
        internal static string would_you_like_to_receive_copies_of_these_forms_by_email_ {
            get {
                return ResourceManager.GetString("would_you_like_to_receive_copies_of_these_forms_by_email_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam yes.
        /// </summary>
        internal static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
    }
}
