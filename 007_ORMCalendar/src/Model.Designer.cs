#pragma warning disable 1591

#region EDM Relationship Metadata

[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("CalendarBookingsModel", "FK_EmailServer_EmailTemplate", "EmailTemplate", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(global::ORMCalendar.EmailTemplate), "EmailServer", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(global::ORMCalendar.EmailServer))]

#endregion

namespace ORMCalendar
{
	#region Entities

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="EmailTemplate")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class EmailTemplate : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new EmailTemplate object.
		/// </summary>
		/// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
		public static EmailTemplate CreateEmailTemplate(global::System.Guid emailTemplateId)
		{
			EmailTemplate emailTemplate = new EmailTemplate();
			emailTemplate.EmailTemplateId = emailTemplateId;
			return emailTemplate;
		}

		#endregion
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Guid EmailTemplateId
		{
			get
			{
				return _EmailTemplateId;
			}
			set
			{
				if (_EmailTemplateId != value)
				{
					OnEmailTemplateIdChanging(value);
					ReportPropertyChanging("EmailTemplateId");
					_EmailTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateId");
					ReportPropertyChanged("EmailTemplateId");
					OnEmailTemplateIdChanged();
				}
			}
		}
		private global::System.Guid _EmailTemplateId;
		partial void OnEmailTemplateIdChanging(global::System.Guid value);
		partial void OnEmailTemplateIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string SenderAddress
		{
			get
			{
				return _SenderAddress;
			}
			set
			{
				OnSenderAddressChanging(value);
				ReportPropertyChanging("SenderAddress");
				_SenderAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "SenderAddress");
				ReportPropertyChanged("SenderAddress");
				OnSenderAddressChanged();
			}
		}
		private string _SenderAddress;
		partial void OnSenderAddressChanging(string value);
		partial void OnSenderAddressChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string CC
		{
			get
			{
				return _CC;
			}
			set
			{
				OnCCChanging(value);
				ReportPropertyChanging("CC");
				_CC = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CC");
				ReportPropertyChanged("CC");
				OnCCChanged();
			}
		}
		private string _CC;
		partial void OnCCChanging(string value);
		partial void OnCCChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string BCC
		{
			get
			{
				return _BCC;
			}
			set
			{
				OnBCCChanging(value);
				ReportPropertyChanging("BCC");
				_BCC = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "BCC");
				ReportPropertyChanged("BCC");
				OnBCCChanged();
			}
		}
		private string _BCC;
		partial void OnBCCChanging(string value);
		partial void OnBCCChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ReplyAddress
		{
			get
			{
				return _ReplyAddress;
			}
			set
			{
				OnReplyAddressChanging(value);
				ReportPropertyChanging("ReplyAddress");
				_ReplyAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ReplyAddress");
				ReportPropertyChanged("ReplyAddress");
				OnReplyAddressChanged();
			}
		}
		private string _ReplyAddress;
		partial void OnReplyAddressChanging(string value);
		partial void OnReplyAddressChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Subject
		{
			get
			{
				return _Subject;
			}
			set
			{
				OnSubjectChanging(value);
				ReportPropertyChanging("Subject");
				_Subject = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Subject");
				ReportPropertyChanged("Subject");
				OnSubjectChanged();
			}
		}
		private string _Subject;
		partial void OnSubjectChanging(string value);
		partial void OnSubjectChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Template
		{
			get
			{
				return _Template;
			}
			set
			{
				OnTemplateChanging(value);
				ReportPropertyChanging("Template");
				_Template = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Template");
				ReportPropertyChanged("Template");
				OnTemplateChanged();
			}
		}
		private string _Template;
		partial void OnTemplateChanging(string value);
		partial void OnTemplateChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<int> Importance
		{
			get
			{
				return _Importance;
			}
			set
			{
				OnImportanceChanging(value);
				ReportPropertyChanging("Importance");
				_Importance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Importance");
				ReportPropertyChanged("Importance");
				OnImportanceChanged();
			}
		}
		private global::System.Nullable<int> _Importance;
		partial void OnImportanceChanging(global::System.Nullable<int> value);
		partial void OnImportanceChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ToAddress
		{
			get
			{
				return _ToAddress;
			}
			set
			{
				OnToAddressChanging(value);
				ReportPropertyChanging("ToAddress");
				_ToAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ToAddress");
				ReportPropertyChanged("ToAddress");
				OnToAddressChanged();
			}
		}
		private string _ToAddress;
		partial void OnToAddressChanging(string value);
		partial void OnToAddressChanged();

		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CalendarBookingsModel", "FK_EmailServer_EmailTemplate", "EmailServer")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityCollection<global::ORMCalendar.EmailServer> EmailServers
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::ORMCalendar.EmailServer>("CalendarBookingsModel.FK_EmailServer_EmailTemplate", "EmailServer");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::ORMCalendar.EmailServer>("CalendarBookingsModel.FK_EmailServer_EmailTemplate", "EmailServer", value);
				}
			}
		}

		#endregion
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="UserEmailAddress")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class UserEmailAddress : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new UserEmailAddress object.
		/// </summary>
		/// <param name="userEmailAddressId">Initial value of the UserEmailAddressId property.</param>
		public static UserEmailAddress CreateUserEmailAddress(global::System.Int32 userEmailAddressId)
		{
			UserEmailAddress userEmailAddress = new UserEmailAddress();
			userEmailAddress.UserEmailAddressId = userEmailAddressId;
			return userEmailAddress;
		}

		#endregion
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 UserEmailAddressId
		{
			get
			{
				return _UserEmailAddressId;
			}
			set
			{
				if (_UserEmailAddressId != value)
				{
					OnUserEmailAddressIdChanging(value);
					ReportPropertyChanging("UserEmailAddressId");
					_UserEmailAddressId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserEmailAddressId");
					ReportPropertyChanged("UserEmailAddressId");
					OnUserEmailAddressIdChanged();
				}
			}
		}
		private global::System.Int32 _UserEmailAddressId;
		partial void OnUserEmailAddressIdChanging(global::System.Int32 value);
		partial void OnUserEmailAddressIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Domain
		{
			get
			{
				return _Domain;
			}
			set
			{
				OnDomainChanging(value);
				ReportPropertyChanging("Domain");
				_Domain = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Domain");
				ReportPropertyChanged("Domain");
				OnDomainChanged();
			}
		}
		private string _Domain;
		partial void OnDomainChanging(string value);
		partial void OnDomainChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Guid> UserId
		{
			get
			{
				return _UserId;
			}
			set
			{
				OnUserIdChanging(value);
				ReportPropertyChanging("UserId");
				_UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
				ReportPropertyChanged("UserId");
				OnUserIdChanged();
			}
		}
		private global::System.Nullable<global::System.Guid> _UserId;
		partial void OnUserIdChanging(global::System.Nullable<global::System.Guid> value);
		partial void OnUserIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string EmailAddress
		{
			get
			{
				return _EmailAddress;
			}
			set
			{
				OnEmailAddressChanging(value);
				ReportPropertyChanging("EmailAddress");
				_EmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "EmailAddress");
				ReportPropertyChanged("EmailAddress");
				OnEmailAddressChanged();
			}
		}
		private string _EmailAddress;
		partial void OnEmailAddressChanging(string value);
		partial void OnEmailAddressChanged();

		#endregion
	}

	#endregion
}
