#pragma warning disable 1591

namespace Fox.ORM
{
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="JobDocument")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Serializable()]
	public class JobDocument : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new JobDocument object.
		/// </summary>
		/// <param name="jobDocumentId">Initial value of the JobDocumentId property.</param>
		public static JobDocument CreateJobDocument(global::System.Guid jobDocumentId)
		{
			JobDocument jobDocument = new JobDocument();
			jobDocument.JobDocumentId = jobDocumentId;
			return jobDocument;
		}

		#endregion
		#region Primitive Properties
		private global::System.Guid _JobDocumentId;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Guid JobDocumentId
		{
			get
			{
				return _JobDocumentId;
			}
			set
			{
				if (_JobDocumentId != value)
				{
					ReportPropertyChanging("JobDocumentId");
					_JobDocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobDocumentId");
					ReportPropertyChanged("JobDocumentId");
				}
			}
		}
		private global::System.Nullable<global::System.Guid> _JobId;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Guid> JobId
		{
			get
			{
				return _JobId;
			}
			set
			{
				ReportPropertyChanging("JobId");
				_JobId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobId");
				ReportPropertyChanged("JobId");
			}
		}
		private global::System.Nullable<global::System.Guid> _DocumentId;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Guid> DocumentId
		{
			get
			{
				return _DocumentId;
			}
			set
			{
				ReportPropertyChanging("DocumentId");
				_DocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DocumentId");
				ReportPropertyChanged("DocumentId");
			}
		}

		#endregion

		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobDocument_Document", "Document")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Document Document
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_JobDocument_Document", "Document").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_JobDocument_Document", "Document").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<Document> DocumentReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_JobDocument_Document", "Document");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_JobDocument_Document", "Document", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobDocument_Job", "Job")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Job Job
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Job>("FoxModel.FK_JobDocument_Job", "Job").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Job>("FoxModel.FK_JobDocument_Job", "Job").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<Job> JobReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Job>("FoxModel.FK_JobDocument_Job", "Job");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Job>("FoxModel.FK_JobDocument_Job", "Job", value);
				}
			}
		}

		#endregion

	}
}

#pragma warning restore 1591
