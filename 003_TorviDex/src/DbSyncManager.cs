// Ignore Spelling: Provision Util Sync

using Fox.ORM;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.SqlServer;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TorviDex
{

	public static class DbSyncManager
	{
        private static Regex CamelReg = new Regex("(?<=[A-Z])(?=[A-Z][a-z]) | (?<=[^A-Z])(?=[A-Z]) | (?<=[A-Za-z])(?=[^A-Za-z])", RegexOptions.IgnorePatternWhitespace);

        private static TorviDexOrchestrator _syncOrchestrator;
        private static List<string> _mainSyncScopes;
        private static List<string> _otherSyncScopes;
        private static List<string> _currentScopeTables = new List<string>();

        private static List<ProvisionTables> _provisionTables = new List<ProvisionTables>();

        private static bool _syncInProgress = false;

        public static List<string> CurrentScopeTables
        {
            get
            {
                return _currentScopeTables;
            }
        }

        public static bool SyncInProgress
        {
            get
            {
                return _syncInProgress;
            }
        }

        public class TorviDexOrchestrator : SyncOrchestrator
        {
            private string _localProviderDatabase;
            private string _remoteProviderDatabase;

            public string ErrorMessage
            {
                get
                {
                    return _errorMessage;
                }
            }

            private string _errorMessage = string.Empty;

            public TorviDexOrchestrator(RelationalSyncProvider localProvider, RelationalSyncProvider remoteProvider)
            {
                this.LocalProvider = localProvider;
                this.RemoteProvider = remoteProvider;
                this.Direction = SyncDirectionOrder.UploadAndDownload;

                _localProviderDatabase = localProvider.Connection.Database.ToString();
                _remoteProviderDatabase = remoteProvider.Connection.Database.ToString();

                localProvider.ApplyChangeFailed += new EventHandler<DbApplyChangeFailedEventArgs>(dbProvider_ApplyChangeFailed);
                remoteProvider.ApplyChangeFailed += new EventHandler<DbApplyChangeFailedEventArgs>(dbProvider_ApplyChangeFailed);
            }

            void dbProvider_ApplyChangeFailed(object sender, DbApplyChangeFailedEventArgs e)
            {
                StringBuilder ErrorDetail = new StringBuilder();

                var dbName = e.Connection.Database.ToString();
                var otherDbName = dbName == _localProviderDatabase ? _remoteProviderDatabase : _localProviderDatabase;

                ErrorDetail.Append("Conflict of type " + e.Conflict.Type + " was detected at " + dbName + ".\n\n");
                if (e.Conflict.Type == DbConflictType.LocalUpdateRemoteUpdate)
                {
                    DataTable localChange = e.Conflict.RemoteChange;
                    DataTable remoteChange = e.Conflict.LocalChange;
                    int localColumnCount = localChange.Columns.Count;
                    int remoteColumnCount = remoteChange.Columns.Count;

                    ErrorDetail.Append("Row from database " + dbName + "\n");
                    ErrorDetail.Append(" | ");
                    for (int i = 0; i < remoteColumnCount; ++i)
                    {
                        ErrorDetail.Append(remoteChange.Rows[0][i] + " | ");
                    }

                    ErrorDetail.Append("\n\nRow from database " + otherDbName + "\n");
                    ErrorDetail.Append(" | ");
                    for (int i = 0; i < localColumnCount; ++i)
                    {
                        ErrorDetail.Append(localChange.Rows[0][i] + " | ");
                    }
                }
                else if (e.Conflict.Type == DbConflictType.ErrorsOccurred)
                {
                    ErrorDetail.Append("** APPLY CHANGE FAILURE AT " + dbName.ToUpper() + " **\n");

                    ErrorDetail.Append("Error source: " + e.Error.Source + "\n");
                    ErrorDetail.Append("Error message: " + e.Error.Message + "\n");
                }

                _errorMessage += ErrorDetail.ToString();
            }
        }

        static DbSyncManager()
        {
            // StartUp
            _provisionTables.Add(new ProvisionTables(1, "StartUpSyncScope", new List<string>() { "DatabaseSetting" }));

            _provisionTables.Add(new ProvisionTables(1, "MainSupportSyncScope", new List<string>() { "ConfigurationType", "Title", "Gender", "Nationality", "NoteType", "PhoneType", "BadgeType", "ConnectedApplication", "EmailTemplateType", "IssuableItemAuditDirection", "IssuableItemCategoryType", "UserField", "UserPermission", "VisitAlterationAction", "VisitUserField", "VisitEventType", "EmailTemplateSmtp", "AccessLevel", "CheckinStage", "BadgeLayout", "ReportTemplate" }));

            _provisionTables.Add(new ProvisionTables(1, "MainLocationSyncScope", new List<string>() { "Location", "LocationDaySetting", "LocationInfo", "LocationReportTemplate", "LocationUserRequiredField", "LocationVisitUserRequiredField", "LocationEmail", "LocationPhoneNumber", "LocationCheckinStage", "Error", "MessageAction", "Message", "Resource", "Configuration", "EmailTemplate", "Badge" }));
            _provisionTables.Add(new ProvisionTables(31, "MainLocationSyncScope", new List<string>() { "Location", "LocationDaySetting", "LocationInfo", "LocationReportTemplate", "LocationUserRequiredField", "LocationVisitUserRequiredField", "LocationEmail", "LocationPhoneNumber", "LocationCheckinStage", "MessageAction", "Message", "Resource", "Configuration", "EmailTemplate", "Badge" }));
            _provisionTables.Add(new ProvisionTables(31, "ErrorSyncScope", new List<string>() { "Error" }));

            _provisionTables.Add(new ProvisionTables(1, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "VisitUserType", "VisitUserTypeDaySetting", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(15, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "VisitUserType", "VisitUserTypeDaySetting", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(18, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "CompanyLogo", "VisitUserType", "VisitUserTypeDaySetting", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(22, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "CompanyLogo", "VisitUserType", "VisitUserTypeDaySetting", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserHomeLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(23, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "CompanyLogo", "CompanyJobType", "VisitUserType", "VisitUserTypeDaySetting", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserHomeLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(25, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "CompanyLogo", "CompanyJobType", "VisitUserType", "VisitUserTypeDaySetting", "VisitUserTypeEmailTemplate", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserHomeLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserUserGroup", "CompanyUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(37, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "CompanyLogo", "CompanyJobType", "VisitUserType", "VisitUserTypeDaySetting", "VisitUserTypeEmailTemplate", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserHomeLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserNotificationAudit", "CompanyNotificationAudit", "UserUserGroup", "CompanyUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));
            _provisionTables.Add(new ProvisionTables(41, "MainUserSyncScope", new List<string>() { "Company", "CompanyLocation", "CompanyEmail", "CompanyPhoneNumber", "CompanyNote", "CompanyLogo", "CompanyJobType", "VisitUserType", "VisitUserTypeDaySetting", "VisitUserTypeEmailTemplate", "Signature", "UserGroup", "UserGroupPermission", "User", "UserSelfCheckinHostLocation", "UserHostLocation", "UserLocation", "UserHomeLocation", "UserNote", "UserReportTemplate", "UserSetting", "UserNationality", "UserNotificationAudit", "UserAuthoriser", "UserHost", "CompanyNotificationAudit", "UserUserGroup", "CompanyUserGroup", "Email", "PhoneNumber", "LoginAttempt" }));

            _provisionTables.Add(new ProvisionTables(1, "MainVisitSyncScope", new List<string>() { "VisitType", "Visit", "VisitLocation", "VisitNote", "VisitAudit", "VisitUser", "VisitUserNote", "VisitUserPass", "VisitUserDate", "VisitEvent" }));
            _provisionTables.Add(new ProvisionTables(15, "MainVisitSyncScope", new List<string>() { "VisitType", "Visit", "VisitLocation", "VisitNote", "VisitAudit", "VisitUser", "VisitUserNote", "VisitUserPass", "VisitUserDate", "VisitUserNotificationAudit", "VisitEvent" }));
            _provisionTables.Add(new ProvisionTables(16, "MainVisitSyncScope", new List<string>() { "VisitType", "Visit", "VisitLocation", "VisitNote", "VisitAudit", "VisitUser", "VisitUserNote", "VisitUserPass", "VisitUserDate", "VisitUserNotificationAudit", "VisitEvent", "VisitCompany", "VisitCompanyDate", "VisitCompanyUserPermit" }));
            _provisionTables.Add(new ProvisionTables(24, "MainVisitSyncScope", new List<string>() { "VisitType", "Visit", "VisitLocation", "VisitNote", "VisitAudit", "VisitUser", "VisitUserNote", "VisitUserPass", "VisitUserDate", "VisitUserNotificationAudit", "VisitEvent", "VisitCompany", "VisitCompanyDate" }));

            _provisionTables.Add(new ProvisionTables(1, "MainIssuableItemsSyncScope", new List<string>() { "IssuableItemCategory", "IssuableItem", "IssuableItemAudit", "IssuableItemIssue", "IssuableItemIssueAudit" }));

            _provisionTables.Add(new ProvisionTables(1, "MainCustomSyncScope", new List<string>() { "CustomFieldType", "CustomFieldTypeVisitUserType", "CustomField" }));
            _provisionTables.Add(new ProvisionTables(28, "MainCustomSyncScope", new List<string>() { "CustomFieldType", "CustomFieldTypeVisitUserType", "CustomFieldTypeVisitType", "CustomField" }));

            _provisionTables.Add(new ProvisionTables(1, "MainPhotoSyncScope", new List<string>() { "UserPhoto" }));

            _provisionTables.Add(new ProvisionTables(1, "MainDocumentSyncScope", new List<string>() { "DocumentType", "Document", "DocumentLocation", "EmailTemplateDocument", "UserDocument", "VisitDocument", "LocationDocument", "CompanyDocument" }));
            _provisionTables.Add(new ProvisionTables(26, "MainDocumentSyncScope", new List<string>() { "DocumentType", "Document", "DocumentLocation", "EmailTemplateDocument", "UserDocument", "VisitDocument", "LocationDocument", "CompanyDocument", "LocationRequiredDocumentType" }));
            _provisionTables.Add(new ProvisionTables(40, "MainDocumentSyncScope", new List<string>() { "DocumentType", "Document", "DocumentLocation", "EmailTemplateDocument", "UserDocument", "VisitDocument", "LocationDocument", "CompanyDocument", "LocationRequiredDocumentType", "DocumentTypeNotification", "DocumentNotificationAudit" }));

            _provisionTables.Add(new ProvisionTables(1, "MainScreenSyncScope", new List<string>() { "Screen", "ScreenContent" }));

            _provisionTables.Add(new ProvisionTables(1, "MainPermitSyncScope", new List<string>() { "Permit", "CompanyPermit", "CompanyPermitDocument", "UserPermit", "UserPermitDocument", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitTypePermit", "VisitUserTypePermit" }));
            _provisionTables.Add(new ProvisionTables(15, "MainPermitSyncScope", new List<string>() { "Permit", "PermitNotification", "PermitAuthorise", "PermitAudit", "CompanyPermit", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitAudit", "UserPermit", "UserPermitNote", "UserPermitDocument", "UserPermitAudit", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitPermitAudit", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit" }));
            _provisionTables.Add(new ProvisionTables(19, "MainPermitSyncScope", new List<string>() { "Permit", "PermitVersion", "PermitVersionScreen", "PermitNotification", "PermitAuthorise", "PermitAudit", "CompanyPermit", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitAudit", "UserPermit", "UserPermitNote", "UserPermitDocument", "UserPermitAudit", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitPermitAudit", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit" }));
            _provisionTables.Add(new ProvisionTables(22, "MainPermitSyncScope", new List<string>() { "Permit", "PermitVersion", "PermitVersionScreen", "PermitNotification", "PermitAuthorise", "PermitCreationStage", "PermitAudit", "CompanyPermit", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitAudit", "UserPermit", "UserPermitNote", "UserPermitDocument", "UserPermitAudit", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitPermitAudit", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit" }));
            _provisionTables.Add(new ProvisionTables(24, "MainPermitSyncScope", new List<string>() { "Permit", "PermitVersion", "PermitVersionScreen", "PermitNotification", "PermitAuthorise", "PermitCreationStage", "PermitAudit", "CompanyPermit", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitAudit", "UserPermit", "UserPermitNote", "UserPermitDocument", "UserPermitAudit", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitPermitAudit", "VisitCompanyUserPermit", "VisitCompanyUserPermitAudit", "VisitCompanyUserPermitDocument", "VisitCompanyUserPermitNote", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit" }));
            _provisionTables.Add(new ProvisionTables(25, "MainPermitSyncScope", new List<string>() { "Permit", "PermitVersion", "PermitVersionScreen", "PermitNotification", "PermitAuthorise", "PermitCreationStage", "PermitAudit", "CompanyPermit", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitSignature", "CompanyPermitAudit", "UserPermit", "UserPermitNote", "UserPermitDocument", "UserPermitSignature", "UserPermitAudit", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitPermitSignature", "VisitPermitAudit", "VisitCompanyUserPermit", "VisitCompanyUserPermitAudit", "VisitCompanyUserPermitDocument", "VisitCompanyUserPermitSignature", "VisitCompanyUserPermitNote", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit" }));
            _provisionTables.Add(new ProvisionTables(37, "MainPermitSyncScope", new List<string>() { "Permit", "PermitVersion", "PermitVersionScreen", "PermitNotification", "PermitAuthorise", "PermitCreationStage", "PermitAudit", "CompanyPermit", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitSignature", "CompanyPermitAudit", "UserPermit", "UserPermitNote", "UserPermitDocument", "UserPermitSignature", "UserPermitAudit", "VisitPermit", "VisitPermitNote", "VisitPermitDocument", "VisitPermitSignature", "VisitPermitAudit", "VisitCompanyUserPermit", "VisitCompanyUserPermitAudit", "VisitCompanyUserPermitDocument", "VisitCompanyUserPermitSignature", "VisitCompanyUserPermitNote", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit", "VisitPermitNotificationAudit", "UserPermitNotificationAudit", "VisitCompanyUserPermitNotificationAudit", "CompanyPermitNotificationAudit" }));
            _provisionTables.Add(new ProvisionTables(40, "MainPermitSyncScope", new List<string>() { "Permit", "PermitVersion", "PermitVersionScreen", "PermitNotification", "PermitAuthorise", "PermitCreationStage", "PermitAudit", "PermitConflict", "CompanyPermit", "CompanyPermitLocation", "CompanyPermitNote", "CompanyPermitDocument", "CompanyPermitSignature", "CompanyPermitAudit", "UserPermit", "UserPermitLocation", "UserPermitNote", "UserPermitDocument", "UserPermitSignature", "UserPermitAudit", "VisitPermit", "VisitPermitLocation", "VisitPermitNote", "VisitPermitDocument", "VisitPermitSignature", "VisitPermitAudit", "VisitCompanyUserPermit", "VisitCompanyUserPermitLocation", "VisitCompanyUserPermitAudit", "VisitCompanyUserPermitDocument", "VisitCompanyUserPermitSignature", "VisitCompanyUserPermitNote", "VisitTypePermit", "VisitUserTypePermit", "LocationRequiredPermit", "VisitPermitNotificationAudit", "UserPermitNotificationAudit", "VisitCompanyUserPermitNotificationAudit", "CompanyPermitNotificationAudit" }));

            _provisionTables.Add(new ProvisionTables(1, "MainJobSyncScope", new List<string>() { "Equipment", "Hazard", "PPE", "Risk", "JobType", "JobTypePermit", "JobTypeScreen", "Job", "JobNote", "JobEquipment", "JobHazard", "JobPPE", "JobRisk", "JobPermit" }));
            _provisionTables.Add(new ProvisionTables(15, "MainJobSyncScope", new List<string>() { "Equipment", "Hazard", "PPE", "Risk", "JobType", "JobTypePermit", "JobTypeScreen", "Job", "JobNote", "JobDocument", "JobEquipment", "JobHazard", "JobPPE", "JobRisk", "JobLocation", "JobPermit" }));
            
            _provisionTables.Add(new ProvisionTables(1, "DocumentStoreSyncScope", new List<string>() { "DocumentStore" }));

            _provisionTables.Add(new ProvisionTables(1, "SyncLogSyncScope", new List<string>() { "SyncLog", "SyncLogData" }));

            _provisionTables.Add(new ProvisionTables(1, "SkyTouchSyncScope", new List<string>() { "Language", "MachineProfile", "MachineProfileHost", "MachineProfileLocation", "MachineProfileLanguage", "MachineProfileScreen", "MachineProfileScreenLocation", "MachineProfileVisitType", "MachineProfileVisitUserType", "Machine" }));

            _provisionTables.Add(new ProvisionTables(22, "LDAPSyncScope", new List<string>() { "LDAPHistory" }));

            _provisionTables.Add(new ProvisionTables(49, "MainDeviceMediaSyncScope", new List<string>() { "[DeviceMedia].[DeviceMediaMapping]", "[DeviceMedia].[DeviceMediaType]" }));
        }

        public static void ProvisionHost1_1(SqlConnection serverConn)
        {
            DbSyncScopeDescription dataSyncScopeDesc = new DbSyncScopeDescription("DataSyncScope");
            ServerConnection s = new ServerConnection(serverConn);
            Server sqlServer = new Server(s);

            Database databaseObject = new Database(sqlServer, serverConn.Database);
            databaseObject.Refresh();

            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("BadgeLayout", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("BadgeType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Company", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("ConnectedApplication", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("DatabaseSetting", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("EmailTemplateType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Error", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Gender", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemAuditDirection", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemCategoryType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Location", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LoginAttempt", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MessageAction", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Nationality", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("NoteType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PhoneType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("ReportTemplate", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Signature", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Title", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserField", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPermission", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Visit", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitAlterationAction", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitEventType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserField", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Badge", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyLocation", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("EmailTemplate", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemCategory", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationDaySetting", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationInfo", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationReportTemplate", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationUserRequiredField", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationVisitUserRequiredField", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Message", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Pass", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Resource", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitLocation", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitNote", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserType", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserTypeDaySetting", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("User", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserHostLocation", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserLocation", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserNote", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPhoto", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserReportTemplate", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserSetting", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserUserPermission", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Email", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItem", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemAudit", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PhoneNumber", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitAudit", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUser", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserNote", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserPass", serverConn));
            dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitEvent", serverConn));

            SqlSyncScopeProvisioning serverConfig = new SqlSyncScopeProvisioning(serverConn, dataSyncScopeDesc);
            serverConfig.SetCreateTableDefault(DbSyncCreationOption.Create);
            serverConfig.Apply();
        }
        
        public static void ProvisionHost1_2(SqlConnection serverConn, Version DatabaseVersion)
        {
            var databaseScopes = _provisionTables.Where(scope => scope.ProvisionVersion <= DatabaseVersion.Build).Select(scope => scope.ProvisionName).Distinct();

            ServerConnection s = new ServerConnection(serverConn);
            Server sqlServer = new Server(s);

            Database databaseObject = new Database(sqlServer, serverConn.Database);
            databaseObject.Refresh();

            foreach (var provisionName in databaseScopes)
            {
                var provisionScope = _provisionTables.Where(scope => scope.ProvisionName == provisionName).Where(scope => scope.ProvisionVersion <= DatabaseVersion.Build).OrderByDescending(scope => scope.ProvisionVersion).FirstOrDefault();
                if (null != provisionScope)
                {
                    DbSyncScopeDescription dataSyncScopeDesc = new DbSyncScopeDescription(provisionName);

                    foreach (string tableName in provisionScope.TableNames)
                    {
                        dataSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable(tableName, serverConn));
                    }

                    SqlSyncScopeProvisioning serverConfig = new SqlSyncScopeProvisioning(serverConn, dataSyncScopeDesc);
                    serverConfig.SetCreateTableDefault(DbSyncCreationOption.Create);
                    serverConfig.Apply();
                }
            }

            try
            {
                SqlCommand command = new SqlCommand("UPDATE DatabaseSetting SET Value = @Value WHERE Setting = @Setting IF @@ROWCOUNT = 0 INSERT INTO DatabaseSetting(Setting, Value) VALUES(@Setting, @Value)", serverConn);
                command.Parameters.AddWithValue("@Setting", DatabaseSettings.DatabaseVersion.ToString());
                command.Parameters.AddWithValue("@Value", DatabaseVersion.ToString());
                command.ExecuteNonQuery();
            }
            catch { }
        }

        public static void ProvisionHost1_2OLD(SqlConnection serverConn)
        {
            DbSyncScopeDescription startUpSyncScopeDesc = new DbSyncScopeDescription("StartUpSyncScope");
            ServerConnection s = new ServerConnection(serverConn);
            Server sqlServer = new Server(s);

            Database databaseObject = new Database(sqlServer, serverConn.Database);
            databaseObject.Refresh();

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("DatabaseSetting", serverConn));

            var StartUpSyncScopeConfig = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig.Apply();

            // Main Support Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainSupportSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("ConfigurationType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Title", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Gender", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Nationality", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("NoteType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PhoneType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("BadgeType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("ConnectedApplication", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("EmailTemplateType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemAuditDirection", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemCategoryType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserField", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPermission", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitAlterationAction", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserField", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitEventType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("EmailTemplateSmtp", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("AccessLevel", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CheckinStage", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("BadgeLayout", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("ReportTemplate", serverConn));

            var StartUpSyncScopeConfig2 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig2.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig2.Apply();

            // Main Location Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainLocationSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Location", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationDaySetting", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationInfo", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationReportTemplate", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationUserRequiredField", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationVisitUserRequiredField", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationEmail", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationPhoneNumber", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationCheckinStage", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Error", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MessageAction", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Message", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Resource", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Configuration", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("EmailTemplate", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Badge", serverConn));

            var StartUpSyncScopeConfig3 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig3.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig3.Apply();

            // Main User Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainUserSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Company", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyEmail", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyPhoneNumber", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyLogo", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserTypeDaySetting", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Signature", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserGroup", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserGroupPermission", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("User", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserSelfCheckinHostLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserHostLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserHomeLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserReportTemplate", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserSetting", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserNationality", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserUserGroup", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Email", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PhoneNumber", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LoginAttempt", serverConn));

            var StartUpSyncScopeConfig4 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig4.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig4.Apply();

            // Main Visit Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainVisitSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Visit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUser", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserPass", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserDate", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserNotificationAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitEvent", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitCompany", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitCompanyDate", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitCompanyUserPermit", serverConn));

            var StartUpSyncScopeConfig5 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig5.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig5.Apply();

            // Main Issueable Items Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainIssuableItemsSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemCategory", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItem", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemIssue", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("IssuableItemIssueAudit", serverConn));

            var StartUpSyncScopeConfig6 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig6.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig6.Apply();

            // Main Custom Fields
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainCustomSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CustomFieldType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CustomFieldTypeVisitUserType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CustomField", serverConn));

            var StartUpSyncScopeConfig7 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig7.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig7.Apply();

            // Main Photo Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainPhotoSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPhoto", serverConn));

            var StartUpSyncScopeConfig8 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig8.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig8.Apply();

            // Main Document Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainDocumentSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("DocumentType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Document", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("DocumentLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("EmailTemplateDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyDocument", serverConn));

            var StartUpSyncScopeConfig9 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig9.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig9.Apply();

            // Main Screens Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainScreenSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Screen", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("ScreenContent", serverConn));

            var StartUpSyncScopeConfig10 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig10.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig10.Apply();

            // Main Permit Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainPermitSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Permit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PermitVersion", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PermitVersionScreen", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PermitNotification", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PermitAuthorise", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PermitCreationStage", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PermitAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyPermit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyPermitNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyPermitDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("CompanyPermitAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPermit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPermitNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPermitDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("UserPermitAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitPermit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitPermitNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitPermitDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitPermitAudit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitTypePermit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("VisitUserTypePermit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LocationRequiredPermit", serverConn));

            var StartUpSyncScopeConfig11 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig11.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig11.Apply();

            // Main Job Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("MainJobSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Equipment", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Hazard", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("PPE", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Risk", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobTypePermit", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobTypeScreen", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Job", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobNote", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobDocument", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobEquipment", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobHazard", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobPPE", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobRisk", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("JobPermit", serverConn));

            var StartUpSyncScopeConfig12 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig12.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig12.Apply();

            // Main Document Store Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("DocumentStoreSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("DocumentStore", serverConn));

            var StartUpSyncScopeConfig13 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig13.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig13.Apply();

            // Main Sync Log Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("SyncLogSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("SyncLog", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("SyncLogData", serverConn));

            var StartUpSyncScopeConfig14 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig14.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig14.Apply();

            // Sky Touch Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("SkyTouchSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Language", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfile", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileHost", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileLanguage", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileScreen", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileScreenLocation", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileVisitType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("MachineProfileVisitUserType", serverConn));
            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("Machine", serverConn));

            var StartUpSyncScopeConfig15 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig15.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig15.Apply();

            // LDAP History Tables
            startUpSyncScopeDesc = new DbSyncScopeDescription("LDAPSyncScope");

            startUpSyncScopeDesc.Tables.Add(SqlSyncDescriptionBuilder.GetDescriptionForTable("LDAPHistory", serverConn));

            var StartUpSyncScopeConfig16 = new SqlSyncScopeProvisioning(serverConn, startUpSyncScopeDesc);
            StartUpSyncScopeConfig16.SetCreateTableDefault(DbSyncCreationOption.Create);
            StartUpSyncScopeConfig16.Apply();

            try
            {
                SqlCommand command = new SqlCommand("SELECT Value FROM DatabaseSetting WHERE Setting = @Setting", serverConn);
                command.Parameters.AddWithValue("@Setting", DatabaseSettings.Version.ToString());
                object obj = command.ExecuteScalar();

                command = new SqlCommand("UPDATE DatabaseSetting SET Value = @Value WHERE Setting = @Setting IF @@ROWCOUNT = 0 INSERT INTO DatabaseSetting(Setting, Value) VALUES(@Setting, @Value)", serverConn);
                command.Parameters.AddWithValue("@Setting", DatabaseSettings.DatabaseVersion.ToString());
                command.Parameters.AddWithValue("@Value", Convert.ToString(obj));
                command.ExecuteNonQuery();
            }
            catch { }
        }

        public static void ProvisionClient(SqlConnection clientConn, SqlConnection serverConn)
        {
            DbSyncScopeDescription scopeDesc;
            SqlSyncScopeProvisioning clientConfig;
            List<string> scopeNames = new List<string>();

            SqlCommand scopeCommand = new SqlCommand("SELECT [sync_scope_name] FROM [scope_info] ORDER BY [scope_local_id]", serverConn);
            serverConn.Open();
            SqlDataReader scopeReader = scopeCommand.ExecuteReader(CommandBehavior.CloseConnection);
            while (scopeReader.Read()) scopeNames.Add(scopeReader[0].ToString());
            scopeReader.Close();

            foreach (var scope in scopeNames)
            {
                scopeDesc = SqlSyncDescriptionBuilder.GetDescriptionForScope(scope, serverConn);
                clientConfig = new SqlSyncScopeProvisioning(clientConn, scopeDesc);
                clientConfig.SetCreateTableDefault(DbSyncCreationOption.Create);
                clientConfig.Apply();
            }
        }

        public static void DeprovisionDatabase(SqlConnection serverConn)
        {
            // Deprovision the database.
            SqlSyncScopeDeprovisioning deprovisioning = new SqlSyncScopeDeprovisioning(serverConn);

            try
            {
                deprovisioning.DeprovisionStore();
            }
            catch { }
        }

        private static void GetSyncScopeTables(string ScopeDescription, bool Append, SqlConnection Connection)
        {
            if (!Append) _currentScopeTables.Clear();
            SqlCommand command = new SqlCommand("SELECT [config_data] FROM [scope_config] JOIN [scope_info] ON [scope_info].[scope_config_id] = [scope_config].[config_id] WHERE [scope_info].[sync_scope_name] = @ScopeName", Connection);
            command.Parameters.AddWithValue("@ScopeName", (object)ScopeDescription ?? DBNull.Value);
            Connection.Open();
            object data = command.ExecuteScalar();
            if (data != null)
            {
                XDocument document = XDocument.Parse(data.ToString());

                _currentScopeTables.AddRange((from d in document.Descendants("Adapter") select d.Attribute("Name").Value.Replace("[", "").Replace("]", "")).ToList());
            }
            Connection.Close();
        }

        public static event EventHandler<DbSyncProgressEventArgs> ProgressChanged;

        private static void OnProgressChanged(DbSyncProgressEventArgs e)
        {

            // Check that there are subscribers.
            if (null != ProgressChanged)
            {
                // Notify all subscribers that the event has occurred.
                ProgressChanged(null, e);
            }
        }

        public static event EventHandler<DbSelectingChangesEventArgs> SelectingChanges;
        private static void OnSelectingChanges(DbSelectingChangesEventArgs e)
        {
            // Check that there are subscribers.
            if (null != SelectingChanges)
            {
                // Notify all subscribers that the event has occurred.
                SelectingChanges(null, e);
            }
        }

        public static event EventHandler<DbChangesSelectedEventArgs> SelectedChanges;
        private static void OnSelectedChanges(DbChangesSelectedEventArgs e)
        {
            // Check that there are subscribers.
            if (null != SelectedChanges)
            {
                // Notify all subscribers that the event has occurred.
                SelectedChanges(null, e);
            }
        }

        private static int GetDefaultSyncMemoryCache(int MemoryCache)
        {
            if (MemoryCache == 0 // 0 = Automatic
            )
            {
                int MinimumBatchSize = 5;
                PerformanceCounter AvaliableRam = new PerformanceCounter("Memory", "Available MBytes");
                int AvailableRamSize = System.Convert.ToInt32(AvaliableRam.NextValue());

                AvailableRamSize = AvailableRamSize / 2;

                if (AvailableRamSize < MinimumBatchSize)
                {
                    MinimumBatchSize = AvailableRamSize;
                }

                return MinimumBatchSize;
            }
            return MemoryCache;
        }

        private static int GetDefaultSyncBatchSize(int BatchSize)
        {
            if (BatchSize == 0 // 0 = Automatic
            )
            {
                int MinimumBatchSize = 5;
                PerformanceCounter AvaliableRam = new PerformanceCounter("Memory", "Available MBytes");
                int AvailableRamSize = System.Convert.ToInt32(AvaliableRam.NextValue());

                AvailableRamSize = AvailableRamSize / 4;

                if (AvailableRamSize < MinimumBatchSize)
                {
                    MinimumBatchSize = AvailableRamSize;
                }

                return MinimumBatchSize;
            }
            return BatchSize;
        }

        public static Tuple<int, string> PerformDataSync(SyncProcesses SyncProcess, List<SyncType> SyncTypes, int MemoryCache, int BatchSize, SqlConnection ClientConnection, SqlConnection ServerConnection)
        {
            string SyncResults = string.Empty;
            SyncOperationStatistics syncStats = null;
            bool coreSyncTablesProcessed = false;

            // Used to keep track of dependency sync failures
            int SyncFailureId = 0;

            if (_syncInProgress)
            {
                return new Tuple<int, string>(SyncFailureId, SyncResults);
            }
            else
            {
                _syncInProgress = true;

                try
                {
                    if (null == _mainSyncScopes)
                    {
                        try
                        {
                            _mainSyncScopes = new List<string>();
                            _otherSyncScopes = new List<string>();

                            SqlCommand scopeCommand = new SqlCommand("SELECT [sync_scope_name] FROM [scope_info] ORDER BY [scope_local_id]", ClientConnection);
                            ClientConnection.Open();
                            SqlDataReader scopeReader = scopeCommand.ExecuteReader(CommandBehavior.CloseConnection);
                            while (scopeReader.Read()) { if (scopeReader[0].ToString().StartsWith("Main")) _mainSyncScopes.Add(scopeReader[0].ToString()); else _otherSyncScopes.Add(scopeReader[0].ToString()); }

                            int iIssuableItemsSyncScopeIndex = _mainSyncScopes.IndexOf("MainIssuableItemsSyncScope");
                            int iVisitSyncScopeIndex = _mainSyncScopes.IndexOf("MainVisitSyncScope");

                            if (iIssuableItemsSyncScopeIndex >= 0)
                            {
                                if (iVisitSyncScopeIndex >= 0)
                                {
                                    if (iIssuableItemsSyncScopeIndex < iVisitSyncScopeIndex)
                                    {
                                        _mainSyncScopes[iIssuableItemsSyncScopeIndex] = "MainVisitSyncScope";
                                        _mainSyncScopes[iVisitSyncScopeIndex] = "MainIssuableItemsSyncScope";
                                    }
                                }
                            }
                        }
                        finally
                        {
                            ClientConnection.Close();
                        }
                    }

                    foreach (SyncType syncType in SyncTypes)
                    {
                        SyncType workingSyncType = syncType;

                        if (workingSyncType == SyncType.StartUp)
                        {
                            GetSyncScopeTables("StartUpSyncScope", false, ServerConnection);
                            syncStats = ProcessSyncScope(SyncProcess, "StartUpSyncScope", SyncDirectionOrder.Download, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);

                            SyncFailureId += syncStats.DownloadChangesFailed;
                            SyncFailureId += syncStats.UploadChangesFailed;

                            SyncResults += BuildResponse("Startup Sync", syncStats);

                            SqlCommand scopeCommand = new SqlCommand("SELECT [Value] FROM [DatabaseSetting] WHERE [Setting] = @Setting", ClientConnection);
                            scopeCommand.Parameters.AddWithValue("@Setting", DatabaseSettings.UseLightSync.ToString());
                            ClientConnection.Open();

                            object useLightSyncObj = scopeCommand.ExecuteScalar();

                            ClientConnection.Close();

                            if (null != useLightSyncObj && useLightSyncObj.ToString().ToUpper() == "TRUE") workingSyncType = SyncType.SyncLog;
                        }
                        if (workingSyncType == SyncType.Support)
                        {
                            _currentScopeTables.Clear();
                            if (_mainSyncScopes.Contains("MainSupportSyncScope"))
                            {
                                GetSyncScopeTables("MainSupportSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "MainSupportSyncScope", SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("Support Sync", syncStats);
                            }
                            else
                            {
                                if (!coreSyncTablesProcessed)
                                {
                                    foreach (var scopeName in _mainSyncScopes) GetSyncScopeTables(scopeName, true, ServerConnection);

                                    foreach (string scopeName in _mainSyncScopes)
                                    {
                                        syncStats = ProcessSyncScope(SyncProcess, scopeName, SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                        SyncFailureId += syncStats.DownloadChangesFailed;
                                        SyncFailureId += syncStats.UploadChangesFailed;
                                        SyncResults += BuildResponse(CamelReg.Replace(scopeName, " "), syncStats);
                                    }
                                    coreSyncTablesProcessed = true;
                                }
                            }
                        }
                        if (workingSyncType == SyncType.Location)
                        {
                            _currentScopeTables.Clear();
                            if (_mainSyncScopes.Contains("MainLocationSyncScope"))
                            {
                                GetSyncScopeTables("MainLocationSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "MainLocationSyncScope", SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("Location Sync", syncStats);
                            }
                            else
                            {
                                if (!coreSyncTablesProcessed)
                                {
                                    foreach (var scopeName in _mainSyncScopes) GetSyncScopeTables(scopeName, true, ServerConnection);

                                    foreach (string scopeName in _mainSyncScopes)
                                    {
                                        syncStats = ProcessSyncScope(SyncProcess, scopeName, SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                        SyncFailureId += syncStats.DownloadChangesFailed;
                                        SyncFailureId += syncStats.UploadChangesFailed;
                                        SyncResults += BuildResponse(CamelReg.Replace(scopeName, " "), syncStats);
                                    }
                                    coreSyncTablesProcessed = true;
                                }
                            }
                        }
                        if (workingSyncType == SyncType.Error)
                        {
                            _currentScopeTables.Clear();
                            if (_otherSyncScopes.Contains("ErrorSyncScope"))
                            {
                                GetSyncScopeTables("ErrorSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "ErrorSyncScope", SyncDirectionOrder.Upload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("Error Sync", syncStats);
                            }
                        }
                        if (workingSyncType == SyncType.User)
                        {
                            _currentScopeTables.Clear();
                            if (_mainSyncScopes.Contains("MainUserSyncScope"))
                            {
                                GetSyncScopeTables("MainUserSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "MainUserSyncScope", SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("User Sync", syncStats);
                            }
                            else
                            {
                                if (!coreSyncTablesProcessed)
                                {
                                    foreach (var scopeName in _mainSyncScopes) GetSyncScopeTables(scopeName, true, ServerConnection);

                                    foreach (string scopeName in _mainSyncScopes)
                                    {
                                        syncStats = ProcessSyncScope(SyncProcess, scopeName, SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                        SyncFailureId += syncStats.DownloadChangesFailed;
                                        SyncFailureId += syncStats.UploadChangesFailed;
                                        SyncResults += BuildResponse(CamelReg.Replace(scopeName, " "), syncStats);
                                    }
                                    coreSyncTablesProcessed = true;
                                }
                            }
                        }
                        if (workingSyncType == SyncType.Main && !coreSyncTablesProcessed)
                        {
                            _currentScopeTables.Clear();
                            foreach (var scopeName in _mainSyncScopes) GetSyncScopeTables(scopeName, true, ServerConnection);

                            foreach (string scopeName in _mainSyncScopes)
                            {
                                if (scopeName == "")
                                {
                                }
                                else
                                {
                                    syncStats = ProcessSyncScope(SyncProcess, scopeName, SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                    SyncFailureId += syncStats.DownloadChangesFailed;
                                    SyncFailureId += syncStats.UploadChangesFailed;
                                    SyncResults += BuildResponse(CamelReg.Replace(scopeName, " "), syncStats);
                                }
                            }
                            coreSyncTablesProcessed = true;
                        }
                        if (workingSyncType == SyncType.SkyTouch)
                        {
                            _currentScopeTables.Clear();
                            if (_otherSyncScopes.Contains("SkyTouchSyncScope"))
                            {
                                GetSyncScopeTables("SkyTouchSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "SkyTouchSyncScope", SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("SkyTouch Sync", syncStats);
                            }
                        }
                        if (workingSyncType == SyncType.DocumentStore)
                        {
                            _currentScopeTables.Clear();
                            if (_otherSyncScopes.Contains("DocumentStoreSyncScope"))
                            {
                                GetSyncScopeTables("DocumentStoreSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "DocumentStoreSyncScope", SyncDirectionOrder.Upload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("Document Store Sync", syncStats);
                            }
                        }
                        if (workingSyncType == SyncType.GetDocumentStore)
                        {
                            _currentScopeTables.Clear();
                            if (_otherSyncScopes.Contains("DocumentStoreSyncScope"))
                            {
                                GetSyncScopeTables("DocumentStoreSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "DocumentStoreSyncScope", SyncDirectionOrder.UploadAndDownload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("Document Store Sync", syncStats);
                            }
                        }
                        if (workingSyncType == SyncType.SyncLog)
                        {
                            _currentScopeTables.Clear();
                            if (_otherSyncScopes.Contains("SyncLogSyncScope"))
                            {
                                GetSyncScopeTables("SyncLogSyncScope", false, ServerConnection);
                                syncStats = ProcessSyncScope(SyncProcess, "SyncLogSyncScope", SyncDirectionOrder.Upload, GetDefaultSyncMemoryCache(MemoryCache), GetDefaultSyncBatchSize(BatchSize), ClientConnection, ServerConnection);
                                SyncFailureId += syncStats.DownloadChangesFailed;
                                SyncFailureId += syncStats.UploadChangesFailed;
                                SyncResults += BuildResponse("Sync Logging", syncStats);
                            }
                        }
                    }
                }
                finally
                {
                    _syncInProgress = false;
                }
                return new Tuple<int, string>(SyncFailureId, SyncResults);
            }
        }

        private static SyncOperationStatistics ProcessSyncScope(SyncProcesses SyncProcess, string ScopeName, SyncDirectionOrder SyncDirectionOrder, int MemoryCache, int BatchSize, SqlConnection ClientConnection, SqlConnection ServerConnection)
        {
            // Instantiate the local provider for the scope.
            var localProvider = new SqlSyncProvider(ScopeName, ClientConnection);

            // Define sync event handlers for the local provider.
            localProvider.SyncProgress += new EventHandler<DbSyncProgressEventArgs>(localProvider_SyncProgress);

            // Instantiate the remote provider for the scope.
            var remoteProvider = new SqlSyncProvider(ScopeName, ServerConnection);

            remoteProvider.SelectingChanges += new EventHandler<DbSelectingChangesEventArgs>(remoteProvider_SelectingChanges);
            remoteProvider.ChangesSelected += new EventHandler<DbChangesSelectedEventArgs>(remoteProvider_ChangesSelected);

            if (MemoryCache > 0)
            {
                // Set memory cache size for the local and remote provider.
                remoteProvider.MemoryDataCacheSize = (uint)(MemoryCache) * 1000;
                localProvider.MemoryDataCacheSize = (uint)(MemoryCache) * 1000;
            }

            if (BatchSize > 0)
            {
                remoteProvider.ApplicationTransactionSize = BatchSize * 1000;
            }
            _syncOrchestrator = new TorviDexOrchestrator(localProvider, remoteProvider);
            _syncOrchestrator.Direction = SyncDirectionOrder;
            SyncOperationStatistics syncStats = _syncOrchestrator.Synchronize();
            #if DEBUG
                Debug.Print("Complete for Scope: " + ScopeName);
            #endif

            SyncLogging.Update(SyncProcess, syncStats.UploadChangesApplied, syncStats.UploadChangesFailed, 0, syncStats.DownloadChangesApplied, syncStats.DownloadChangesFailed, 0, _syncOrchestrator.ErrorMessage, ((_syncOrchestrator.ErrorMessage == string.Empty) ? true : false));

            // Unsubscribe from the events.
            localProvider.SyncProgress -= new EventHandler<DbSyncProgressEventArgs>(localProvider_SyncProgress);
            remoteProvider.SelectingChanges -= new EventHandler<DbSelectingChangesEventArgs>(remoteProvider_SelectingChanges);
            remoteProvider.ChangesSelected -= new EventHandler<DbChangesSelectedEventArgs>(remoteProvider_ChangesSelected);

            // Dispose sync providers.
            localProvider.Dispose();
            remoteProvider.Dispose();

            return syncStats;
        }

        public static void Cancel()
        {
            if (null != _syncOrchestrator)
            {
                if (_syncOrchestrator.State == SyncOrchestratorState.Uploading || _syncOrchestrator.State == SyncOrchestratorState.Downloading)
                {
                    _syncOrchestrator.Cancel();
                }
            }
        }

        private static string BuildResponse(string SyncDescription, SyncOperationStatistics syncStats)
        {
            StringBuilder resBuilder = new StringBuilder();
            resBuilder.Append(SyncDescription + " Data Stats\n");
            resBuilder.Append("Start Time: " + syncStats.SyncStartTime + "\n");
            resBuilder.Append("Complete Time: " + syncStats.SyncEndTime + "\n\n");

            resBuilder.Append("Downloads Successful: " + syncStats.DownloadChangesApplied + "\n");
            resBuilder.Append("Downloads Failed: " + syncStats.DownloadChangesFailed + "\n");
            resBuilder.Append("Downloads Total: " + syncStats.DownloadChangesTotal + "\n\n");

            resBuilder.Append("Uploads Successful: " + syncStats.UploadChangesApplied + "\n");
            resBuilder.Append("Uploads Failed: " + syncStats.UploadChangesFailed + "\n");
            resBuilder.Append("Uploads Total: " + syncStats.UploadChangesTotal + "\n\n");

            return resBuilder.ToString();
        }

        private static void remoteProvider_ChangesSelected(object sender, DbChangesSelectedEventArgs e)
        {
            OnSelectedChanges(e);
        }

        private static void remoteProvider_SelectingChanges(object sender, DbSelectingChangesEventArgs e)
        {
            OnSelectingChanges(e);
        }

        private static void localProvider_SyncProgress(object sender, DbSyncProgressEventArgs e)
        {
            OnProgressChanged(e);
        }
    }
}
