using FenraFen;
using FenraFen.Cryptography;
using System;
using System.Data;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

namespace Fox.ORM
{
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Company")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Company : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Company object.
        /// </summary>
        /// <param name="companyId">Initial value of the CompanyId property.</param>
        public static Company CreateCompany(global::System.Guid companyId)
        {
            Company company = new Company();
            company.CompanyId = companyId;
            return company;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                if (_CompanyId != value)
                {
                    OnCompanyIdChanging(value);
                    ReportPropertyChanging("CompanyId");
                    _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                    ReportPropertyChanged("CompanyId");
                    OnCompanyIdChanged();
                }
            }
        }
        private global::System.Guid _CompanyId;
        partial void OnCompanyIdChanging(global::System.Guid value);
        partial void OnCompanyIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address1
        {
            get
            {
                return _Address1;
            }
            set
            {
                OnAddress1Changing(value);
                ReportPropertyChanging("Address1");
                _Address1 = StructuralObject.SetValidValue(value, true, "Address1");
                ReportPropertyChanged("Address1");
                OnAddress1Changed();
            }
        }
        private global::System.String _Address1;
        partial void OnAddress1Changing(global::System.String value);
        partial void OnAddress1Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address2
        {
            get
            {
                return _Address2;
            }
            set
            {
                OnAddress2Changing(value);
                ReportPropertyChanging("Address2");
                _Address2 = StructuralObject.SetValidValue(value, true, "Address2");
                ReportPropertyChanged("Address2");
                OnAddress2Changed();
            }
        }
        private global::System.String _Address2;
        partial void OnAddress2Changing(global::System.String value);
        partial void OnAddress2Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address3
        {
            get
            {
                return _Address3;
            }
            set
            {
                OnAddress3Changing(value);
                ReportPropertyChanging("Address3");
                _Address3 = StructuralObject.SetValidValue(value, true, "Address3");
                ReportPropertyChanged("Address3");
                OnAddress3Changed();
            }
        }
        private global::System.String _Address3;
        partial void OnAddress3Changing(global::System.String value);
        partial void OnAddress3Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String City
        {
            get
            {
                return _City;
            }
            set
            {
                OnCityChanging(value);
                ReportPropertyChanging("City");
                _City = StructuralObject.SetValidValue(value, true, "City");
                ReportPropertyChanged("City");
                OnCityChanged();
            }
        }
        private global::System.String _City;
        partial void OnCityChanging(global::System.String value);
        partial void OnCityChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Postcode
        {
            get
            {
                return _Postcode;
            }
            set
            {
                OnPostcodeChanging(value);
                ReportPropertyChanging("Postcode");
                _Postcode = StructuralObject.SetValidValue(value, true, "Postcode");
                ReportPropertyChanged("Postcode");
                OnPostcodeChanged();
            }
        }
        private global::System.String _Postcode;
        partial void OnPostcodeChanging(global::System.String value);
        partial void OnPostcodeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                OnCountryChanging(value);
                ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value, true, "Country");
                ReportPropertyChanged("Country");
                OnCountryChanged();
            }
        }
        private global::System.String _Country;
        partial void OnCountryChanging(global::System.String value);
        partial void OnCountryChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Website
        {
            get
            {
                return _Website;
            }
            set
            {
                OnWebsiteChanging(value);
                ReportPropertyChanging("Website");
                _Website = StructuralObject.SetValidValue(value, true, "Website");
                ReportPropertyChanged("Website");
                OnWebsiteChanged();
            }
        }
        private global::System.String _Website;
        partial void OnWebsiteChanging(global::System.String value);
        partial void OnWebsiteChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                _Login = StructuralObject.SetValidValue(value, true, "Login");
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, true, "Password");
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private global::System.String _Password;
        partial void OnPasswordChanging(global::System.String value);
        partial void OnPasswordChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastPasswordChange
        {
            get
            {
                return _LastPasswordChange;
            }
            set
            {
                OnLastPasswordChangeChanging(value);
                ReportPropertyChanging("LastPasswordChange");
                _LastPasswordChange = StructuralObject.SetValidValue(value, "LastPasswordChange");
                ReportPropertyChanged("LastPasswordChange");
                OnLastPasswordChangeChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastPasswordChange;
        partial void OnLastPasswordChangeChanging(Nullable<global::System.DateTime> value);
        partial void OnLastPasswordChangeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> ChangePassword
        {
            get
            {
                return _ChangePassword;
            }
            set
            {
                OnChangePasswordChanging(value);
                ReportPropertyChanging("ChangePassword");
                _ChangePassword = StructuralObject.SetValidValue(value, "ChangePassword");
                ReportPropertyChanged("ChangePassword");
                OnChangePasswordChanged();
            }
        }
        private Nullable<global::System.Boolean> _ChangePassword;
        partial void OnChangePasswordChanging(Nullable<global::System.Boolean> value);
        partial void OnChangePasswordChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Created
        {
            get
            {
                return _Created;
            }
            set
            {
                OnCreatedChanging(value);
                ReportPropertyChanging("Created");
                _Created = StructuralObject.SetValidValue(value, "Created");
                ReportPropertyChanged("Created");
                OnCreatedChanged();
            }
        }
        private Nullable<global::System.DateTime> _Created;
        partial void OnCreatedChanging(Nullable<global::System.DateTime> value);
        partial void OnCreatedChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsTemplate
        {
            get
            {
                return _IsTemplate;
            }
            set
            {
                OnIsTemplateChanging(value);
                ReportPropertyChanging("IsTemplate");
                _IsTemplate = StructuralObject.SetValidValue(value, "IsTemplate");
                ReportPropertyChanged("IsTemplate");
                OnIsTemplateChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsTemplate;
        partial void OnIsTemplateChanging(Nullable<global::System.Boolean> value);
        partial void OnIsTemplateChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> EmailLoginDetails
        {
            get
            {
                return _EmailLoginDetails;
            }
            set
            {
                OnEmailLoginDetailsChanging(value);
                ReportPropertyChanging("EmailLoginDetails");
                _EmailLoginDetails = StructuralObject.SetValidValue(value, "EmailLoginDetails");
                ReportPropertyChanged("EmailLoginDetails");
                OnEmailLoginDetailsChanged();
            }
        }
        private Nullable<global::System.Boolean> _EmailLoginDetails;
        partial void OnEmailLoginDetailsChanging(Nullable<global::System.Boolean> value);
        partial void OnEmailLoginDetailsChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> AutoCreateLogin
        {
            get
            {
                return _AutoCreateLogin;
            }
            set
            {
                OnAutoCreateLoginChanging(value);
                ReportPropertyChanging("AutoCreateLogin");
                _AutoCreateLogin = StructuralObject.SetValidValue(value, "AutoCreateLogin");
                ReportPropertyChanged("AutoCreateLogin");
                OnAutoCreateLoginChanged();
            }
        }
        private Nullable<global::System.Boolean> _AutoCreateLogin;
        partial void OnAutoCreateLoginChanging(Nullable<global::System.Boolean> value);
        partial void OnAutoCreateLoginChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> AutoCreatePassword
        {
            get
            {
                return _AutoCreatePassword;
            }
            set
            {
                OnAutoCreatePasswordChanging(value);
                ReportPropertyChanging("AutoCreatePassword");
                _AutoCreatePassword = StructuralObject.SetValidValue(value, "AutoCreatePassword");
                ReportPropertyChanged("AutoCreatePassword");
                OnAutoCreatePasswordChanged();
            }
        }
        private Nullable<global::System.Boolean> _AutoCreatePassword;
        partial void OnAutoCreatePasswordChanging(Nullable<global::System.Boolean> value);
        partial void OnAutoCreatePasswordChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ParentCompanyId
        {
            get
            {
                return _ParentCompanyId;
            }
            set
            {
                OnParentCompanyIdChanging(value);
                ReportPropertyChanging("ParentCompanyId");
                _ParentCompanyId = StructuralObject.SetValidValue(value, "ParentCompanyId");
                ReportPropertyChanged("ParentCompanyId");
                OnParentCompanyIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ParentCompanyId;
        partial void OnParentCompanyIdChanging(Nullable<global::System.Guid> value);
        partial void OnParentCompanyIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ParentCompanyInheritance
        {
            get
            {
                return _ParentCompanyInheritance;
            }
            set
            {
                OnParentCompanyInheritanceChanging(value);
                ReportPropertyChanging("ParentCompanyInheritance");
                _ParentCompanyInheritance = StructuralObject.SetValidValue(value, "ParentCompanyInheritance");
                ReportPropertyChanged("ParentCompanyInheritance");
                OnParentCompanyInheritanceChanged();
            }
        }
        private Nullable<global::System.Int32> _ParentCompanyInheritance;
        partial void OnParentCompanyInheritanceChanging(Nullable<global::System.Int32> value);
        partial void OnParentCompanyInheritanceChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsBanned 
        { 
            get 
            {
                return _IsBanned;
            }
            set 
            {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsBanned;
        partial void OnIsBannedChanging(Nullable<global::System.Boolean> value);
        partial void OnIsBannedChanged();
    
        #endregion
    
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyLocation", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.CompanyLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.CompanyLocation", "Location", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_Company", "CustomField")]
        public EntityCollection<CustomField> CustomFields
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_Company", "CustomField");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_Company", "CustomField", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyDocument_Company", "CompanyDocument")]
        public EntityCollection<CompanyDocument> CompanyDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyDocument>("FoxModel.FK_CompanyDocument_Company", "CompanyDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyDocument>("FoxModel.FK_CompanyDocument_Company", "CompanyDocument", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Users_Company", "User")]
        public EntityCollection<User> Users
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("FoxModel.FK_Users_Company", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("FoxModel.FK_Users_Company", "User", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyEmail_Company", "CompanyEmail")]
        public EntityCollection<CompanyEmail> CompanyEmails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyEmail>("FoxModel.FK_CompanyEmail_Company", "CompanyEmail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyEmail>("FoxModel.FK_CompanyEmail_Company", "CompanyEmail", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNote_Company", "CompanyNote")]
        public EntityCollection<CompanyNote> CompanyNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyNote>("FoxModel.FK_CompanyNote_Company", "CompanyNote");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyNote>("FoxModel.FK_CompanyNote_Company", "CompanyNote", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPhoneNumber_Company", "CompanyPhoneNumber")]
        public EntityCollection<CompanyPhoneNumber> CompanyPhoneNumbers
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPhoneNumber>("FoxModel.FK_CompanyPhoneNumber_Company", "CompanyPhoneNumber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPhoneNumber>("FoxModel.FK_CompanyPhoneNumber_Company", "CompanyPhoneNumber", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompany_Company", "VisitCompany")]
        public EntityCollection<VisitCompany> VisitCompanies
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompany>("FoxModel.FK_VisitCompany_Company", "VisitCompany");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompany>("FoxModel.FK_VisitCompany_Company", "VisitCompany", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_Company", "IssuableItemIssue")]
        public EntityCollection<IssuableItemIssue> IssuableItemIssues
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_Company", "IssuableItemIssue");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_Company", "IssuableItemIssue", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyLogo_Company", "CompanyLogo")]
        public CompanyLogo CompanyLogo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyLogo>("FoxModel.FK_CompanyLogo_Company", "CompanyLogo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyLogo>("FoxModel.FK_CompanyLogo_Company", "CompanyLogo").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CompanyLogo> CompanyLogoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyLogo>("FoxModel.FK_CompanyLogo_Company", "CompanyLogo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CompanyLogo>("FoxModel.FK_CompanyLogo_Company", "CompanyLogo", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyJobType_Company", "CompanyJobType")]
        public EntityCollection<CompanyJobType> CompanyJobTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyJobType>("FoxModel.FK_CompanyJobType_Company", "CompanyJobType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyJobType>("FoxModel.FK_CompanyJobType_Company", "CompanyJobType", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_Company", "CompanyPermit")]
        public EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_Company", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_Company", "CompanyPermit", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyUserGroup", "UserGroup")]
        public EntityCollection<UserGroup> UserGroups
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserGroup>("FoxModel.CompanyUserGroup", "UserGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserGroup>("FoxModel.CompanyUserGroup", "UserGroup", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_Company", "CompanyNotificationAudit")]
        public EntityCollection<CompanyNotificationAudit> CompanyNotificationAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyNotificationAudit>("FoxModel.FK_CompanyNotificationAudit_Company", "CompanyNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyNotificationAudit>("FoxModel.FK_CompanyNotificationAudit_Company", "CompanyNotificationAudit", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserType_Company", "VisitUserType")]
        public EntityCollection<VisitUserType> VisitUserTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserType>("FoxModel.FK_VisitUserType_Company", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserType>("FoxModel.FK_VisitUserType_Company", "VisitUserType", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Company_Company", "Company1")]
        public EntityCollection<Company> Company1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Company>("FoxModel.FK_Company_Company", "Company1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Company>("FoxModel.FK_Company_Company", "Company1", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Company_Company", "Company")]
        public Company Company2
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_Company_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_Company_Company", "Company").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> Company2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_Company_Company", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_Company_Company", "Company", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_ReceiverCompany", "DocumentNotificationAudit")]
        public EntityCollection<DocumentNotificationAudit> DocumentNotificationAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DocumentNotificationAudit>("FoxModel.FK_DocumentNotificationAudit_ReceiverCompany", "DocumentNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DocumentNotificationAudit>("FoxModel.FK_DocumentNotificationAudit_ReceiverCompany", "DocumentNotificationAudit", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyHost_Company", "CompanyHost")]
        public EntityCollection<CompanyHost> CompanyHosts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyHost>("FoxModel.FK_CompanyHost_Company", "CompanyHost");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyHost>("FoxModel.FK_CompanyHost_Company", "CompanyHost", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyAuthoriser", "User")]
        public EntityCollection<User> Authorisers
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("FoxModel.CompanyAuthoriser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("FoxModel.CompanyAuthoriser", "User", value);
                }
            }
        }

        #endregion

        #region custom code
        public bool IsNewCompany { get; set; }
        public bool ClonedCompany { get; set; }
        private Company _CachedCompany;

        public Company() {
            CompanyId = Guid.NewGuid();
            Name = String.Empty;
            Address1 = String.Empty;
            Address2 = String.Empty;
            Address3 = String.Empty;
            City = String.Empty;
            Postcode = String.Empty;
            Country = String.Empty;
            Created = DateTime.Now;
            IsTemplate = false;
            ChangePassword = false;
            EmailLoginDetails = false;
            AutoCreateLogin = false;
            AutoCreatePassword = false;
            ParentCompanyInheritance = 0;
            IsBanned = false;
        }

        public override string ToString()
        {
            return Name;
        }

        public List<Location> GetLocations(BriroTo db, List<Location> AllLocations = null, HierarchicalDirection Direction = HierarchicalDirection.Descendent) {
            if (AllLocations == null) AllLocations = Location.All(db);
            return Location.FullLocationListFromTopLevel(AllLocations, this.Locations, LocationTypes.Location, Direction);
        }

        public void CloneCompany(Company Template, bool Merge, BriroTo db)
        {
            if(Template == null)
            {
                if (!ClonedCompany) return;
                else
                {
                    Template = _CachedCompany;
                    ClonedCompany = false;
                }
            }
            else
            {
                if (!ClonedCompany)
                {
                    _CachedCompany = new Company();
                    _CachedCompany.ClonedCompany = true;
                    _CachedCompany.Name = Name;
                    using (BriroTo db2 = new BriroTo(db.Connection.ConnectionString))
                        _CachedCompany.CloneCompany(this, false, db2);
                    //waiting for Clone In..So Company Can be rolled back
                }
                ClonedCompany = true;
            }
            if (!Merge || !ParentCompanyId.HasValue)
            {
                ParentCompanyId = Template.ParentCompanyId;
            }

            if (!Merge || Address1 == string.Empty)
            {
                Address1 = Template.Address1;
            }
            if (!Merge || Address2 == string.Empty)
            {
                Address2 = Template.Address2;
            }
            if (!Merge || Address3 == string.Empty)
            {
                Address3 = Template.Address3;
            }
            if (!Merge || City == string.Empty)
            {
                City = Template.City;
            }
            if (!Merge || Postcode == string.Empty)
            {
                Postcode = Template.Postcode;
            }
            if (!Merge || Country == string.Empty)
            {
                Country = Template.Country;
            }
            if (!Merge || Website == string.Empty)
            {
                Website = Template.Website;
            }
            string UniqueLogin = Template.AutoCreateLogin == true ? GetUniqueLogin(Name, db) : GetUniqueLogin(Template.Login, db);
            if ((!Merge || Login == null || Login == string.Empty) && UniqueLogin != string.Empty)
            {
                Login = UniqueLogin;
            }

            if (!Merge || Password == null)
            {
                Password = Template.Password;
                LastPasswordChange = Template.LastPasswordChange;
            }

            if (!Merge || ChangePassword != true)
            {
                ChangePassword = Template.ChangePassword;
            }

            if (!Merge || AutoCreatePassword != true)
            {
                AutoCreatePassword = Template.AutoCreatePassword;
            }

            if (!Merge || EmailLoginDetails != true)
            {
                EmailLoginDetails = Template.EmailLoginDetails;
            }


            //Emails
            if (!Merge)
            {
                //we do not want to add to the list if we are merging
                RemoveAllEmails(db);
            }
            foreach (CompanyEmail companyEmail in Template.CompanyEmails)
            {
                AddEmail(companyEmail);
            }

            //PhoneNumbers
            if (!Merge)
            {
                //we do not want to add to the list if we are merging
                RemoveAllCompanyPhoneNumbers(db);
            }
            foreach (CompanyPhoneNumber companyPhoneNumber in Template.CompanyPhoneNumbers)
            {
                AddPhoneNumber(companyPhoneNumber);
            }

            //Documents
            if (!Merge)
            {
                //we do not want to add to the list if we are merging
                RemoveAllCompanyDocuments(db);
            }
            foreach (CompanyDocument companyDocument in Template.CompanyDocuments)
            {
                AddCompanyDocument(companyDocument);
            }

            //CompanyNote
            if (!Merge)
            {
                //we do not want to add to the list if we are merging
                RemoveAllNotes(db);
            }
            foreach (CompanyNote companyNote in Template.CompanyNotes)
            {
                AddNote(companyNote);
            }

            if (!Merge)
            {
                RemoveAllJobType(db);
            }
            foreach (CompanyJobType companyJobType in Template.CompanyJobTypes)
            {
                AddJobType(companyJobType);
            }

            if (!Merge)
            {
                //we do not want to add to the list if we are merging
                RemoveAllCustomFields(db);
            }
            foreach (CustomField customField in Template.CustomFields)
            {
                AddCustomField(customField);
            }

            //User Groups
            if (!Merge)
            {
                //We do not want to add if we are merging
                UserGroups.Clear();
            }
            foreach (UserGroup userGroup in Template.UserGroups)
            {
                if (!UserGroups.Contains(userGroup))
                    UserGroups.Add(db.UserGroups.Where(ug => ug.UserGroupId == userGroup.UserGroupId).FirstOrDefault());
            }

            //Locations
            if (!Merge)
            {
                //We do not want to add if we are merging
                Locations.Clear();
                foreach (Location location in Template.Locations)
                {
                    Locations.Add(db.Locations.Where(l => l.LocationId == location.LocationId).SingleOrDefault());
                }
            }
            else
            {
                var topLevelLocations = Location.GetTopLevelLocations(Locations.Concat(Template.Locations), Location.All(db)); //should be shipping list really, but getting all has been cached
                Locations.Clear();
                foreach (Location location in topLevelLocations)
                {
                    Locations.Add(db.Locations.Where(l => l.LocationId == location.LocationId).SingleOrDefault());
                }
            }
        }

        static int _MaxLoginLength = 248;
        const int SHORT_LOGIN_LENGTH = 28;
        const int LONG_LOGIN_LENGTH = 248;
        public static bool UseShortLoginLength 
        {
            get { if (_MaxLoginLength > SHORT_LOGIN_LENGTH) return false; return true; }
            set
            {
                int MxLength = LONG_LOGIN_LENGTH;
                if (value) MxLength = SHORT_LOGIN_LENGTH;
                if (_MaxLoginLength != MxLength) _MaxLoginLength = MxLength;
            }
        }

        /// <summary>
        /// Retrieves a unique login
        /// </summary>
        /// <param name="Seed">A seed string.</param>
        /// <returns>Returns a username without any spaces.</returns>
        public static string GetUniqueLogin(string Seed, BriroTo db)
        {
            int MaxLength = _MaxLoginLength;
            return GetUniqueLogin(Seed, db, MaxLength);
        }

        public static string GetUniqueLogin(string Seed, BriroTo db, int MaxLength)
        {
            if (Seed != null && Seed != string.Empty)
            {
                string Username = Seed.Trim().Replace(" ", ".");
                if (Username.Length > MaxLength) Username = Username.Substring(0, MaxLength);

                string UsernameSeed = Username;
                int i = 1;

                while (db.Users.Where(u => u.IsTemplate == null || u.IsTemplate == false).FirstOrDefault(u => u.Login == Username) != null ||
                    db.Companies.Where(c => c.IsTemplate == null || c.IsTemplate == false).FirstOrDefault(c => c.Login == Username) != null)
                    Username = UsernameSeed + i++;

                return Username;
            }

            return string.Empty;
        }
        /// <summary>
        /// Retrieves a unique login
        /// </summary>
        /// <param name="Seed">A seed string.</param>
        /// <returns>Returns a username without any spaces.</returns>
        public static string GetUniqueLogin(string Seed, List<string> UsedLogins)
        {
            if (Seed != null && Seed != string.Empty)
            {
                string UsernameSeed = Seed.Replace(" ", ".");
                if (UsernameSeed.Length > 248) UsernameSeed = UsernameSeed.Substring(0, 248);

                string Username = UsernameSeed;
                int i = 1;

                while (UsedLogins.Contains(Username))
                    Username = UsernameSeed + i++;

                return Username;
            }

            return string.Empty;
        }

        #region emails
        public CompanyEmail MainEmail
        {
            get
            {
                return this.CompanyEmails.Where(e => e.IsMain == true).FirstOrDefault();
            }
        }

        public void AddEmail(string EmailAddress)
        {
            if (EmailAddress != string.Empty && !this.CompanyEmails.Any(em => em.EmailAddress == EmailAddress))
            {
                this.CompanyEmails.Add(new CompanyEmail
                {
                    CompanyEmailId = Guid.NewGuid(),
                    EmailAddress = EmailAddress,
                    ReceivesNotifications = true,
                    Notification1 = false,
                    Notification2 = false,
                    Notification3 = false,
                    Notification4 = false,
                    Notification5 = false,
                    IsMain = CompanyEmails.Count == 0
                });
            }
        }

        public void AddEmail(CompanyEmail Email)
        {
            if (Email.EmailAddress != string.Empty && !this.CompanyEmails.Any(em => em.EmailAddress == Email.EmailAddress))
            {
                this.CompanyEmails.Add(new CompanyEmail
                {
                    CompanyEmailId = Guid.NewGuid(),
                    EmailAddress = Email.EmailAddress,
                    ReceivesNotifications = Email.ReceivesNotifications,
                    Notification1 = Email.Notification1,
                    Notification2 = Email.Notification2,
                    Notification3 = Email.Notification3,
                    Notification4 = Email.Notification4,
                    Notification5 = Email.Notification5,
                    IsMain = Email.IsMain
                });
            }
        }

        public void RemoveAllEmails(BriroTo db)
        {
            foreach (var email in this.CompanyEmails.ToList())
                db.CompanyEmails.DeleteObject(email);
        }

        public string EmailAllString
        {
            get { return string.Join(", ", this.CompanyEmails.OrderByDescending(e => e.IsMain).Select(e => e.EmailAddress)); }
        }
        public string EmailString
        {
            get { return string.Join(", ", this.CompanyEmails.Where(e => e.ReceivesNotifications == true).OrderByDescending(e => e.IsMain).Select(e => e.EmailAddress)); }
        }
        #endregion

        #region Phonenumbers
        public CompanyPhoneNumber MainPhoneNumber
        {
            get
            {
                return this.CompanyPhoneNumbers.Where(p => p.IsMain == true).FirstOrDefault();
            }
        }

        public void AddPhoneNumber(CompanyPhoneNumber PhoneNumber)
        {
            if (PhoneNumber.Number != string.Empty && !this.CompanyPhoneNumbers.Any(ph => ph.Number == PhoneNumber.Number && ph.Ext == PhoneNumber.Ext))
            {
                this.CompanyPhoneNumbers.Add(new CompanyPhoneNumber
                {
                    CompanyPhoneNumberId = Guid.NewGuid(),
                    PhoneTypeId = PhoneNumber.PhoneTypeId,
                    Number = PhoneNumber.Number,
                    Ext = PhoneNumber.Ext,
                    IsMain = PhoneNumber.IsMain
                });
            }
        }

        public void RemoveAllCompanyPhoneNumbers(BriroTo db)
        {
            foreach (var phoneNumber in this.CompanyPhoneNumbers.ToList())
                db.CompanyPhoneNumbers.DeleteObject(phoneNumber);
        }

        public string PhoneString
        {
            get {
                var numbers = this.CompanyPhoneNumbers.OrderByDescending(p => p.IsMain).ThenBy(p => p.PhoneTypeId).Select(p => new { number = p.Number, ext = p.Ext == null ? string.Empty : "(Ext:" + p.Ext + ")" });
                return string.Join(", ", numbers.Select(p => p.number + p.ext));
            }
        }
        #endregion

        #region Password

        public bool IsPasswordChangeRequired(BriroTo db)
        {
            int LockOutDays;
            if (ChangePassword == true) return true;
            if (int.TryParse(GetConfigurationValue(ConfigurationTypes.GlobalCompanyPasswordExpires, db), out LockOutDays))
            {
                if (LockOutDays > 0)
                {
                    if (!LastPasswordChange.HasValue || LastPasswordChange.Value.AddDays(LockOutDays) < DateTime.Now)
                        return true;
                }
            }
            return false;
        }

        public int? DaysUntilPasswordChangeRequired(BriroTo db)
        {
            int LockOutDays;
            if (ChangePassword == true) return 0;
            if (int.TryParse(GetConfigurationValue(ConfigurationTypes.GlobalCompanyPasswordExpires, db), out LockOutDays))
            {
                if (LockOutDays > 0)
                {
                    if (!LastPasswordChange.HasValue && Created.HasValue)
                    {
                        return (Created.Value.AddDays(LockOutDays) - DateTime.Now).Days;
                    }
                    else if (!LastPasswordChange.HasValue) return 0;

                    return (LastPasswordChange.Value.AddDays(LockOutDays) - DateTime.Now).Days;
                }
            }
            return null;
        }

        public string CreateRandomPassword(Random Random = null)
        {
            Regex RequirementsRegex = new Regex("(?!^[0-9]*$)(?!^[a-zA-Z]*$)^([a-zA-Z0-9]{6,255})$");

            if (Random == null)
            {
                byte[] seed = new byte[4];
                using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                    rng.GetBytes(seed);
                Random = new Random(BitConverter.ToInt32(seed, 0));
            }

            StringBuilder sb = new StringBuilder();
            do
            {
                sb.Clear();
                int length = Random.Next(6, 10);
                while (length-- > 0)
                {
                    sb.Append("abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890"[Random.Next("abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890".Length)]);
                }
            } while (!RequirementsRegex.IsMatch(sb.ToString()));

            Password = MD5Helper.GetEncryptedString(sb.ToString());
            LastPasswordChange = DateTime.Now;

            return sb.ToString();
        }
        #endregion

        public void AddCustomField(CustomField CustomField)
        {
            if (!CustomFields.Any(cf => cf.CustomFieldTypeId == CustomField.CustomFieldTypeId))
            {
                this.CustomFields.Add(new CustomField
                {
                    CustomFieldId = Guid.NewGuid(),
                    GuidId = this.CompanyId,
                    CustomFieldTypeId = CustomField.CustomFieldTypeId,
                    FieldType = CustomField.FieldType,
                    DataValue = CustomField.DataValue
                });
            }
        }

        public void RemoveAllCustomFields(BriroTo db)
        {
            foreach (var customfield in this.CustomFields.ToList())
                db.CustomFields.DeleteObject(customfield);
        }

        #region CustomFields
        public string GetCustomFieldWarnings(IEnumerable<Location> Locations, BriroTo db)
        {
            List<string> returnWarnings = new List<string>();
            IEnumerable<int> LocationIds = Location.FullLocationListFromTopLevel(Location.All(db), Locations, LocationTypes.Location, HierarchicalDirection.AncestorDescendent).Select(l => l.LocationId);
            var rsv = CustomFieldType.GetReleventCustomFieldTypes(LocationIds, new List<int> { 3 }, null, CustomFieldFieldAccess.Private, db);
            IEnumerable<CustomFieldType> mandatory = rsv.Where(cf => cf.IsMandatory || cf.IsMandatoryCheckIn);
            foreach (CustomFieldType customField in mandatory)
            {
                CustomField cf = this.CustomFields.Where(c => c.CustomFieldTypeId == customField.CustomFieldTypeId).FirstOrDefault();
                try
                {
                    switch (customField.DataType)
                    {
                        case 6:
                            if (cf == null || cf.DataValue == string.Empty || DateTime.Today < Convert.ToDateTime(cf.DataValue))
                                returnWarnings.Add(customField.DataCaption);
                            break;
                        case 7:
                            if (cf == null || cf.DataValue == string.Empty || DateTime.Today > Convert.ToDateTime(cf.DataValue))
                                returnWarnings.Add(customField.DataCaption);
                            break;
                        default:
                            if (cf == null || cf.DataValue == string.Empty)
                                returnWarnings.Add(customField.DataCaption);
                            break;
                    }
                }
                catch
                {
                    returnWarnings.Add(customField.DataCaption);
                }
            }
            string ReturnString = returnWarnings.Count > 0 ? string.Join(", ", returnWarnings) + " required before your visit" : string.Empty;
            return ReturnString;
        }
        #endregion

        #region Tenancy
        public bool IsTenantCompany(BriroTo db, List<Guid> LoggedOnUserGroups)
        {
            var isTenant = false;
            IEnumerable<Guid> sysAdminGroups = UserGroup.SysAdminGroups( db );
            IEnumerable<Guid> nonSysAdminGroups = UserGroup.NonSysAdminGroups( db, sysAdminGroups );
            if (nonSysAdminGroups != null)
            {
                if (!LoggedOnUserGroups.Any(x => sysAdminGroups.Contains(x) || nonSysAdminGroups.Contains(x)))
                {
                    var results = db.Users.Join(db.Companies, u => u.CompanyId, c => c.CompanyId, (u, c) => new { u, c }).Where(h => h.u.UserGroups.Any(x => nonSysAdminGroups.Any(sa => sa == x.UserGroupId))).GroupBy(h => h.u.CompanyId, h => h.u).Select(g => new { CompanyId = g.Key }).ToList();

                    if (results != null)
                    {
                        if (results.Any(x => x.CompanyId == this.CompanyId))
                            isTenant = true;
                    }
                }
            }
            return isTenant;
        }
        #endregion

        #region Permissions
        public List<UserPermissions> Permissions
        {
            get
            {
                List<UserPermissions> UserPermissions = new List<UserPermissions>();

                if (this.UserGroups != null && this.UserGroups.Count > 0)
                {
                    List<UserPermissions> ugpIds;
                    foreach (UserGroup userGroup in this.UserGroups)
                    {
                        ugpIds = userGroup.UserGroupPermissions.Where(ugp => ugp.IsEnabled).Select(ugp => (UserPermissions)ugp.UserPermissionId).ToList();
                        UserPermissions = UserPermissions.Union(ugpIds).ToList();
                    }
                }
                return UserPermissions;
            }
        }

        public bool HasPermission(UserPermissions Permission)
        {
            return this.HasPermission(new List<UserPermissions>() { Permission });
        }
        public bool HasPermission(List<UserPermissions> Permissions)
        {
            var RequestedPermissionIds = Permissions.Cast<int>();

            if (this.UserGroups != null && this.UserGroups.Count > 0)
            {
                IEnumerable<int> ugpIds;
                foreach (UserGroup userGroup in this.UserGroups)
                {
                    ugpIds = userGroup.UserGroupPermissions.Where(ugp => ugp.IsEnabled == true).Select(ugp => ugp.UserPermissionId);
                    if (ugpIds.Any(upid => RequestedPermissionIds.Contains(upid))) return true;
                }
            }
            return false;
        }
        #endregion

        #region Configurations

        public bool HasConfiguration(ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            return Location.HasConfiguration(this.Locations.ToList(), ConfigurationType, ConfigurationValue, db);
        }


        public string GetConfigurationValue(ConfigurationTypes ConfigurationType, BriroTo db)
        {
            return Location.GetConfigurationValue(this.Locations.ToList(), ConfigurationType, db);
        }
        #endregion
        #region Notes
        public int NoteNormalCount
        {
            get
            {
                return this.CompanyNotes.Where(n => n.NoteTypeId == 1 || n.NoteTypeId == 3 || n.NoteTypeId == 4).Count();
            }
        }
        public int NoteWarningCount
        {
            get
            {
                return this.CompanyNotes.Where(n => n.NoteTypeId == 2).Count();
            }
        }

        public void AddNote(Guid PerformerUserId, string text)
        {
            this.CompanyNotes.Add(new CompanyNote
            {
                CompanyNoteId = Guid.NewGuid(),
                Details = text,
                NoteTypeId = 1,
                CreationDate = DateTime.Now,
                PerformerUserId = PerformerUserId
            });
        }

        public void AddWarning(Guid PerformerUserId, string text)
        {
            this.CompanyNotes.Add(new CompanyNote
            {
                CompanyNoteId = Guid.NewGuid(),
                Details = text,
                NoteTypeId = 2,
                CreationDate = DateTime.Now,
                PerformerUserId = PerformerUserId
            });
        }

        public void AddNote(CompanyNote CompanyNote)
        {
            if (!this.CompanyNotes.Any(n => n.Details == CompanyNote.Details))
            {
                this.CompanyNotes.Add(new CompanyNote
                {
                    CompanyNoteId = Guid.NewGuid(),
                    Details = CompanyNote.Details,
                    NoteTypeId = CompanyNote.NoteTypeId,
                    CreationDate = CompanyNote.CreationDate,
                    PerformerUserId = CompanyNote.PerformerUserId
                });
            }
        }

        public void RemoveAllNotes(BriroTo db)
        {
            foreach (var companyNote in this.CompanyNotes.ToList())
                db.CompanyNotes.DeleteObject(companyNote);
        }


        public string GetNotes
        {
            get
            {
                string returnString = string.Empty;
                foreach (CompanyNote n in this.CompanyNotes.Where(n => n.NoteTypeId != 9).OrderBy(n => n.CreationDate))
                {
                    returnString += string.Format("{0}: {1}\r\n", n.CreationDate.HasValue ? n.CreationDate.Value.ToNiceDateString() : string.Empty, n.Details);
                }
                return returnString;
            }
        }

        public string GetCompanyWarnings(bool ShowCompanyWarnings, Guid LoggedInUserId)
        {
            bool WarningsRemoved = false;
            StringBuilder returnString = new StringBuilder();
            foreach (CompanyNote cn in this.CompanyNotes)
            {
                if (cn.NoteTypeId == 2)
                {
                    if(ShowCompanyWarnings || cn.PerformerUserId == LoggedInUserId)
                        returnString.Append("\n" + cn.Details);
                    else
                        WarningsRemoved = true;
                }
            }
            if (WarningsRemoved)
                returnString.Append("** You do not have permission to view all warnings **\n");
            return returnString.ToString();
        }
        #endregion

        #region  Documents
        public string GetDocumentWarnings(IEnumerable<Location> Locations, BriroTo db)
        {
            List<string> returnWarnings = new List<string>();
            List<Guid> dtIdsDone = new List<Guid>();
            IEnumerable<int> LocationIds = Location.FullLocationListFromTopLevel(Location.All(db), Locations, LocationTypes.Location, HierarchicalDirection.AncestorDescendent).Select(l => l.LocationId);
            List<LocationRequiredDocumentType> RequirementList = LocationRequiredDocumentType.GetRequiredDocumentTypes(LocationIds, DocumentTypeTypes.Company, db).ToList();
            foreach (LocationRequiredDocumentType documentType in RequirementList)
            {
                if (!dtIdsDone.Contains(documentType.DocumentTypeId) && !this.HasDocumentType(documentType.DocumentTypeId, DateTime.Today, db))
                {
                    if (documentType.IsMandatory || documentType.IsMandatoryCheckIn) returnWarnings.Add(documentType.DocumentType.Description);
                    dtIdsDone.Add(documentType.DocumentTypeId);
                }
            }
            string ReturnString = returnWarnings.Count > 0 ? string.Join(", ", returnWarnings) + " required before your visit" : string.Empty;
            return ReturnString;
        }
        public bool HasDocumentType(Guid DocumentTypeId, DateTime DateRequired, BriroTo db)
        {
            bool returnItem = this.CompanyDocuments
                                .Where(dt => dt.Document.DocumentTypeId == DocumentTypeId)
                                .Where(dt => dt.Document.CreatedDate <= DateRequired)
                                .Where(dt => dt.Document.ExpiryDate == null || dt.Document.ExpiryDate >= DateRequired)
                                .Any();

            if(!returnItem && this.ParentCompanyId.HasValue && this.InheritDocuments)
            {
                Guid? parentCompanyId = this.ParentCompanyId;
                while(parentCompanyId.HasValue)
                {
                    returnItem = db.CompanyDocuments
                                 .Where(dt => dt.CompanyId == parentCompanyId)
                                 .Where(dt => dt.Document.DocumentTypeId == DocumentTypeId)
                                 .Where(dt => dt.Document.CreatedDate <= DateRequired)
                                 .Where(dt => dt.Document.ExpiryDate == null || dt.Document.ExpiryDate >= DateRequired)
                                 .Any();

                    if (returnItem)
                        break;

                    Company c = db.Companies
                                  .Where(pc => pc.CompanyId == parentCompanyId)
                                  .FirstOrDefault();

                    if (c.InheritDocuments == false)
                        break;

                    parentCompanyId = c.ParentCompanyId;
                }
            }
            return returnItem;
        }
        public CompanyDocument GetDocumentType(Guid DocumentTypeId, DateTime StartDate, DateTime EndDate, BriroTo db)
        {
            CompanyDocument returnItem = this.CompanyDocuments
                                            .Where(cd => cd.Document.DocumentTypeId == DocumentTypeId)
                                            .Where(cd => cd.Document.CreatedDate <= EndDate)
                                            .Where(cd => cd.Document.ExpiryDate == null || cd.Document.ExpiryDate >= StartDate)
                                            .FirstOrDefault();

            if (returnItem == null && this.ParentCompanyId.HasValue && this.InheritDocuments)
            {
                Guid? parentCompanyId = this.ParentCompanyId;
                while (parentCompanyId.HasValue)
                {
                    returnItem = db.CompanyDocuments
                                 .Where(cd => cd.CompanyId == parentCompanyId)
                                 .Where(cd => cd.Document.DocumentTypeId == DocumentTypeId)
                                 .Where(cd => cd.Document.CreatedDate <= EndDate)
                                 .Where(cd => cd.Document.ExpiryDate == null || cd.Document.ExpiryDate >= StartDate)
                                 .FirstOrDefault();

                    if (returnItem != null)
                        break;

                    Company c = db.Companies
                                  .Where(pc => pc.CompanyId == parentCompanyId)
                                  .FirstOrDefault();

                    if (c.InheritDocuments == false)
                        break;

                    parentCompanyId = c.ParentCompanyId;
                }
            }
            return returnItem;
        }
        public List<CompanyDocument> GetDocumentsType(Guid DocumentTypeId, DateTime StartDate, DateTime EndDate, BriroTo db)
        {
            List<CompanyDocument> returnItem = this.CompanyDocuments
                                            .Where(cd => cd.Document.DocumentTypeId == DocumentTypeId)
                                            .Where(cd => cd.Document.CreatedDate <= EndDate)
                                            .Where(cd => cd.Document.ExpiryDate == null || cd.Document.ExpiryDate >= StartDate)
                                            .ToList();

            if (returnItem.Count() == 0 && this.ParentCompanyId.HasValue && this.InheritDocuments)
            {
                Guid? parentCompanyId = this.ParentCompanyId;
                while (parentCompanyId.HasValue)
                {
                    returnItem = db.CompanyDocuments
                                 .Where(cd => cd.CompanyId == parentCompanyId)
                                 .Where(cd => cd.Document.DocumentTypeId == DocumentTypeId)
                                 .Where(cd => cd.Document.CreatedDate <= EndDate)
                                 .Where(cd => cd.Document.ExpiryDate == null || cd.Document.ExpiryDate >= StartDate)
                                 .ToList();

                    if (returnItem.Count > 0)
                        break;

                    Company c = db.Companies
                                  .Where(pc => pc.CompanyId == parentCompanyId)
                                  .FirstOrDefault();

                    if (c.InheritDocuments == false)
                        break;

                    parentCompanyId = c.ParentCompanyId;
                }
            }
            return returnItem;
        }

        public void AddCompanyDocument(CompanyDocument CompanyDocument)
        {
            if (!this.CompanyDocuments.Any(ud => ud.DocumentId == CompanyDocument.DocumentId))
            {
                this.CompanyDocuments.Add(new CompanyDocument
                {
                    CompanyDocumentId = Guid.NewGuid(),
                    DocumentId = CompanyDocument.DocumentId
                });
            }
        }

        public void RemoveAllCompanyDocuments(BriroTo db)
        {
            foreach (var companyDocument in this.CompanyDocuments.ToList())
                db.CompanyDocuments.DeleteObject(companyDocument);
        }

        public void AddJobType(CompanyJobType CompanyJobType)
        {
            if (!this.CompanyJobTypes.Any(jt => jt.JobTypeId == CompanyJobType.JobTypeId))
            {
                this.CompanyJobTypes.Add(new CompanyJobType
                {
                    JobTypeId = CompanyJobType.JobTypeId,
                    PreferredOrder = CompanyJobType.PreferredOrder
                });
            }
        }

        public void RemoveAllJobType(BriroTo db)
        {
            foreach (var companyJobType in this.CompanyJobTypes.ToList())
                db.CompanyJobTypes.DeleteObject(companyJobType);
        }
        #endregion

        #region Permits
        public List<PermitVersion> RequiredPermits(List<PermitVersion> RequiredPermits, DateTime StartDate, DateTime EndDate, bool IncludeCurrent, Guid? VisitId, bool IncludeActive, ref List<string> Warnings, BriroTo db)
        {
            List<PermitVersion> MissingPermits = new List<PermitVersion>();
            foreach (PermitVersion permit in RequiredPermits)
            {
                IEnumerable<CompanyPermit> SpecificVisit = null;
                CompanyPermit companyPermit = null;

                if(VisitId.HasValue)
                { 
                    SpecificVisit = CompanyPermits
                                        .Where(cp => cp.PermitVersionId == permit.PermitVersionId || (cp.PermitId == permit.PermitId && cp.PermitVersion.Permit.RenewOnVersion == false)) //If permit has renew on version = false then do not require exact version. 
                                        .Where(cp => cp.VisitId == VisitId)
                                        .Where(cp => cp.Status != (int)PermitStatuses.denied)
                                        .Where(cp => cp.PermitVersion != null);

                    //Does Company have a suitable permit with specific visit selected (Including current)?
                    companyPermit = SpecificVisit.Where(cp => ((cp.StartDate <= EndDate && cp.EndDate >= StartDate)
                                                        || (IncludeCurrent && cp.StartDate <= DateTime.Now && cp.EndDate >= DateTime.Now) || (IncludeActive && cp.Status >= (int)PermitStatuses.authorised && cp.Status < (int)PermitStatuses.active))).FirstOrDefault();
                }
                if(companyPermit == null)
                {
                    companyPermit = CompanyPermits
                                        .Where(cp => cp.PermitVersionId == permit.PermitVersionId || (cp.PermitId == permit.PermitId && cp.PermitVersion.Permit.RenewOnVersion == false)) //If permit has renew on version = false then do not require exact version. 
                                        .Where(cp => cp.StartDate <= EndDate && cp.EndDate >= StartDate || IncludeCurrent && cp.StartDate <= DateTime.Now && cp.EndDate >= DateTime.Now || IncludeActive && cp.Status >= (int)PermitStatuses.authorised && cp.Status < (int)PermitStatuses.active)
                                        .Where(cp => cp.Status != (int)PermitStatuses.denied)
                                        .Where(cp => cp.PermitVersion != null)
                                        .OrderByDescending(cp => cp.PermitVersion.Permit.RenewOnVersion)
                                        .FirstOrDefault(); //Owned by Company

                    if(companyPermit == null && ParentCompanyId.HasValue && InheritPermits)
                    {
                        Guid? parentCompanyId = ParentCompanyId;
                        while(parentCompanyId.HasValue)
                        {
                            companyPermit = db.CompanyPermits
                                             .Where(cp => cp.CompanyId == parentCompanyId)
                                             .Where(cp => cp.PermitVersionId == permit.PermitVersionId || (cp.PermitId == permit.PermitId && cp.PermitVersion.Permit.RenewOnVersion == false)) //If permit has renew on version = false then do not require exact version. 
                                             .Where(cp => cp.StartDate <= EndDate && cp.EndDate >= StartDate || IncludeCurrent && cp.StartDate <= DateTime.Now && cp.EndDate >= DateTime.Now || IncludeActive && cp.Status >= (int)PermitStatuses.authorised && cp.Status < (int)PermitStatuses.active)
                                             .Where(cp => cp.Status != (int)PermitStatuses.denied)
                                             .Where(cp => cp.PermitVersion != null)
                                             .OrderByDescending(cp => cp.PermitVersion.Permit.RenewOnVersion)
                                             .FirstOrDefault();

                            if(companyPermit != null)
                                break;

                            Company c = db.Companies
                                          .Where(pc => pc.CompanyId == parentCompanyId)
                                          .FirstOrDefault();
                            
                            if(c.InheritPermits == false)
                                break;

                            parentCompanyId = c.ParentCompanyId;
                        }
                    }
                }
                if (companyPermit != null && (!companyPermit.HasRequiredAuthorisation || (companyPermit.Status == (int)PermitStatuses.revoked)))
                {
                    Warnings.Add(companyPermit.DoesNotHaveRequiredAuthorisationString);
                }
                if (companyPermit != null && (companyPermit.StartDate.Value.Date > StartDate.Date || companyPermit.EndDate < EndDate))
                {
                    Warnings.Add(companyPermit.DescriptionDates);
                }
                if (companyPermit == null)
                {
                    if (!MissingPermits.Contains(permit)) MissingPermits.Add(permit);
                }
            }
            return MissingPermits;
        }

        public List<CompanyPermit> CurrentPermits(DateTime StartDate, DateTime EndDate, List<Guid> OnlyPermitIds, bool IncludeActive, BriroTo db)
        {
            var Permits = CompanyPermits
                            .Where(cp => cp.StartDate <= EndDate && cp.EndDate >= StartDate || IncludeActive && cp.Status >= (int)PermitStatuses.authorised && cp.Status < (int)PermitStatuses.active)
                            .Where(cp => cp.Status != (int)PermitStatuses.denied)
                            .Where(cp => cp.PermitVersion != null)
                            .Where(cp => OnlyPermitIds.Contains(cp.PermitId))
                            .OrderByDescending(cp => cp.PermitVersion.Permit.RenewOnVersion)
                            .ToList(); //Owned by Company for current visit and site

            if (ParentCompanyId.HasValue && InheritPermits)
            {
                Guid? parentCompanyId = ParentCompanyId;
                while(parentCompanyId.HasValue)
                {
                    Permits.AddRange(db.CompanyPermits
                                        .Where(cp => cp.CompanyId == parentCompanyId)
                                        .Where(cp => cp.StartDate <= EndDate && cp.EndDate >= StartDate || IncludeActive && cp.Status >= (int)PermitStatuses.authorised && cp.Status < (int)PermitStatuses.active)
                                        .Where(cp => cp.Status != (int)PermitStatuses.denied)
                                        .Where(cp => cp.PermitVersion != null)
                                        .Where(cp => OnlyPermitIds.Contains(cp.PermitId))
                                        .OrderByDescending(cp => cp.PermitVersion.Permit.RenewOnVersion)
                                        .ToList());

                    Company c = db.Companies
                                    .Where(pc => pc.CompanyId == parentCompanyId)
                                    .FirstOrDefault();

                    if (c.InheritPermits == false)
                        break;

                    parentCompanyId = c.ParentCompanyId;
                }
            }
            return Permits;
        }
        #endregion


        #region Visitor Printing
        public List<KeyValuePair<string, string>> VisibleFieldWithValue(List<VisitUserField> VisibleFields)
        {

            List<KeyValuePair<string, string>> Dict = new List<KeyValuePair<string, string>>();

            foreach (VisitUserField vuf in VisibleFields)
            {
                string[] NameArray = vuf.Name.Split('-');
                if (NameArray.Length > 1)
                {
                    System.Reflection.PropertyInfo TypeProperty = this.GetType().GetProperty(NameArray[1]);
                    if (TypeProperty != null)
                    {
                        object PropertyValue = TypeProperty.GetValue(this, null);
                        if (PropertyValue is String) Dict.Add(new KeyValuePair<string, string>(vuf.FriendlyName, PropertyValue.ToString()));
                    }
                }
            }
            return Dict;
        }
        #endregion


        #region Template Replacement
        public string ParseTemplate(string Template, string Domain)
        {
            Template = Template.Replace("+Company.CompanyId+", this.Return(c => c.CompanyId.ToString(), "No CompanyId Id"));
            Template = Template.Replace("+Company.Name+", this.Return(c => c.Name, "No Company Name"));
            Template = Template.Replace("+Company.Login+", this.Return(c => c.Login, "No Login"));
            Template = Template.Replace("+Company.Address1+", this.Return(c => c.Address1, ""));
            Template = Template.Replace("+Company.Address2+", this.Return(c => c.Address2, ""));
            Template = Template.Replace("+Company.Address3+", this.Return(c => c.Address3, ""));
            Template = Template.Replace("+Company.City+", this.Return(c => c.City, ""));
            Template = Template.Replace("+Company.Country+", this.Return(c => c.Country, ""));
            Template = Template.Replace("+Company.Postcode+", this.Return(c => c.Postcode, ""));
            Template = Template.Replace("+Company.Login+", this.Return(c => c.Login, ""));
            if (Login != null && Login != string.Empty)
                Template = Template.Replace("+Company.DomainLogin+", Domain + "." + Login);
            else
                Template = Template.Replace("+Company.DomainLogin+", "");
            Template = Template.Replace("+Company.MainEmail+", this.With(c => c.MainEmail).Return(me => me.EmailAddress, "No Main Email Address"));
            Template = Template.Replace("+Company.MainPhoneNumber+", this.With(c => c.MainPhoneNumber).Return(mpn => mpn.Number, "No Main Phone Number"));

            return Template;
        }

        public static string RemoveTemplatePlaceHolders(string Template)
        {
            Template = Template.Replace("+Company.CompanyId+", "");
            Template = Template.Replace("+Company.Name+", "");
            Template = Template.Replace("+Company.Login+", "");
            Template = Template.Replace("+Company.Address1+", "");
            Template = Template.Replace("+Company.Address2+", "");
            Template = Template.Replace("+Company.Address3+", "");
            Template = Template.Replace("+Company.City+", "");
            Template = Template.Replace("+Company.Country+", "");
            Template = Template.Replace("+Company.Postcode+", "");
            Template = Template.Replace("+Company.Login+", "");
            Template = Template.Replace("+Company.DomainLogin+", "");
            Template = Template.Replace("+Company.MainEmail+", "");
            Template = Template.Replace("+Company.MainPhoneNumber+", "");
            return Template;
        }
        #endregion


        public bool InheritDocuments
        {
            get
            {
                if(ParentCompanyInheritance.HasValue)
                {
                    return (ParentCompanyInheritance & 1) != 0;
                }
                return false;
            }
            set
            {
                if(value)
                {
                    if(!ParentCompanyInheritance.HasValue)
                        ParentCompanyInheritance = 1;
                    else
                        ParentCompanyInheritance = ParentCompanyInheritance | 1;
                }
                else
                { 
                    if(!ParentCompanyInheritance.HasValue)
                        ParentCompanyInheritance = 0;

                    else
                        ParentCompanyInheritance = ParentCompanyInheritance & ~1;
                }
            }
        }

        public bool InheritPermits
        {
            get
            {
                if(ParentCompanyInheritance.HasValue)
                {
                    return (ParentCompanyInheritance & 2) != 0;
                }
                return false;
            }
            set
            {
                if(value)
                {
                    if(!ParentCompanyInheritance.HasValue)
                        ParentCompanyInheritance =2;
                    else
                        ParentCompanyInheritance = ParentCompanyInheritance | 2;
                }
                else
                { 
                    if(!ParentCompanyInheritance.HasValue)
                        ParentCompanyInheritance = 0;

                    else
                        ParentCompanyInheritance = ParentCompanyInheritance & ~2;
                }
            }
        }

        public bool IsAllowedOnSite(BriroTo db)
        {
            Company _Company = db.Companies.Where(c => c.CompanyId == this.CompanyId).Where(c => c.IsBanned == true).SingleOrDefault();
            if(_Company != null)
            {
                return false;
            }
            return true;
        }

        public bool IsParentCompanyBanned(BriroTo db)
        {
            bool returnItem = false;
            Guid? parentCompanyID = this.ParentCompanyId;
            
            while (parentCompanyID != null)
            {
                Company _Company = db.Companies.Where(pc => pc.CompanyId == parentCompanyID).SingleOrDefault();

                if (_Company.IsBanned != null && _Company.IsBanned == true)
                {
                    returnItem = true;
                    return returnItem;
                }
                else
                    parentCompanyID = _Company.ParentCompanyId;
            }

            return returnItem;
        }
        #endregion
    }
}
