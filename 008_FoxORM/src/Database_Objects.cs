/*
 * Entity Framework entity classes for the FoxModel: a key/value setting row, a login attempt
 * record, and a phone number linked to a phone type and a user. DatabaseSetting also has static
 * helpers that look up a row by the name of a DatabaseSettings value through a BriroTo context and
 * read its string Value as a flag, a date or a licence expiry. Every helper reads through
 * GetSetting. GetValidLicence is the only helper that writes: it adds, changes or deletes the
 * AccountDisabled row and saves the context, and GetAccountDisabledSetting later reads that row.
 * Property setters report to the change tracker before and after storing a value.
 */
using System;
using System.Linq;
using Fox;
using FenraFen.ServerHelper;
using FenraFen;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;

namespace Fox.ORM
{
    /// <summary>
    /// There are no comments for DatabaseSetting in the schema.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DatabaseSetting")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class DatabaseSetting : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Pulls the catalog name out of a connection string. For example, "Data Source=s;Initial
        /// Catalog=Shop;User ID=u" gives "Shop".
        /// </summary>
        public static String Catalog(String ConnectionString)
        {
            // The 8 skips the length of "Catalog=". If that text is absent, IndexOf returns -1 and
            // the cut starts at index 7 instead.
            String find = ConnectionString.Substring(ConnectionString.IndexOf("Catalog=") + 8);
            // The catalog value must be followed by a semicolon. Without one, IndexOf returns -1
            // and Substring(0, -1) throws ArgumentOutOfRangeException.
            return find.Substring(0, find.IndexOf(";"));
        }

        public static DatabaseSetting GetSetting(DatabaseSettings Setting, BriroTo db)
        {
            // Rows are keyed by the enum member's name, so renaming a DatabaseSettings member
            // stops its stored row from being found.
            String SettingText = Setting.ToString();
            DatabaseSetting setting;
            // The read runs at ReadUncommitted isolation, so it can see rows that another
            // transaction has written but not yet committed. Only a query runs inside the scope.
            using (TransactionScope trx = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
            {
                // Debug.WriteLine is compiled in only for DEBUG builds. These trace lines record
                // the managed thread id on entry and exit.
                System.Diagnostics.Debug.WriteLine("Entering DatabaseSetting GetSetting, Thread." + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                // SingleOrDefault returns null when no row matches. Setting is the entity key, so
                // at most one row can match.
                setting = db.DatabaseSettings.SingleOrDefault(ds => ds.Setting == SettingText);
                System.Diagnostics.Debug.WriteLine("Leaving DatabaseSetting GetSetting, Thread." + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
            }
            return setting;
        }

        // Limited access accounts, disabled
        public static bool GetAccountDisabledSetting(BriroTo db)
        {
            // The result defaults to not disabled when no AccountDisabled row exists.
            bool disabled = false;
            DatabaseSetting accountDisabledSetting = GetSetting(DatabaseSettings.AccountDisabled, db);
            if (accountDisabledSetting != null)
            {
                // "False" in any letter case means enabled. Any other value except exactly "0"
                // means disabled. That includes "True", "yes" and a null Value, because null is
                // not equal to "0".
                if (String.Equals(accountDisabledSetting.Value, "False", StringComparison.OrdinalIgnoreCase))
                    disabled = false;
                else if (String.Equals(accountDisabledSetting.Value, "True", StringComparison.OrdinalIgnoreCase) || accountDisabledSetting.Value != "0")
                    disabled = true;
            }
            return disabled;
        }

        // Some enterpise subscription represent a fixed cost so we don't want to record billing information
        public static bool GetAccountBillableSetting(BriroTo db)
        {
            // The result defaults to billable when the AccountBillable row is missing.
            bool accountBillable = true;
            DatabaseSetting accountBillableSetting = GetSetting(DatabaseSettings.AccountBillable, db);
            if (accountBillableSetting != null)
            {
                // Only "False" in any case, or exactly "0", makes the account non-billable. Any
                // other text, including a null Value, leaves it billable.
                if (String.Equals(accountBillableSetting.Value, "False", StringComparison.OrdinalIgnoreCase))
                    accountBillable = false;
                else
                    accountBillable = String.Equals(accountBillableSetting.Value, "True", StringComparison.OrdinalIgnoreCase) || accountBillableSetting.Value != "0";
            }
            return accountBillable;
        }

        // This allows the providers of third party links to regulate whether third party links are to be shown.
        // They will be hidden if the value is set to a string equal to "FALSE", otherwise they will be shown.
        public static bool GetThirdPartyLinks(BriroTo db)
        {
            DatabaseSetting thirdPartyLinks = GetSetting(DatabaseSettings.ThirdPartyLinks, db);
            // A missing row shows the links. The value is upper-cased before the comparison, so
            // "false", "False" and "FALSE" all hide them.
            bool bThirdPartyLinks = thirdPartyLinks == null || thirdPartyLinks.Value.ToUpper() != "FALSE";
            return bThirdPartyLinks;
        }

        public static bool HideShoppingBasket(BriroTo db)
        {
            // The basket is shown unless a row holds a parsable boolean that is true.
            bool bHideShoppingBasket = false;
            DatabaseSetting hideShoppingBasket = GetSetting(DatabaseSettings.HideShoppingBasket, db);
            if (hideShoppingBasket != null && hideShoppingBasket.Value != null)
            {
                bool bBool = false;
                // bool.TryParse accepts "True" or "False" in any case, with surrounding whitespace
                // allowed. Any other text fails, and the result stays false.
                if (bool.TryParse(hideShoppingBasket.Value, out bBool))
                {
                    bHideShoppingBasket = bBool;
                }
            }
            return bHideShoppingBasket;
        }

        /// <summary>
        /// Returns the contract end as a moment at the end of its day, or null when no usable date
        /// is stored.
        /// </summary>
        public static DateTime? GetContractEndSetting(BriroTo db)
        {
            DateTime? dtContractEnd = null;
            // MinValue marks "no date parsed". A failed TryParse also leaves dt at MinValue, so an
            // unparsable value ends up as null.
            DateTime dt = DateTime.MinValue;
            DatabaseSetting contractEndSetting = GetSetting(DatabaseSettings.ContractEnd, db);
            // ContractEnd takes priority. ContractStart is used as a fallback only when the
            // ContractEnd row is missing or its Value is empty.
            if (contractEndSetting != null && contractEndSetting.Value != "")
            {
                // Appending 23:59:59 makes a date-only value mean the last second of that day, so
                // the day itself still counts. Parsing uses the current culture.
                DateTime.TryParse(contractEndSetting.Value + " 23:59:59", out dt);
            }
            else
            {
                DatabaseSetting contractStartSetting = DatabaseSetting.GetSetting(DatabaseSettings.ContractStart, db);
                if (contractStartSetting != null && contractStartSetting.Value != "")
                {
                    DateTime.TryParse(contractStartSetting.Value + " 23:59:59", out dt);
                }
            }
            // Only a successfully parsed date is returned. Otherwise the result stays null.
            if (dt != DateTime.MinValue) dtContractEnd = dt;
            return dtContractEnd;
        }

        /// <summary>
        /// Returns null for a non-billable account or when no end date is known. Otherwise it
        /// returns whole days until the end date and writes that date back through dtContractEnd.
        /// </summary>
        public static int? GetLicenceDaysLeft(BriroTo db, ref DateTime? dtContractEnd)
        {
            // -1 is the value returned when an exception is swallowed before the result is
            // assigned. An end date less than one day past also gives -1, so the two cases look
            // the same to callers.
            int? nLicenceDaysLeft = -1;
            DateTime dt = DateTime.MinValue;

            bool bAccountBillable = GetAccountBillableSetting(db);
            // Non-billable accounts have no licence countdown and return null without reading any
            // other setting.
            if (!bAccountBillable)
            {
                return null;
            }
            else
            {
                try
                {
                    // Self-hosted servers take the expiry from the encrypted licence key. Other
                    // servers use the contract dates from GetContractEndSetting.
                    if (ServerHelper.IsSelfHosted)
                    {
                        DatabaseSetting licenceKeySetting = DatabaseSetting.GetSetting(DatabaseSettings.LicenceKey, db);
                        // With no licence key row, dtContractEnd keeps whatever the caller passed
                        // in, and that value drives the day count below.
                        if (licenceKeySetting != null)
                        {
                            SimpleAES simpleAES = new SimpleAES();
                            // The decrypted text is treated as a date and pushed to the end of
                            // that day, the same way GetContractEndSetting does.
                            string sLicenceExpiry = simpleAES.DecryptString(licenceKeySetting.Value) + " 23:59:59";
                            DateTime.TryParse(sLicenceExpiry, out dt);
                            // The date is assigned even when TryParse failed. In that case it is
                            // DateTime.MinValue, which gives a very large negative day count.
                            dtContractEnd = dt;
                        }
                    }
                    else
                    {
                        dtContractEnd = GetContractEndSetting(db);
                    }
                    if (dtContractEnd != null)
                    {
                        // The count floors the fractional days. With the end at 23:59:59 tomorrow
                        // and the time now 10:00 today, the span is about 1.58 days, giving 1. On
                        // the last day it gives 0, and once the date has passed it goes negative,
                        // for example -0.1 floors to -1.
                        nLicenceDaysLeft = Convert.ToInt32(Math.Floor(((DateTime)dtContractEnd - DateTime.Now).TotalDays));
                    }
                    else
                    {
                        nLicenceDaysLeft = null;
                    }
                }
                catch { }
                // Errors in decryption or conversion are swallowed by the empty catch. The method
                // then returns whatever value nLicenceDaysLeft held at that point.
                return nLicenceDaysLeft;
            }
        }

        /// <summary>
        /// Checks the encrypted licence key against the current time and keeps the AccountDisabled
        /// row in step with the result. The context is saved on every call, so this method always
        /// writes to the database.
        /// </summary>
        public static bool GetValidLicence(BriroTo db)
        {
            DatabaseSetting licenceKeySetting = DatabaseSetting.GetSetting(DatabaseSettings.LicenceKey, db);
            DatabaseSetting accountDisabledSetting = GetSetting(DatabaseSettings.AccountDisabled, db);
            bool serverLicenced = false;

            if (licenceKeySetting != null)
            {
                try
                {
                    SimpleAES simpleAES = new SimpleAES();
                    string sLicenceExpiry = simpleAES.DecryptString(licenceKeySetting.Value) + " 23:59:59";
                    // The licence counts as valid through the final second of its expiry day.
                    // Convert.ToDateTime throws on text it cannot read, and the catch below
                    // swallows that, which leaves the licence invalid.
                    if (Convert.ToDateTime(sLicenceExpiry) >= DateTime.Now)
                        serverLicenced = true;

                    // This delete runs whenever the key decrypts and parses, even if the date has
                    // already passed. A key that fails to decrypt or parse skips the delete.
                    if (accountDisabledSetting != null)
                    {
                        db.DatabaseSettings.DeleteObject(accountDisabledSetting);
                    }
                }
                catch { }
            }
            // Without a valid licence, the account is marked disabled: a row is added if none was
            // loaded, or the existing one is set to "True".
            if (!serverLicenced)
            {
                if (accountDisabledSetting == null)
                {
                    db.DatabaseSettings.AddObject(new DatabaseSetting { Setting = DatabaseSettings.AccountDisabled.ToString(), Value = "True" });
                }
                else
                {
                    // A null Value would throw at ToUpper here.
                    if (accountDisabledSetting.Value.ToUpper() != "TRUE") accountDisabledSetting.Value = "True";
                }
            }
            // SaveChanges commits these edits together with any other pending changes already
            // tracked by the same context.
            db.SaveChanges();
            return serverLicenced;
        }

        /// <summary>
        /// Create a new DatabaseSetting object.
        /// </summary>
        /// <param name="setting">Initial value of the Setting property.</param>
        public static DatabaseSetting CreateDatabaseSetting(global::System.String setting)
        {
            // Only the key is set here. Value is left null and can be assigned before the row is
            // added to a context.
            DatabaseSetting databaseSetting = new DatabaseSetting();
            databaseSetting.Setting = setting;
            return databaseSetting;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Setting
        {
            // Setting is the entity key and cannot be null.
            get
            {
                return this._Setting;
            }
            set
            {
                // An unchanged value is skipped, so no change notification is raised and the key
                // is not marked modified.
                if (this._Setting != value)
                {
                    this.ReportPropertyChanging("Setting");
                    // The false argument makes the value non-nullable, so SetValidValue throws a
                    // ConstraintException for null.
                    this._Setting = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Setting");
                    this.ReportPropertyChanged("Setting");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Only the Setting property writes to it.
        /// </summary>
        private global::System.String _Setting;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return this._Value;
            }
            // Unlike Setting, there is no equality check here, so every assignment raises change
            // notifications, even when the value is the same.
            set
            {
                this.ReportPropertyChanging("Value");
                // The true argument allows null, which matches the nullable column. The helpers
                // above treat a null Value in different ways.
                this._Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Value");
                this.ReportPropertyChanged("Value");
            }
        }
        private global::System.String _Value;
    }

    /// <summary>
    /// There are no comments for LoginAttempt in the schema.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LoginAttempt")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class LoginAttempt : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Each new instance gets a fresh id and the local time. When the entity is loaded from the
        /// database, the stored values overwrite these after the constructor runs.
        /// </summary>
        public LoginAttempt()
        {
            LoginAttemptId = Guid.NewGuid();
            // DateTime.Now is local server time, not UTC.
            TimeStamp = DateTime.Now;
        }
    
        /// <summary>
        /// Create a new LoginAttempt object.
        /// </summary>
        /// <param name="loginAttemptId">Initial value of the LoginAttemptId property.</param>
        /// <param name="timeStamp">Initial value of the TimeStamp property.</param>
       
        public static LoginAttempt CreateLoginAttempt(global::System.Guid loginAttemptId, global::System.DateTime timeStamp)
        {
            // The constructor has already filled both fields. The factory overwrites them with the
            // caller's values.
            LoginAttempt loginAttempt = new LoginAttempt();
            loginAttempt.LoginAttemptId = loginAttemptId;
            loginAttempt.TimeStamp = timeStamp;
            return loginAttempt;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid LoginAttemptId
        {
            get
            {
                return this._LoginAttemptId;
            }
            set
            {
                // The id is the entity key. Assigning the same Guid is skipped, so no change is
                // reported.
                if (this._LoginAttemptId != value)
                {
                    this.ReportPropertyChanging("LoginAttemptId");
                    this._LoginAttemptId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LoginAttemptId");
                    this.ReportPropertyChanged("LoginAttemptId");
                }
            }
        }
        private global::System.Guid _LoginAttemptId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            // UserId is nullable, so an attempt can be recorded without a known user.
            get
            {
                return this._UserId;
            }
            set
            {
                this.ReportPropertyChanging("UserId");
                this._UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private Nullable<global::System.Guid> _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime TimeStamp
        {
            get
            {
                return this._TimeStamp;
            }
            // TimeStamp is non-nullable. Every assignment raises change notifications, even an
            // unchanged one.
            set
            {
                this.ReportPropertyChanging("TimeStamp");
                this._TimeStamp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "TimeStamp");
                this.ReportPropertyChanged("TimeStamp");
            }
        }
        private global::System.DateTime _TimeStamp;
    }

    /// <summary>
    /// There are no comments for PhoneNumber in the schema.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PhoneNumber")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class PhoneNumber : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// New numbers start as not the main number and with phone type 1. The constructor also
        /// runs before loaded values are applied, so stored rows keep their own values.
        /// </summary>
        public PhoneNumber()
        {
            IsMain = false;
            PhoneTypeId = 1;
        }
    
        /// <summary>
        /// Create a new PhoneNumber object.
        /// </summary>
        /// <param name="phoneNumberId">Initial value of the PhoneNumberId property.</param>
        /// <param name="isMain">Initial value of the IsMain property.</param>
        public static PhoneNumber CreatePhoneNumber(global::System.Guid phoneNumberId, global::System.Boolean isMain)
        {
            // The constructor's defaults apply first. Then the key and the main flag are
            // overwritten with the caller's values, and PhoneTypeId stays 1.
            PhoneNumber phoneNumber = new PhoneNumber();
            phoneNumber.PhoneNumberId = phoneNumberId;
            phoneNumber.IsMain = isMain;
            return phoneNumber;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid PhoneNumberId
        {
            get
            {
                return this._PhoneNumberId;
            }
            set
            {
                // PhoneNumberId is the entity key. An unchanged value skips the change
                // notifications.
                if (this._PhoneNumberId != value)
                {
                    this.ReportPropertyChanging("PhoneNumberId");
                    this._PhoneNumberId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PhoneNumberId");
                    this.ReportPropertyChanged("PhoneNumberId");
                }
            }
        }
        private global::System.Guid _PhoneNumberId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> PhoneTypeId
        {
            // PhoneTypeId is a nullable scalar. Its constructor default of 1 remains unless the
            // caller changes it.
            get
            {
                return this._PhoneTypeId;
            }
            set
            {
                this.ReportPropertyChanging("PhoneTypeId");
                this._PhoneTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PhoneTypeId");
                this.ReportPropertyChanged("PhoneTypeId");
            }
        }
        private Nullable<global::System.Int32> _PhoneTypeId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            // UserId is the scalar user column stored with the row. The User navigation property
            // below reaches the related User entity instead.
            get
            {
                return this._UserId;
            }
            set
            {
                this.ReportPropertyChanging("UserId");
                this._UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private Nullable<global::System.Guid> _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this.ReportPropertyChanging("Number");
                // Number and Ext are free text. Both allow null, and no format is checked here.
                this._Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Number");
                this.ReportPropertyChanged("Number");
            }
        }
        private global::System.String _Number;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Ext
        {
            get
            {
                return this._Ext;
            }
            set
            {
                this.ReportPropertyChanging("Ext");
                this._Ext = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Ext");
                this.ReportPropertyChanged("Ext");
            }
        }
        private global::System.String _Ext;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsMain
        {
            // IsMain is non-nullable and starts false in the constructor.
            get
            {
                return this._IsMain;
            }
            set
            {
                this.ReportPropertyChanging("IsMain");
                this._IsMain = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsMain");
                this.ReportPropertyChanged("IsMain");
            }
        }
        private global::System.Boolean _IsMain;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PhoneNumber_PhoneType", "PhoneType")]
        public global::Fox.ORM.PhoneType PhoneType
        {
            get
            {
                // The getter reads the related PhoneType through the FK_PhoneNumber_PhoneType
                // relationship. It gives null when no related entity is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.PhoneType>("FoxModel.FK_PhoneNumber_PhoneType", "PhoneType").Value;
            }
            // Assigning here changes the relationship in the change tracker. It is the same
            // reference that PhoneTypeReference exposes.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.PhoneType>("FoxModel.FK_PhoneNumber_PhoneType", "PhoneType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Fox.ORM.PhoneType> PhoneTypeReference
        {
            get
            {
                // Returns the EntityReference itself. Callers can use it to load the related
                // PhoneType explicitly or to check whether it is loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.PhoneType>("FoxModel.FK_PhoneNumber_PhoneType", "PhoneType");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is attached with
                // InitializeRelatedReference, which is the path used when the entity is
                // deserialized.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Fox.ORM.PhoneType>("FoxModel.FK_PhoneNumber_PhoneType", "PhoneType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PhoneNumber_User", "User")]
        public global::Fox.ORM.User User
        {
            get
            {
                // Works like PhoneType, but over the FK_PhoneNumber_User relationship to the User
                // entity.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.User>("FoxModel.FK_PhoneNumber_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.User>("FoxModel.FK_PhoneNumber_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Fox.ORM.User> UserReference
        {
            // Exposes the EntityReference to User, so the related user can be loaded explicitly or
            // its loaded state checked.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.User>("FoxModel.FK_PhoneNumber_User", "User");
            }
            set
            {
                // As with PhoneTypeReference, a null value leaves the existing reference
                // unchanged.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Fox.ORM.User>("FoxModel.FK_PhoneNumber_User", "User", value);
                }
            }
        }
    }
}
