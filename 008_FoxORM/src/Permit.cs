/*
 * Maps one Permit entity of the FoxModel conceptual model onto an Entity Framework EntityObject
 * and adds permit rules computed from its values. Every scalar property writes through
 * ReportPropertyChanging, StructuralObject.SetValidValue and ReportPropertyChanged, so the owning
 * object context records each change. Every navigation property reads and writes through the
 * RelationshipManager, so related rows are whatever that context holds. Members built on top of
 * these values supply display strings, the acceptance and authorisation flags, the authoriser
 * lookup, template filling and a conflict check. The conflict check and the query methods run
 * against a BriroTo context that the caller passes in and that no member here opens or disposes.
 */
using System;
using FenraFen;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    /// <summary>
    /// Entity type for the Permit set. DataContract with IsReference preserves object identity when
    /// a graph of permits is serialised. This matters because permits refer to other permits
    /// through the FK_Permit_Permit and FK_Permit_Handback associations, and those links can form
    /// cycles.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="FoxModel", Name="Permit")]
    public class Permit : EntityObject
    {
        /// <summary>
        /// Seeds the defaults through the public setters, so each default is reported as a property
        /// change. The three periods are in minutes, the unit the period strings below divide by.
        /// 1440 is one day and 525600 is 365 days, so a new permit allows one day to one year and
        /// defaults to one year. Unset properties such as PermitId, LocationId, PermitType, Version
        /// and IsEnabled keep their CLR defaults until assigned.
        /// </summary>
        public Permit()
        {
            // Description is non-nullable in the model and its setter rejects null, so it must
            // start as a non-null string.
            Description = string.Empty;
            RenewOnVersion = false;
            MinPeriod = 1440;
            DefaultPeriod = 525600;
            MaxPeriod = 525600;
            ExpiryWarning = 14;
            RequiredOnCheckin = false;
            RequiresAuthorisation = false;
            // The type fields start at 0 and their Min counterparts at 1. The flag properties
            // further down compare these stored numbers with the SignatureType, AuthorisationType
            // and MinimumCounterSignatureType enums, so changing a default here changes which
            // flags a new permit reports.
            AuthorisationType = 0;
            ExternalAccess = 0;
            SignatureType = 0;
            SignatureHandbackType = 0;
            AuthorisationHandbackType = 0;
            MinSignatureType = 1;
            MinSignatureHandbackType = 1;
            MinAuthorisationHandbackType = 1;
            MinAuthorisationType = 1;
            ControlMeasureCategory = 0;
        }

		#region Factory Method
        /// <summary>
        /// Create a new Permit object.
        /// </summary>
        /// <param name="permitId">Initial value of the PermitId property.</param><param name="locationId">Initial value of the LocationId property.</param><param name="permitType">Initial value of the PermitType property.</param><param name="description">Initial value of the Description property.</param><param name="version">Initial value of the Version property.</param><param name="renewOnVersion">Initial value of the RenewOnVersion property.</param><param name="minPeriod">Initial value of the MinPeriod property.</param><param name="defaultPeriod">Initial value of the DefaultPeriod property.</param><param name="maxPeriod">Initial value of the MaxPeriod property.</param><param name="expiryWarning">Initial value of the ExpiryWarning property.</param><param name="requiresAuthorisation">Initial value of the RequiresAuthorisation property.</param><param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static Permit CreatePermit(global::System.Guid permitId, global::System.Int32 locationId, global::System.Int32 permitType, global::System.String description, global::System.Double version, global::System.Boolean renewOnVersion, global::System.Double minPeriod, global::System.Double defaultPeriod, global::System.Double maxPeriod, global::System.Int32 expiryWarning, global::System.Boolean requiresAuthorisation, global::System.Boolean isEnabled)
        {
            // Builds the permit through the parameterless constructor first. Fields the factory
            // does not take, such as AuthorisationType, SignatureType and ControlMeasureCategory,
            // therefore keep the constructor defaults, and the passed values overwrite the rest. A
            // null description throws from the Description setter.
            Permit permit = new Permit();
            permit.PermitId = permitId;
            permit.LocationId = locationId;
            permit.PermitType = permitType;
            permit.Description = description;
            permit.Version = version;
            permit.RenewOnVersion = renewOnVersion;
            permit.MinPeriod = minPeriod;
            permit.DefaultPeriod = defaultPeriod;
            permit.MaxPeriod = maxPeriod;
            permit.ExpiryWarning = expiryWarning;
            permit.RequiresAuthorisation = requiresAuthorisation;
            permit.IsEnabled = isEnabled;
            return permit;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// Entity key. Unlike the other setters, this one reports a change only when the new Guid
        /// differs from the stored one, so assigning the same value raises no change notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                if (_PermitId != value)
                {
                    ReportPropertyChanging("PermitId");
                    _PermitId = StructuralObject.SetValidValue(value, "PermitId");
                    ReportPropertyChanged("PermitId");
                }
            }
        }
        /// <summary>
        /// Backing fields for the scalar properties. The nullable ones match the properties marked
        /// IsNullable=true. The code reads and writes them only inside the property accessors, so
        /// every write passes through the change reporting.
        /// </summary>
        private global::System.Guid _PermitId;
        private int _LocationId;
        private int _PermitType;
        private string _Description;
        private double _Version;
        private bool _RenewOnVersion;
        private DateTime? _StartDate;
        private DateTime? _EndDate;
        private double _MinPeriod;
        private double _DefaultPeriod;
        private double _MaxPeriod;
        private int _ExpiryWarning;
        private bool _RequiresAuthorisation;
        private string _Info;
        private string _Template;
        private bool _IsEnabled;
        private bool? _RequiresSignature;
        private int? _AuthorisationType;
        private bool? _SaveHtml;
        private bool? _RequiredOnCheckin;
        private bool? _AutoPermitNumber;
        private string _PermitNumberPrefix;
        private string _PermitNumberSuffix;
        private bool? _PermitNumberEdit;
        private bool? _IsIssued;
        private bool? _IsHandedBack;
        private int? _TemplateStyle;
        private Guid? _ParentPermitId;
        private bool? _NotifyUserOnAuthorisation;
        private bool? _NotifyUserOnExpiry;
        private Guid? _HandbackPermitId;
        private int? _ExternalAccess;
        private int? _SignatureType;
        private int? _MinSignatureType;
        private int? _MinAuthorisationType;
        private int? _SignatureHandbackType;
        private int? _MinSignatureHandbackType;
        private int? _AuthorisationHandbackType;
        private int? _MinAuthorisationHandbackType;
        private bool? _SelectLocation;
        private int? _ControlMeasureCategory;

        /// <summary>
        /// Id of the owning location. GetReleventPermits filters on it. CheckForConflict also tests
        /// it, through PermitVersion.Permit, against the expanded location set for records that
        /// carry no locations of their own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
            }
        }

        /// <summary>
        /// Stored as a plain int and read back as the PermitTypes enum by PermitTypeString and
        /// ParseTemplate. The second GetReleventPermits overload compares only its last decimal
        /// digit and the third compares the whole value, so a stored value above 9 can match one
        /// overload and not the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 PermitType
        {
            get
            {
                return _PermitType;
            }
            set
            {
                ReportPropertyChanging("PermitType");
                _PermitType = StructuralObject.SetValidValue(value, "PermitType");
                ReportPropertyChanged("PermitType");
            }
        }

        /// <summary>
        /// Non-nullable: SetValidValue is called with isNullable false, so assigning null throws
        /// and the stored value is not replaced. It is the base of both description strings and the
        /// sort key of GetReleventPermits.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Numeric version held as a double. It is separate from the PermitVersions rows, among
        /// which CurrentPermitVersion picks the one flagged IsLatest.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Double Version
        {
            get
            {
                return _Version;
            }
            set
            {
                ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value, "Version");
                ReportPropertyChanged("Version");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean RenewOnVersion
        {
            get
            {
                return _RenewOnVersion;
            }
            set
            {
                ReportPropertyChanging("RenewOnVersion");
                _RenewOnVersion = StructuralObject.SetValidValue(value, "RenewOnVersion");
                ReportPropertyChanged("RenewOnVersion");
            }
        }

        /// <summary>
        /// Nullable start and end of the permit. CheckForConflict takes parameters with these same
        /// names, and inside that method the parameters hide these properties, so its date tests
        /// never read them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                ReportPropertyChanging("StartDate");
                _StartDate = StructuralObject.SetValidValue(value, "StartDate");
                ReportPropertyChanged("StartDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                ReportPropertyChanging("EndDate");
                _EndDate = StructuralObject.SetValidValue(value, "EndDate");
                ReportPropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// Minimum period in minutes, as MinPeriodString reads it. The periods are doubles, but the
        /// display strings truncate them to whole minutes. The setters accept any value, and
        /// keeping MinPeriod, DefaultPeriod and MaxPeriod in order is left to callers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Double MinPeriod
        {
            get
            {
                return _MinPeriod;
            }
            set
            {
                ReportPropertyChanging("MinPeriod");
                _MinPeriod = StructuralObject.SetValidValue(value, "MinPeriod");
                ReportPropertyChanged("MinPeriod");
            }
        }

        /// <summary>
        /// Default period in minutes. The constructor sets it to 525600, which DefaultPeriodString
        /// shows as 365 days.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Double DefaultPeriod
        {
            get
            {
                return _DefaultPeriod;
            }
            set
            {
                ReportPropertyChanging("DefaultPeriod");
                _DefaultPeriod = StructuralObject.SetValidValue(value, "DefaultPeriod");
                ReportPropertyChanged("DefaultPeriod");
            }
        }

        /// <summary>
        /// Maximum period in minutes, also 525600 from the constructor.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Double MaxPeriod
        {
            get
            {
                return _MaxPeriod;
            }
            set
            {
                ReportPropertyChanging("MaxPeriod");
                _MaxPeriod = StructuralObject.SetValidValue(value, "MaxPeriod");
                ReportPropertyChanged("MaxPeriod");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ExpiryWarning
        {
            get
            {
                return _ExpiryWarning;
            }
            set
            {
                ReportPropertyChanging("ExpiryWarning");
                _ExpiryWarning = StructuralObject.SetValidValue(value, "ExpiryWarning");
                ReportPropertyChanged("ExpiryWarning");
            }
        }

        /// <summary>
        /// Stored flag only. The authoriser flags below work from AuthorisationType and
        /// MinAuthorisationType and do not read this value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean RequiresAuthorisation
        {
            get
            {
                return _RequiresAuthorisation;
            }
            set
            {
                ReportPropertyChanging("RequiresAuthorisation");
                _RequiresAuthorisation = StructuralObject.SetValidValue(value, "RequiresAuthorisation");
                ReportPropertyChanged("RequiresAuthorisation");
            }
        }

        /// <summary>
        /// Nullable string: SetValidValue is called with isNullable true, so null is accepted here,
        /// unlike Description.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                ReportPropertyChanging("Info");
                _Info = StructuralObject.SetValidValue(value, true, "Info");
                ReportPropertyChanged("Info");
            }
        }

        /// <summary>
        /// Nullable stored template text. ParseTemplate takes its text as a parameter with the same
        /// name, which hides this property, so the stored template is used only if a caller passes
        /// it in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Template
        {
            get
            {
                return _Template;
            }
            set
            {
                ReportPropertyChanging("Template");
                _Template = StructuralObject.SetValidValue(value, true, "Template");
                ReportPropertyChanged("Template");
            }
        }

        /// <summary>
        /// GetReleventPermits keeps only permits where this is true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Nullable flag. The acceptance flags below read SignatureType and MinSignatureType and do
        /// not read this value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> RequiresSignature
        {
            get
            {
                return _RequiresSignature;
            }
            set
            {
                ReportPropertyChanging("RequiresSignature");
                _RequiresSignature = StructuralObject.SetValidValue(value, "RequiresSignature");
                ReportPropertyChanged("RequiresSignature");
            }
        }

        /// <summary>
        /// Stored as int? and compared with Fox.ORM.AuthorisationType values by the authoriser
        /// flags. A null value counts as no authoriser required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> AuthorisationType
        {
            get
            {
                return _AuthorisationType;
            }
            set
            {
                ReportPropertyChanging("AuthorisationType");
                _AuthorisationType = StructuralObject.SetValidValue(value, "AuthorisationType");
                ReportPropertyChanged("AuthorisationType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> SaveHtml
        {
            get
            {
                return _SaveHtml;
            }
            set
            {
                ReportPropertyChanging("SaveHtml");
                _SaveHtml = StructuralObject.SetValidValue(value, "SaveHtml");
                ReportPropertyChanged("SaveHtml");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> RequiredOnCheckin
        {
            get
            {
                return _RequiredOnCheckin;
            }
            set
            {
                ReportPropertyChanging("RequiredOnCheckin");
                _RequiredOnCheckin = StructuralObject.SetValidValue(value, "RequiredOnCheckin");
                ReportPropertyChanged("RequiredOnCheckin");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> AutoPermitNumber
        {
            get
            {
                return _AutoPermitNumber;
            }
            set
            {
                ReportPropertyChanging("AutoPermitNumber");
                _AutoPermitNumber = StructuralObject.SetValidValue(value, "AutoPermitNumber");
                ReportPropertyChanged("AutoPermitNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String PermitNumberPrefix
        {
            get
            {
                return _PermitNumberPrefix;
            }
            set
            {
                ReportPropertyChanging("PermitNumberPrefix");
                _PermitNumberPrefix = StructuralObject.SetValidValue(value, true, "PermitNumberPrefix");
                ReportPropertyChanged("PermitNumberPrefix");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String PermitNumberSuffix
        {
            get
            {
                return _PermitNumberSuffix;
            }
            set
            {
                ReportPropertyChanging("PermitNumberSuffix");
                _PermitNumberSuffix = StructuralObject.SetValidValue(value, true, "PermitNumberSuffix");
                ReportPropertyChanged("PermitNumberSuffix");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> PermitNumberEdit
        {
            get
            {
                return _PermitNumberEdit;
            }
            set
            {
                ReportPropertyChanging("PermitNumberEdit");
                _PermitNumberEdit = StructuralObject.SetValidValue(value, "PermitNumberEdit");
                ReportPropertyChanged("PermitNumberEdit");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> IsIssued
        {
            get
            {
                return _IsIssued;
            }
            set
            {
                ReportPropertyChanging("IsIssued");
                _IsIssued = StructuralObject.SetValidValue(value, "IsIssued");
                ReportPropertyChanged("IsIssued");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> IsHandedBack
        {
            get
            {
                return _IsHandedBack;
            }
            set
            {
                ReportPropertyChanging("IsHandedBack");
                _IsHandedBack = StructuralObject.SetValidValue(value, "IsHandedBack");
                ReportPropertyChanged("IsHandedBack");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> TemplateStyle
        {
            get
            {
                return _TemplateStyle;
            }
            set
            {
                ReportPropertyChanging("TemplateStyle");
                _TemplateStyle = StructuralObject.SetValidValue(value, "TemplateStyle");
                ReportPropertyChanged("TemplateStyle");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> ParentPermitId
        {
            get
            {
                return _ParentPermitId;
            }
            set
            {
                ReportPropertyChanging("ParentPermitId");
                _ParentPermitId = StructuralObject.SetValidValue(value, "ParentPermitId");
                ReportPropertyChanged("ParentPermitId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> NotifyUserOnAuthorisation
        {
            get
            {
                return _NotifyUserOnAuthorisation;
            }
            set
            {
                ReportPropertyChanging("NotifyUserOnAuthorisation");
                _NotifyUserOnAuthorisation = StructuralObject.SetValidValue(value, "NotifyUserOnAuthorisation");
                ReportPropertyChanged("NotifyUserOnAuthorisation");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> NotifyUserOnExpiry
        {
            get
            {
                return _NotifyUserOnExpiry;
            }
            set
            {
                ReportPropertyChanging("NotifyUserOnExpiry");
                _NotifyUserOnExpiry = StructuralObject.SetValidValue(value, "NotifyUserOnExpiry");
                ReportPropertyChanged("NotifyUserOnExpiry");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> HandbackPermitId
        {
            get
            {
                return _HandbackPermitId;
            }
            set
            {
                ReportPropertyChanging("HandbackPermitId");
                _HandbackPermitId = StructuralObject.SetValidValue(value, "HandbackPermitId");
                ReportPropertyChanged("HandbackPermitId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> ExternalAccess
        {
            get
            {
                return _ExternalAccess;
            }
            set
            {
                ReportPropertyChanging("ExternalAccess");
                _ExternalAccess = StructuralObject.SetValidValue(value, "ExternalAccess");
                ReportPropertyChanged("ExternalAccess");
            }
        }

        /// <summary>
        /// Read by the acceptance flags. Null or NoSignatureRequired means no acceptance.
        /// SignatureRequired or SignatureRequiredWithSignature means acceptance is needed unless
        /// MinSignatureType is DirectCounterSignature.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> SignatureType
        {
            get
            {
                return _SignatureType;
            }
            set
            {
                ReportPropertyChanging("SignatureType");
                _SignatureType = StructuralObject.SetValidValue(value, "SignatureType");
                ReportPropertyChanged("SignatureType");
            }
        }

        /// <summary>
        /// Paired with SignatureType; the constructor sets it to 1. Comparisons against it are
        /// lifted nullable comparisons. A null value is therefore equal to no enum value and
        /// unequal to every one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> MinSignatureType
        {
            get
            {
                return _MinSignatureType;
            }
            set
            {
                ReportPropertyChanging("MinSignatureType");
                _MinSignatureType = StructuralObject.SetValidValue(value, "MinSignatureType");
                ReportPropertyChanged("MinSignatureType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> MinAuthorisationType
        {
            get
            {
                return _MinAuthorisationType;
            }
            set
            {
                ReportPropertyChanging("MinAuthorisationType");
                _MinAuthorisationType = StructuralObject.SetValidValue(value, "MinAuthorisationType");
                ReportPropertyChanged("MinAuthorisationType");
            }
        }

        /// <summary>
        /// Handback counterpart of SignatureType. Only the IsHandback acceptance flags read it, and
        /// they use the same SignatureType enum values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> SignatureHandbackType
        {
            get
            {
                return _SignatureHandbackType;
            }
            set
            {
                ReportPropertyChanging("SignatureHandbackType");
                _SignatureHandbackType = StructuralObject.SetValidValue(value, "SignatureHandbackType");
                ReportPropertyChanged("SignatureHandbackType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> MinSignatureHandbackType
        {
            get
            {
                return _MinSignatureHandbackType;
            }
            set
            {
                ReportPropertyChanging("MinSignatureHandbackType");
                _MinSignatureHandbackType = StructuralObject.SetValidValue(value, "MinSignatureHandbackType");
                ReportPropertyChanged("MinSignatureHandbackType");
            }
        }

        /// <summary>
        /// Handback counterpart of AuthorisationType. Only the IsHandback authoriser flags read it,
        /// together with MinAuthorisationHandbackType.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> AuthorisationHandbackType
        {
            get
            {
                return _AuthorisationHandbackType;
            }
            set
            {
                ReportPropertyChanging("AuthorisationHandbackType");
                _AuthorisationHandbackType = StructuralObject.SetValidValue(value, "AuthorisationHandbackType");
                ReportPropertyChanged("AuthorisationHandbackType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> MinAuthorisationHandbackType
        {
            get
            {
                return _MinAuthorisationHandbackType;
            }
            set
            {
                ReportPropertyChanging("MinAuthorisationHandbackType");
                _MinAuthorisationHandbackType = StructuralObject.SetValidValue(value, "MinAuthorisationHandbackType");
                ReportPropertyChanged("MinAuthorisationHandbackType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Boolean> SelectLocation
        {
            get
            {
                return _SelectLocation;
            }
            set
            {
                ReportPropertyChanging("SelectLocation");
                _SelectLocation = StructuralObject.SetValidValue(value, "SelectLocation");
                ReportPropertyChanged("SelectLocation");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> ControlMeasureCategory
        {
            get
            {
                return _ControlMeasureCategory;
            }
            set
            {
                ReportPropertyChanging("ControlMeasureCategory");
                _ControlMeasureCategory = StructuralObject.SetValidValue(value, "ControlMeasureCategory");
                ReportPropertyChanged("ControlMeasureCategory");
            }
        }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// Collection end of the VisitTypePermit association. Like every collection property here,
        /// the getter asks the RelationshipManager for the collection by association and role name.
        /// The setter initialises the collection only from a non-null value, so assigning null
        /// leaves the current collection in place. XmlIgnore and SoapIgnore keep it out of XML and
        /// SOAP output, while DataMember keeps it in data-contract serialisation.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "VisitTypePermit", "VisitType")]
        public EntityCollection<VisitType> VisitTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitType>("FoxModel.VisitTypePermit", "VisitType");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitType>("FoxModel.VisitTypePermit", "VisitType", value);
                }
            }
        }

        /// <summary>
        /// Per-user permits of this permit. CheckForConflict queries db.UserPermits directly
        /// instead of this collection, so what is loaded here does not change its result.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_UserPermit_Permit", "UserPermit")]
        public EntityCollection<UserPermit> UserPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_Permit", "UserPermit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_Permit", "UserPermit", value);
                }
            }
        }

        /// <summary>
        /// Per-visit permits linked through FK_VisitPermit_Permit. The conflict check reaches visit
        /// permits through db.VisitPermits and their PermitVersion, not through this collection.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitPermit_Permit", "VisitPermit")]
        public EntityCollection<VisitPermit> VisitPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_Permit", "VisitPermit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_Permit", "VisitPermit", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "JobPermit", "Job")]
        public EntityCollection<Job> Jobs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Job>("FoxModel.JobPermit", "Job");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Job>("FoxModel.JobPermit", "Job", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "JobTypePermit", "JobType")]
        public EntityCollection<JobType> JobTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JobType>("FoxModel.JobTypePermit", "JobType");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JobType>("FoxModel.JobTypePermit", "JobType", value);
                }
            }
        }

        /// <summary>
        /// Single-valued end of FK_Permit_Location. Unlike the collection setters, this setter
        /// assigns Value directly, so assigning null clears the reference. DescriptionLocation and
        /// DescriptionLocationStage test the getter for null before using it.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_Permit_Location", "Location")]
        public Location Location
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Permit_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Permit_Location", "Location").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself rather than its Value, for callers that need the
        /// reference object. Browsable(false) hides it from property grids, and a null assignment
        /// is ignored.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Permit_Location", "Location");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_Permit_Location", "Location", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitScreen_Permit", "PermitScreen")]
        public EntityCollection<PermitScreen> PermitScreens
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitScreen>("FoxModel.FK_PermitScreen_Permit", "PermitScreen");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitScreen>("FoxModel.FK_PermitScreen_Permit", "PermitScreen", value);
                }
            }
        }

        /// <summary>
        /// Users linked as authorisers through PermitAuthorise. When this collection has members,
        /// CanAuthorise and PermitAuthorisers limit authorisation to them. When it is empty, both
        /// fall back to the ContractorPermitAuthorise permission.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "PermitAuthorise", "User")]
        public EntityCollection<User> Users
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("FoxModel.PermitAuthorise", "User");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("FoxModel.PermitAuthorise", "User", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitAudit_Permit", "PermitAudit")]
        public EntityCollection<PermitAudit> PermitAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitAudit>("FoxModel.FK_PermitAudit_Permit", "PermitAudit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitAudit>("FoxModel.FK_PermitAudit_Permit", "PermitAudit", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitNotification_Permit", "PermitNotification")]
        public EntityCollection<PermitNotification> PermitNotifications
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitNotification>("FoxModel.FK_PermitNotification_Permit", "PermitNotification");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitNotification>("FoxModel.FK_PermitNotification_Permit", "PermitNotification", value);
                }
            }
        }

        /// <summary>
        /// Many end of the self-referencing FK_Permit_Permit association. Permit2 below is the
        /// single end of the same association, so the two navigate that link in opposite
        /// directions.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_Permit_Permit", "Permit1")]
        public EntityCollection<Permit> Permit1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permit>("FoxModel.FK_Permit_Permit", "Permit1");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permit>("FoxModel.FK_Permit_Permit", "Permit1", value);
                }
            }
        }

        /// <summary>
        /// Single end of FK_Permit_Permit. Like Location, its setter assigns Value and so accepts
        /// null to clear the link.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_Permit_Permit", "Permit")]
        public Permit Permit2
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_Permit_Permit", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_Permit_Permit", "Permit").Value = value;
            }
        }

        /// <summary>
        /// EntityReference behind Permit2, using the same association and role names. A null
        /// assignment is ignored.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<Permit> Permit2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_Permit_Permit", "Permit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_Permit_Permit", "Permit", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompanyUserPermit_Permit", "VisitCompanyUserPermit")]
        public EntityCollection<VisitCompanyUserPermit> VisitCompanyUserPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_Permit", "VisitCompanyUserPermit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_Permit", "VisitCompanyUserPermit", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_LocationRequiredPermit_Permit", "LocationRequiredPermit")]
        public EntityCollection<LocationRequiredPermit> LocationRequiredPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationRequiredPermit>("FoxModel.FK_LocationRequiredPermit_Permit", "LocationRequiredPermit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationRequiredPermit>("FoxModel.FK_LocationRequiredPermit_Permit", "LocationRequiredPermit", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "VisitUserTypePermit", "VisitUserType")]
        public EntityCollection<VisitUserType> VisitUserTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserType>("FoxModel.VisitUserTypePermit", "VisitUserType");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserType>("FoxModel.VisitUserTypePermit", "VisitUserType", value);
                }
            }
        }

        /// <summary>
        /// Version rows of this permit. CurrentPermitVersion searches whatever this collection
        /// holds in memory, with no database query of its own.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitVersion_Permit", "PermitVersion")]
        public EntityCollection<PermitVersion> PermitVersions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitVersion>("FoxModel.FK_PermitVersion_Permit", "PermitVersion");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitVersion>("FoxModel.FK_PermitVersion_Permit", "PermitVersion", value);
                }
            }
        }

        /// <summary>
        /// Many end of FK_Permit_Handback, paired with Permit21 below in the same way Permit1 pairs
        /// with Permit2.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_Permit_Handback", "Permit1")]
        public EntityCollection<Permit> Permit11
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permit>("FoxModel.FK_Permit_Handback", "Permit1");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permit>("FoxModel.FK_Permit_Handback", "Permit1", value);
                }
            }
        }

        /// <summary>
        /// Single end of FK_Permit_Handback. Its setter assigns Value, so null clears the link.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_Permit_Handback", "Permit")]
        public Permit Permit21
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_Permit_Handback", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_Permit_Handback", "Permit").Value = value;
            }
        }

        /// <summary>
        /// EntityReference behind Permit21. A null assignment is ignored, unlike assigning null to
        /// Permit21 itself.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<Permit> Permit21Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_Permit_Handback", "Permit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_Permit_Handback", "Permit", value);
                }
            }
        }

        /// <summary>
        /// Stages read by DescriptionLocationStage to build its stage suffix.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitCreationStage_Permit", "PermitCreationStage")]
        public EntityCollection<PermitCreationStage> PermitCreationStages
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitCreationStage>("FoxModel.FK_PermitCreationStage_Permit", "PermitCreationStage");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitCreationStage>("FoxModel.FK_PermitCreationStage_Permit", "PermitCreationStage", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_CompanyPermit_Permit", "CompanyPermit")]
        public EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_Permit", "CompanyPermit");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_Permit", "CompanyPermit", value);
                }
            }
        }

        /// <summary>
        /// Conflict rows reached through FK_PermitConflict_ConflictingPermit. This is a different
        /// association from PermitConflicts below, although both hold PermitConflict entities, and
        /// CheckForConflict reads only PermitConflicts.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitConflict_ConflictingPermit", "PermitConflict")]
        public EntityCollection<PermitConflict> PermitConflict
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitConflict>("FoxModel.FK_PermitConflict_ConflictingPermit", "PermitConflict");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitConflict>("FoxModel.FK_PermitConflict_ConflictingPermit", "PermitConflict", value);
                }
            }
        }

        /// <summary>
        /// Conflict rules owned by this permit through FK_PermitConflict_Permit. CheckForConflict
        /// reads each row's ConflictPermitId as a permit whose overlapping use is a conflict, and
        /// its Action as the severity to report.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_PermitConflict_Permit", "PermitConflict")]
        public EntityCollection<PermitConflict> PermitConflicts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitConflict>("FoxModel.FK_PermitConflict_Permit", "PermitConflict");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitConflict>("FoxModel.FK_PermitConflict_Permit", "PermitConflict", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Appends the location's description in brackets when a Location is attached. For example,
        /// Description 'Hot work' with location 'Plant 2' gives 'Hot work (Plant 2)', and without a
        /// Location the bare Description is returned.
        /// </summary>
        public string DescriptionLocation
        {
            get
            {
                return Location != null ? Description + " (" + Location.Description + ")" : Description;
            }
        }
        /// <summary>
        /// Same text as DescriptionLocation followed by a list of creation stages taken from
        /// PermitCreationStages.
        /// </summary>
        public string DescriptionLocationStage
        {
            get
            {
                if (PermitCreationStages != null)
                {
                    // strType stays empty until the first stage, which gets the ' on ' prefix;
                    // later stages are joined with ' or '. With stages named A and B the suffix is
                    // ' on A or B'. With no stages it stays empty and the result equals
                    // DescriptionLocation.
                    string strType = string.Empty;
                    foreach (PermitCreationStage pcs in PermitCreationStages)
                    {
                        // Enum.GetName returns null for a number that PermitCreation does not
                        // define, and concatenating null adds nothing. So an undefined first stage
                        // still leaves ' on ' in strType, and the next stage is joined with ' or
                        // '.
                        if (strType == string.Empty) strType = " on " + Enum.GetName(typeof(PermitCreation), pcs.Stage);
                        else strType = strType + " or " + Enum.GetName(typeof(PermitCreation), pcs.Stage);
                    }

                    return Location != null ? Description + " (" + Location.Description + ")" + strType : Description + strType;
                }
                else return Location != null ? Description + " (" + Location.Description + ")" : Description;
            }
        }
        /// <summary>
        /// Casts the stored int to PermitTypes. A number with no matching member prints as its
        /// digits, because Enum.ToString falls back to the numeric value.
        /// </summary>
        public string PermitTypeString
        {
            get
            {
                return ((PermitTypes)PermitType).ToString();
            }
        }
        /// <summary>
        /// Formats the minutes in MinPeriod as days:hours:minutes, with days padded to four digits.
        /// The cast to int happens before each division, so the divisions are integer divisions.
        /// For example, 1500 gives days 1, hours (1500-1440)/60 = 1 and minutes 1500-1440-60 = 0,
        /// shown as '0001:01:00'.
        /// </summary>
        public string MinPeriodString
        {
            get
            {
                int days = (int)MinPeriod / 1440;
                int hours = (int)(MinPeriod - (days * 1440)) / 60;
                int minutes = (int)(MinPeriod - (days * 1440) - (hours * 60));
                // The 0000 pattern sets a minimum width only, so a period longer than 9999 days
                // prints with more day digits.
                return string.Format("{0:0000}:{1:00}:{2:00}", days, hours, minutes);
            }
        }
        /// <summary>
        /// Same arithmetic for DefaultPeriod: the constructor default 525600 gives 365 days, 0
        /// hours and 0 minutes, shown as '0365:00:00'.
        /// </summary>
        public string DefaultPeriodString
        {
            get
            {
                int days = (int)DefaultPeriod / 1440;
                int hours = (int)(DefaultPeriod - (days * 1440)) / 60;
                int minutes = (int)(DefaultPeriod - (days * 1440) - (hours * 60));
                return string.Format("{0:0000}:{1:00}:{2:00}", days, hours, minutes);
            }
        }
        /// <summary>
        /// Same arithmetic for MaxPeriod, which also prints '0365:00:00' with the constructor
        /// default.
        /// </summary>
        public string MaxPeriodString
        {
            get
            {
                int days = (int)MaxPeriod / 1440;
                int hours = (int)(MaxPeriod - (days * 1440)) / 60;
                int minutes = (int)(MaxPeriod - (days * 1440) - (hours * 60));
                return string.Format("{0:0000}:{1:00}:{2:00}", days, hours, minutes);
            }
        }

        /// <summary>
        /// Requires the ContractorPermitAuthorise permission first; without it the answer is false
        /// whatever Users holds. With the permission, a non-empty Users list limits authorisation
        /// to the users in it, and an empty list lets any holder of the permission authorise.
        /// HasPermission is called on LoggedInUser, so it must not be null.
        /// </summary>
        public bool CanAuthorise(User LoggedInUser)
        {
            if (LoggedInUser.HasPermission(UserPermissions.ContractorPermitAuthorise))
            {
                // Matches by UserId rather than by object reference, so a User instance loaded in
                // a different context still matches.
                if (Users.Count > 0) return Users.Any(u => u.UserId == LoggedInUser.UserId);
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first PermitVersion whose IsLatest is true, or null when none is. If several
        /// are flagged, the one that comes first in the collection's order wins.
        /// </summary>
        public PermitVersion CurrentPermitVersion
        {
            get 
            {
                return PermitVersions.Where(pv => pv.IsLatest == true).FirstOrDefault();
            }
        }

        /// <summary>
        /// Lists who may authorise this permit, sorted by first name and then last name. Linked
        /// Users take priority, and only their enabled members are returned, with no location or
        /// permission check. Otherwise the method searches the whole user table through db, and the
        /// Locations argument is used only on that path.
        /// </summary>
        public List<User> PermitAuthorisers(List<Location> Locations, BriroTo db)
        {
            if (Users.Count > 0)
            {
                return Users.Where(u => u.IsEnabled).OrderBy(u => u.FirstName).ThenBy(u => u.LastName).ToList();
            }
            else
            {
                // Expands the caller's Locations against every location from Location.All(db),
                // with LocationTypes.Location and AncestorDescendent direction. Only the ids are
                // kept, for the Contains test in the user query.
                List<int> locationIds = Location.FullLocationListFromTopLevel(Location.All(db), Locations, LocationTypes.Location, HierarchicalDirection.AncestorDescendent).Select(l => l.LocationId).ToList();
                // Ids of user groups holding an enabled ContractorPermitAuthorise grant. They are
                // read into a List so the following LINQ to Entities query can use them in a
                // Contains over a local list.
                List<Guid> userGroupIds = db.UserGroupPermissions
                    .Where(ugp => ugp.IsEnabled)
                    .Where(ugp => ugp.UserPermissionId == (int)UserPermissions.ContractorPermitAuthorise)
                    .Select(ugp => ugp.UserGroupId).ToList();
                // Keeps enabled users that are not templates (a null IsTemplate counts as not a
                // template). Each user must belong to at least one of those groups and be assigned
                // to at least one of the expanded locations.
                List<User> authorisers = db.Users
                    .Where(u => u.IsEnabled)
                    .Where(u => u.IsTemplate == null || u.IsTemplate == false)
                    .Where(u => u.UserGroups.Any(ug => userGroupIds.Contains(ug.UserGroupId)))
                    .Where(u => u.UserLocations.Any(l => locationIds.Contains(l.LocationId)))
                    .OrderBy(u => u.FirstName).ThenBy(u => u.LastName).ToList();
                return authorisers;
            }
        }

        /// <summary>
        /// True when no acceptance step applies. That happens when SignatureType is null or
        /// NoSignatureRequired, or is either signature-required value with MinSignatureType equal
        /// to DirectCounterSignature. For a null SignatureType or any of those three values,
        /// exactly one of this and the next two properties is true. Any other stored value makes
        /// all three false.
        /// </summary>
        public bool IsNoAcceptanceRequired
        {
            get
            {
                return (!SignatureType.HasValue || SignatureType == (int)Fox.ORM.SignatureType.NoSignatureRequired || (SignatureType == (int)Fox.ORM.SignatureType.SignatureRequired && MinSignatureType == (int)MinimumCounterSignatureType.DirectCounterSignature) ||
                    (SignatureType == (int)Fox.ORM.SignatureType.SignatureRequiredWithSignature && MinSignatureType == (int)MinimumCounterSignatureType.DirectCounterSignature));
            }
        }
        /// <summary>
        /// Acceptance without a signature: SignatureType is SignatureRequired and MinSignatureType
        /// is anything but DirectCounterSignature. The != is a lifted comparison, so
        /// SignatureRequired with a null MinSignatureType makes this true.
        /// </summary>
        public bool IsAcceptanceRequired
        {
            get
            {
                return SignatureType == (int)Fox.ORM.SignatureType.SignatureRequired && MinSignatureType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }
        /// <summary>
        /// Same test for SignatureRequiredWithSignature, the acceptance case that also needs a
        /// signature.
        /// </summary>
        public bool IsAcceptanceSignatureRequired
        {
            get
            {
                return SignatureType == (int)Fox.ORM.SignatureType.SignatureRequiredWithSignature && MinSignatureType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }
        /// <summary>
        /// Mirrors IsNoAcceptanceRequired on AuthorisationType and MinAuthorisationType. The
        /// minimum is still compared with MinimumCounterSignatureType.DirectCounterSignature, and a
        /// null AuthorisationType means no authoriser.
        /// </summary>
        public bool IsNoAuthoriserRequired
        {
            get
            {
                return (!AuthorisationType.HasValue || AuthorisationType == (int)Fox.ORM.AuthorisationType.NoAuthorisationRequired || (AuthorisationType == (int)Fox.ORM.AuthorisationType.AuthorisationRequired && MinAuthorisationType == (int)MinimumCounterSignatureType.DirectCounterSignature) ||
                    (AuthorisationType == (int)Fox.ORM.AuthorisationType.AuthorisationRequiredWithSignature && MinAuthorisationType == (int)MinimumCounterSignatureType.DirectCounterSignature));
            }
        }
        /// <summary>
        /// AuthorisationRequired with any minimum other than DirectCounterSignature, including a
        /// null minimum.
        /// </summary>
        public bool IsAuthoriserRequired
        {
            get
            {
                return AuthorisationType == (int)Fox.ORM.AuthorisationType.AuthorisationRequired && MinAuthorisationType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }
        /// <summary>
        /// Same test for AuthorisationRequiredWithSignature, where the authoriser also signs.
        /// </summary>
        public bool IsAuthoriserSignatureRequired
        {
            get
            {
                return AuthorisationType == (int)Fox.ORM.AuthorisationType.AuthorisationRequiredWithSignature && MinAuthorisationType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }

        /// <summary>
        /// Handback counterpart of IsNoAcceptanceRequired, reading SignatureHandbackType and
        /// MinSignatureHandbackType. The same exactly-one-of-three rule holds with the next two
        /// properties.
        /// </summary>
        public bool IsNoHandbackAcceptanceRequired
        {
            get
            {
                return (!SignatureHandbackType.HasValue || SignatureHandbackType == (int)Fox.ORM.SignatureType.NoSignatureRequired || (SignatureHandbackType == (int)Fox.ORM.SignatureType.SignatureRequired && MinSignatureHandbackType == (int)MinimumCounterSignatureType.DirectCounterSignature) ||
                    (SignatureHandbackType == (int)Fox.ORM.SignatureType.SignatureRequiredWithSignature && MinSignatureHandbackType == (int)MinimumCounterSignatureType.DirectCounterSignature));
            }
        }
        /// <summary>
        /// Handback acceptance without a signature; a null MinSignatureHandbackType counts as not
        /// DirectCounterSignature.
        /// </summary>
        public bool IsHandbackAcceptanceRequired
        {
            get
            {
                return SignatureHandbackType == (int)Fox.ORM.SignatureType.SignatureRequired && MinSignatureHandbackType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }
        /// <summary>
        /// Handback acceptance that also needs a signature.
        /// </summary>
        public bool IsHandbackAcceptanceSignatureRequired
        {
            get
            {
                return SignatureHandbackType == (int)Fox.ORM.SignatureType.SignatureRequiredWithSignature && MinSignatureHandbackType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }

        /// <summary>
        /// Handback counterpart of IsNoAuthoriserRequired, reading AuthorisationHandbackType and
        /// MinAuthorisationHandbackType.
        /// </summary>
        public bool IsNoHandbackAuthoriserRequired
        {
            get
            {
                return (!AuthorisationHandbackType.HasValue || AuthorisationHandbackType == (int)Fox.ORM.AuthorisationType.NoAuthorisationRequired || (AuthorisationHandbackType == (int)Fox.ORM.AuthorisationType.AuthorisationRequired && MinAuthorisationHandbackType == (int)MinimumCounterSignatureType.DirectCounterSignature) ||
                    (AuthorisationHandbackType == (int)Fox.ORM.AuthorisationType.AuthorisationRequiredWithSignature && MinAuthorisationHandbackType == (int)MinimumCounterSignatureType.DirectCounterSignature));
            }
        }
        /// <summary>
        /// Handback authoriser needed without a signature; a null minimum counts as not
        /// DirectCounterSignature.
        /// </summary>
        public bool IsHandbackAuthoriserRequired
        {
            get
            {
                return AuthorisationHandbackType == (int)Fox.ORM.AuthorisationType.AuthorisationRequired && MinAuthorisationHandbackType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }
        /// <summary>
        /// Handback authoriser needed with a signature.
        /// </summary>
        public bool IsHandbackAuthoriserSignatureRequired
        {
            get
            {
                return AuthorisationHandbackType == (int)Fox.ORM.AuthorisationType.AuthorisationRequiredWithSignature && MinAuthorisationHandbackType != (int)MinimumCounterSignatureType.DirectCounterSignature;
            }
        }

        #region Query methods

        /// <summary>
        /// Returns enabled permits whose LocationId is in LocationIds, ordered by Description.
        /// Include loads Location with each permit, so DescriptionLocation can use it without a
        /// second query. The result is a deferred query typed as IEnumerable: it runs only when
        /// enumerated, again on each enumeration, so db must still be usable then. An empty
        /// LocationIds yields no permits.
        /// </summary>
        public static IEnumerable<Permit> GetReleventPermits(IEnumerable<int> LocationIds, BriroTo db)
        {
            return db.Permits
                .Include("Location")
                .Where(p => LocationIds.Contains(p.LocationId))
                .Where(p => p.IsEnabled)
                .OrderBy(p => p.Description);
        }
        /// <summary>
        /// Adds a match on the last decimal digit of the stored PermitType. For example, a stored
        /// 12 matches the PermitTypes value 2, and so does a stored 2.
        /// </summary>
        public static IEnumerable<Permit> GetReleventPermits(IEnumerable<int> LocationIds, PermitTypes PermitType, BriroTo db)
        {
            return db.Permits
                .Include("Location")
                .Where(p => LocationIds.Contains(p.LocationId))
                .Where(p => p.PermitType % 10 == (int)PermitType)
                .Where(p => p.IsEnabled)
                .OrderBy(p => p.Description);
        }
        /// <summary>
        /// Compares PermitType exactly, so a stored 12 does not match 2 here, although it does in
        /// the overload above.
        /// </summary>
        public static IEnumerable<Permit> GetReleventPermits(IEnumerable<int> LocationIds, ScreenTypes ScreenType, PermitTypes PermitType, BriroTo db)
        {
            return db.Permits
                .Include("Location")
                .Where(p => LocationIds.Contains(p.LocationId))
                .Where(p => p.PermitType == (int)PermitType)
                .Where(p => p.IsEnabled)
                .OrderBy(p => p.Description);
        }


        /// <summary>
        /// Looks for existing visit, user and company permits of the kinds this permit conflicts
        /// with that overlap the given dates at the given locations. It returns the highest
        /// PermitConflictAction among the rules that matched, or None, with one message per
        /// matching record. PermitId is the id of the record being checked, which keeps that record
        /// out of its own results. PermitId, StartDate and EndDate all hide the properties of the
        /// same names throughout the method.
        /// </summary>
        public Tuple<PermitConflictAction, List<string>> CheckForConflict(List<Location> Locations, DateTime StartDate, DateTime EndDate, bool ActiveOnly, BriroTo db, Guid PermitId)
        {
            // Check Permit Conflicts
            PermitConflictAction action = PermitConflictAction.None;
            List<string> messages = new List<string>();
            // A null Locations becomes a new list holding this permit's Location; the caller's own
            // variable is not changed.
            if (Locations == null) Locations = new List<Location>() { Location };
            // With no conflict rules the method returns None and an empty message list without
            // querying db.
            if (PermitConflicts.Count > 0)
            {
                // An empty list passed in by the caller gets this permit's Location added to it,
                // and the caller sees that addition after the call returns.
                if (Locations.Count == 0) Locations.Add(this.Location);
                // Expands the chosen locations against all locations with no type filter and
                // AncestorDescendent direction, keeping only their ids for the Contains tests
                // below.
                IEnumerable<int> permitLocationIds = Location.FullLocationListFromTopLevel(Location.All(db), Locations, null, HierarchicalDirection.AncestorDescendent).Select(l => l.LocationId);
                // Ids of the permits this one conflicts with, read from the PermitConflicts rows
                // held in memory.
                IEnumerable<Guid> permitConflictIds = PermitConflicts.Select(pc => pc.ConflictPermitId);
                // A visit permit counts when all of these hold. Its version belongs to a
                // conflicting permit. It sits at one of the locations, or has no locations and its
                // permit's location is one of them. It is not void, and its dates overlap the
                // requested range. The overlap test is inclusive: an existing 10:00 to 12:00 and a
                // request from 12:00 to 14:00 conflict, because 10:00 <= 14:00 and 12:00 >= 12:00.
                var visitPermits = db.VisitPermits
                    .Where(vp => permitConflictIds.Contains(vp.PermitVersion.PermitId))
                    .Where(vp => (vp.Locations.Any(l => permitLocationIds.Contains(l.LocationId)) ||
                                  (vp.Locations.Count == 0 && permitLocationIds.Contains(vp.PermitVersion.Permit.LocationId))))
                    .Where(vp => vp.StartDate <= EndDate)
                    .Where(vp => vp.EndDate >= StartDate)
                    .Where(vp => vp.Status != (int)VisitPermitStatus.Void)
                    .Where(vp => vp.VisitPermitId != PermitId);
                // ActiveOnly narrows the results to statuses from Active up to, but not including,
                // Pending in the numeric order of VisitPermitStatus.
                if (ActiveOnly) visitPermits = visitPermits.Where(vp => vp.Status >= (int)VisitPermitStatus.Active && vp.Status < (int)VisitPermitStatus.Pending);
                // Count() and the later ToList() each run the query against db.
                if (visitPermits.Count() > 0)
                {
                    // Adds one message per visit permit: the visit's description, a dash, then its
                    // DescriptionDates.
                    messages.AddRange(visitPermits.ToList().Select(vp => vp.Visit.Description + " - " + vp.DescriptionDates));
                    IQueryable<Guid> permitIds = visitPermits.Select(vp => vp.PermitVersion.Permit.PermitId);
                    // Takes the largest Action among only those rules whose ConflictPermitId
                    // belongs to a matched visit permit, so rules that did not match cannot raise
                    // the severity. For example, matched rules with actions 1 and 3 give 3.
                    int max = PermitConflicts.Where(pc => permitIds.Contains(pc.ConflictPermitId)).Max(pc => pc.Action);
                    // action only ever rises, so across the three record kinds the result is the
                    // highest severity found.
                    if (action < (PermitConflictAction)max) action = (PermitConflictAction)max;
                }

                // Same selection for user permits, using UserPermitStatus for the void and
                // ActiveOnly tests.
                var userPermits = db.UserPermits
                    .Where(up => permitConflictIds.Contains(up.PermitVersion.PermitId))
                    .Where(up => (up.Locations.Any(l => permitLocationIds.Contains(l.LocationId)) ||
                                  (up.Locations.Count == 0 && permitLocationIds.Contains(up.PermitVersion.Permit.LocationId))))
                    .Where(up => up.StartDate <= EndDate)
                    .Where(up => up.EndDate >= StartDate)
                    .Where(up => up.Status != (int)UserPermitStatus.Void)
                    .Where(up => up.UserPermitId != PermitId);
                if (ActiveOnly) userPermits = userPermits.Where(up => up.Status >= (int)UserPermitStatus.Active && up.Status < (int)UserPermitStatus.Pending);
                if (userPermits.Count() > 0)
                {
                    // User permit messages start with the user's NameCompany instead of a visit
                    // description.
                    messages.AddRange(userPermits.ToList().Select(up => up.User.NameCompany + " - " + up.DescriptionDates));
                    List<Guid> permitIds = userPermits.Select(up => up.PermitVersion.Permit.PermitId).ToList();
                    int max = PermitConflicts.Where(pc => permitIds.Contains(pc.ConflictPermitId)).Max(pc => pc.Action);
                    if (action < (PermitConflictAction)max) action = (PermitConflictAction)max;
                }

                // Same selection for company permits, using CompanyPermitStatus. Their messages
                // start with the company name.
                var companyPermits = db.CompanyPermits
                    .Where(cp => permitConflictIds.Contains(cp.PermitVersion.PermitId))
                    .Where(cp => (cp.Locations.Any(l => permitLocationIds.Contains(l.LocationId)) ||
                                  (cp.Locations.Count == 0 && permitLocationIds.Contains(cp.PermitVersion.Permit.LocationId))))
                    .Where(cp => cp.StartDate <= EndDate)
                    .Where(cp => cp.EndDate >= StartDate)
                    .Where(cp => cp.Status != (int)CompanyPermitStatus.Void)
                    .Where(cp => cp.CompanyPermitId != PermitId);
                if (ActiveOnly) companyPermits = companyPermits.Where(cp => cp.Status >= (int)CompanyPermitStatus.Active && cp.Status < (int)CompanyPermitStatus.Pending);
                if (companyPermits.Count() > 0)
                {
                    messages.AddRange(companyPermits.ToList().Select(cp => cp.Company.Name + " - " + cp.DescriptionDates));
                    IQueryable<Guid> permitIds = companyPermits.Select(cp => cp.PermitVersion.Permit.PermitId);
                    int max = PermitConflicts.Where(pc => permitIds.Contains(pc.ConflictPermitId)).Max(pc => pc.Action);
                    if (action < (PermitConflictAction)max) action = (PermitConflictAction)max;
                }
            }
            // Returns action and messages together; both start as None and empty, and stay that
            // way when nothing conflicts.
            return new Tuple<PermitConflictAction, List<string>>(action, messages);
        }

        /// <summary>
        /// Fills three placeholders in the given text with this permit's values and returns the
        /// result; the argument must not be null. Replace is ordinal and case-sensitive and
        /// replaces every occurrence. For example, text containing '+Permit.Description+' twice
        /// gets the description twice.
        /// </summary>
        public string ParseTemplate(string Template)
        {
            // The PermitId placeholder is filled through Return, with 'No Control Measure Id'
            // passed as the fallback text.
            Template = Template.Replace("+Permit.PermitId+", this.Return(p => p.PermitId.ToString(), "No Control Measure Id"));
            // PermitType is inserted as its PermitTypes name, or as its digits when the number has
            // no matching member.
            Template = Template.Replace("+Permit.PermitType+", ((PermitTypes)PermitType).ToString());
            // Description is replaced last, so the text it inserts is never scanned for the other
            // two placeholders.
            Template = Template.Replace("+Permit.Description+", Description);
            
            return Template;
        }

        #endregion
    }
}
