/*
 * Two entity classes map rows that tie a location to a required document type or a required
 * permit, optionally narrowed to one visit type and one visitor type. Each scalar setter runs a
 * partial Changing hook, reports the change to the entity base class, stores the validated value,
 * reports completion and runs a partial Changed hook. Navigation properties reach related entities
 * through the relationship manager by relationship and role name. The document-type class also
 * builds a filtered, ordered list of required document types for a set of locations. Both classes
 * expose display strings in which a null visit type or visitor type means the row applies to all
 * of them.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Linq.Expressions;
using System.Collections;
using System.Net.Mail;
using MessagingToolkit.QRCode.Codec;
using System.Transactions;
using System.Data.Objects;

namespace Fox.ORM
{  
	#region LocationRequiredDocumentType
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationRequiredDocumentType")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class LocationRequiredDocumentType : EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new LocationRequiredDocumentType object.
		/// </summary>
		/// <param name="locationRequiredDocumentTypeId">Initial value of the LocationRequiredDocumentTypeId property.</param>
		/// <param name="locationId">Initial value of the LocationId property.</param>
		/// <param name="documentTypeId">Initial value of the DocumentTypeId property.</param>
		/// <param name="isMandatory">Initial value of the IsMandatory property.</param>
		/// <param name="isMandatoryCheckIn">Initial value of the IsMandatoryCheckIn property.</param>
		public static LocationRequiredDocumentType CreateLocationRequiredDocumentType(global::System.Guid locationRequiredDocumentTypeId, global::System.Int32 locationId, global::System.Guid documentTypeId, global::System.Boolean isMandatory, global::System.Boolean isMandatoryCheckIn)
		{
			// The factory sets only the non-nullable properties. VisitTypeId, VisitUserTypeId,
			// IsMandatoryPrebooking and IsMandatoryCheckout start as null, and no navigation is
			// set, so a new row applies to every visit type and visitor type until the caller
			// narrows it.
			LocationRequiredDocumentType locationRequiredDocumentType = new LocationRequiredDocumentType();
			// Assigning through the public setters rather than the backing fields runs the same
			// validation, hooks and change notifications as any later edit.
			locationRequiredDocumentType.LocationRequiredDocumentTypeId = locationRequiredDocumentTypeId;
			locationRequiredDocumentType.LocationId = locationId;
			locationRequiredDocumentType.DocumentTypeId = documentTypeId;
			locationRequiredDocumentType.IsMandatory = isMandatory;
			locationRequiredDocumentType.IsMandatoryCheckIn = isMandatoryCheckIn;
			return locationRequiredDocumentType;
		}

		#endregion

		#region Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid LocationRequiredDocumentTypeId
		{
			// Returns the backing field directly, so reading the key never touches the
			// relationship manager or raises events.
			get
			{
				return _LocationRequiredDocumentTypeId;
			}
			set
			{
				// Only the key setter compares before writing, so assigning the same key is a
				// no-op with no notifications. The other setters below report a change on every
				// assignment, even when the new value equals the old one.
				if (_LocationRequiredDocumentTypeId != value)
				{
					// Partial method calls compile away when no other part of the class gives them
					// a body, so these hooks cost nothing unless a partial declaration implements
					// them.
					OnLocationRequiredDocumentTypeIdChanging(value);
					// The changing report must come before the field is overwritten, so the
					// tracker can still see the previous value. The changed report after the write
					// completes the pair, and the two calls must stay in this order around the
					// assignment.
					ReportPropertyChanging("LocationRequiredDocumentTypeId");
					// The value returned by SetValidValue, not the raw argument, is what gets
					// stored.
					_LocationRequiredDocumentTypeId = StructuralObject.SetValidValue(value, "LocationRequiredDocumentTypeId");
					ReportPropertyChanged("LocationRequiredDocumentTypeId");
					OnLocationRequiredDocumentTypeIdChanged();
				}
			}
		}
		private global::System.Guid _LocationRequiredDocumentTypeId;
		partial void OnLocationRequiredDocumentTypeIdChanging(global::System.Guid value);
		partial void OnLocationRequiredDocumentTypeIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 LocationId
		{
			get
			{
				return _LocationId;
			}
			set
			{
				OnLocationIdChanging(value);
				ReportPropertyChanging("LocationId");
				// LocationId is the column that GetRequiredDocumentTypes matches against the
				// caller's list of location ids.
				_LocationId = StructuralObject.SetValidValue(value, "LocationId");
				ReportPropertyChanged("LocationId");
				OnLocationIdChanged();
			}
		}
		private global::System.Int32 _LocationId;
		partial void OnLocationIdChanging(global::System.Int32 value);
		partial void OnLocationIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid DocumentTypeId
		{
			get
			{
				return _DocumentTypeId;
			}
			set
			{
				OnDocumentTypeIdChanging(value);
				ReportPropertyChanging("DocumentTypeId");
				// DocumentTypeId is the foreign key behind the DocumentType navigation property.
				// Both the query and TypeMandatoryString read RequiredBy from that related entity.
				_DocumentTypeId = StructuralObject.SetValidValue(value, "DocumentTypeId");
				ReportPropertyChanged("DocumentTypeId");
				OnDocumentTypeIdChanged();
			}
		}
		private global::System.Guid _DocumentTypeId;
		partial void OnDocumentTypeIdChanging(global::System.Guid value);
		partial void OnDocumentTypeIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Guid> VisitTypeId
		{
			get
			{
				return _VisitTypeId;
			}
			set
			{
				OnVisitTypeIdChanging(value);
				ReportPropertyChanging("VisitTypeId");
				// A null VisitTypeId marks the row as applying to every visit type. The query
				// keeps such a row whatever visit type is requested, and VisitTypeString shows the
				// catch-all text for it.
				_VisitTypeId = StructuralObject.SetValidValue(value, "VisitTypeId");
				ReportPropertyChanged("VisitTypeId");
				OnVisitTypeIdChanged();
			}
		}
		private Nullable<global::System.Guid> _VisitTypeId;
		partial void OnVisitTypeIdChanging(Nullable<global::System.Guid> value);
		partial void OnVisitTypeIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Guid> VisitUserTypeId
		{
			get
			{
				return _VisitUserTypeId;
			}
			set
			{
				OnVisitUserTypeIdChanging(value);
				ReportPropertyChanging("VisitUserTypeId");
				// Likewise, a null VisitUserTypeId means the row applies to every visitor type,
				// both in the query filter and in VisitUserTypeString.
				_VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
				ReportPropertyChanged("VisitUserTypeId");
				OnVisitUserTypeIdChanged();
			}
		}
		private Nullable<global::System.Guid> _VisitUserTypeId;
		partial void OnVisitUserTypeIdChanging(Nullable<global::System.Guid> value);
		partial void OnVisitUserTypeIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean IsMandatory
		{
			get
			{
				return _IsMandatory;
			}
			set
			{
				OnIsMandatoryChanging(value);
				ReportPropertyChanging("IsMandatory");
				// IsMandatory is the first sort key of GetRequiredDocumentTypes. In
				// TypeMandatoryString it takes precedence over every other flag.
				_IsMandatory = StructuralObject.SetValidValue(value, "IsMandatory");
				ReportPropertyChanged("IsMandatory");
				OnIsMandatoryChanged();
			}
		}
		private global::System.Boolean _IsMandatory;
		partial void OnIsMandatoryChanging(global::System.Boolean value);
		partial void OnIsMandatoryChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean IsMandatoryCheckIn
		{
			get
			{
				return _IsMandatoryCheckIn;
			}
			set
			{
				OnIsMandatoryCheckInChanging(value);
				ReportPropertyChanging("IsMandatoryCheckIn");
				// IsMandatoryCheckIn is the second sort key. In TypeMandatoryString it is combined
				// with IsMandatoryPrebooking.
				_IsMandatoryCheckIn = StructuralObject.SetValidValue(value, "IsMandatoryCheckIn");
				ReportPropertyChanged("IsMandatoryCheckIn");
				OnIsMandatoryCheckInChanged();
			}
		}
		private global::System.Boolean _IsMandatoryCheckIn;
		partial void OnIsMandatoryCheckInChanging(global::System.Boolean value);
		partial void OnIsMandatoryCheckInChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Boolean> IsMandatoryPrebooking
		{
			get
			{
				return _IsMandatoryPrebooking;
			}
			set
			{
				OnIsMandatoryPrebookingChanging(value);
				ReportPropertyChanging("IsMandatoryPrebooking");
				// Nullable, so readers compare it with == true, which treats null the same as
				// false.
				_IsMandatoryPrebooking = StructuralObject.SetValidValue(value, "IsMandatoryPrebooking");
				ReportPropertyChanged("IsMandatoryPrebooking");
				OnIsMandatoryPrebookingChanged();
			}
		}
		private Nullable<global::System.Boolean> _IsMandatoryPrebooking;
		partial void OnIsMandatoryPrebookingChanging(Nullable<global::System.Boolean> value);
		partial void OnIsMandatoryPrebookingChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Boolean> IsMandatoryCheckout
		{
			get
			{
				return _IsMandatoryCheckout;
			}
			set
			{
				OnIsMandatoryCheckoutChanging(value);
				ReportPropertyChanging("IsMandatoryCheckout");
				// Nullable like IsMandatoryPrebooking, so null and false read the same under an ==
				// true test.
				_IsMandatoryCheckout = StructuralObject.SetValidValue(value, "IsMandatoryCheckout");
				ReportPropertyChanged("IsMandatoryCheckout");
				OnIsMandatoryCheckoutChanged();
			}
		}
		private Nullable<global::System.Boolean> _IsMandatoryCheckout;
		partial void OnIsMandatoryCheckoutChanging(Nullable<global::System.Boolean> value);
		partial void OnIsMandatoryCheckoutChanged();

		#endregion

		#region Navigation Properties

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_DocumentType", "DocumentType")]
		public DocumentType DocumentType
		{
			get
			{
				// Reads the related DocumentType by relationship and role name. The result is null
				// when the reference holds no entity. TypeMandatoryString expects an entity here.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_LocationRequiredDocumentType_DocumentType", "DocumentType").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_LocationRequiredDocumentType_DocumentType", "DocumentType").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<DocumentType> DocumentTypeReference
		{
			get
			{
				// Returns the EntityReference object itself rather than its Value, which gives
				// access to the reference's own members such as Load.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_LocationRequiredDocumentType_DocumentType", "DocumentType");
			}
			set
			{
				// A null assignment is ignored and leaves the current reference in place. Only a
				// non-null reference is passed to InitializeRelatedReference.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DocumentType>("FoxModel.FK_LocationRequiredDocumentType_DocumentType", "DocumentType", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_Location", "Location")]
		public Location Location
		{
			get
			{
				// Same pattern as DocumentType, but through the location relationship of this
				// entity.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationRequiredDocumentType_Location", "Location").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationRequiredDocumentType_Location", "Location").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Location> LocationReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationRequiredDocumentType_Location", "Location");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationRequiredDocumentType_Location", "Location", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_VisitType", "VisitType")]
		public VisitType VisitType
		{
			get
			{
				// Yields null when no VisitType is related. VisitTypeString turns that null into
				// its catch-all label.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_LocationRequiredDocumentType_VisitType", "VisitType").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_LocationRequiredDocumentType_VisitType", "VisitType").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<VisitType> VisitTypeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_LocationRequiredDocumentType_VisitType", "VisitType");
			}
			set
			{
				// Null is ignored here, as in the other reference setters.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitType>("FoxModel.FK_LocationRequiredDocumentType_VisitType", "VisitType", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_VisitUserType", "VisitUserType")]
		public VisitUserType VisitUserType
		{
			get
			{
				// Yields null when no VisitUserType is related. VisitUserTypeString turns that
				// null into its catch-all label.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredDocumentType_VisitUserType", "VisitUserType").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredDocumentType_VisitUserType", "VisitUserType").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<VisitUserType> VisitUserTypeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredDocumentType_VisitUserType", "VisitUserType");
			}
			set
			{
				// Null is ignored here, as in the other reference setters.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredDocumentType_VisitUserType", "VisitUserType", value);
				}
			}
		}

		#endregion	

		#region Methods

		/// <summary>
		/// Convenience overload with no visit filters, so rows for every visit type and visitor
		/// type at the given locations are returned.
		/// </summary>
		public static IEnumerable<LocationRequiredDocumentType> GetRequiredDocumentTypes(IEnumerable<int> LocationIds, DocumentTypeTypes DocumentType, BriroTo db)
		{
			// Passes null for both optional ids because the main overload tests for null to decide
			// whether to add each visit filter.
			return GetRequiredDocumentTypes(LocationIds, DocumentType, null, null, db);
		}

		/// <summary>
		/// Composes the query in steps, and nothing runs until the result is enumerated, so db must
		/// still be usable then. The document-type filter keeps rows whose RequiredBy is 0, which
		/// matches any requested type, or equals the enum's integer value. Example: location list
		/// {5} and VisitTypeId A, with rows at location 5 having visit types null, A and B. The
		/// rows with null and A are kept and the row with B is dropped. An empty location list
		/// yields no rows. The ordering puts IsMandatory true first, then IsMandatoryCheckIn true
		/// first within each group.
		/// </summary>
		public static IEnumerable<LocationRequiredDocumentType> GetRequiredDocumentTypes(IEnumerable<int> LocationIds, DocumentTypeTypes DocumentType, Guid? VisitTypeId, Guid? VisitUserTypeId, BriroTo db)
		{
			// get the docs associted with the selected location
			var docs = db.LocationRequiredDocumentTypes
				.Where(lrdt => LocationIds.Contains(lrdt.LocationId))
				.Where(lrdt => lrdt.DocumentType.RequiredBy == 0 || lrdt.DocumentType.RequiredBy == (int)DocumentType);
			
			// add visit type if it exists
			if (VisitTypeId != null)
				docs = docs.Where(lrdt => lrdt.VisitTypeId == null || lrdt.VisitTypeId == VisitTypeId);
			
			// add visit user type if it exists
			if (VisitUserTypeId != null)
				docs = docs.Where(lrdt => lrdt.VisitUserTypeId == null || lrdt.VisitUserTypeId == VisitUserTypeId);
			
			// return the doc list ordered by the mandatory status
			return docs.OrderByDescending(lrdt => lrdt.IsMandatory).ThenByDescending(lrdt => lrdt.IsMandatoryCheckIn);
		}

		/// <summary>
		/// Reads VisitType through the relationship manager on every call. A null result means the
		/// row covers every visit category. Otherwise the related entity's NameLocation is shown.
		/// </summary>
		public string VisitTypeString
		{
			get { return this.VisitType == null ? "All Visit Categories" : this.VisitType.NameLocation; }
		}

		/// <summary>
		/// Same rule for visitor types: null shows the catch-all label, otherwise the related
		/// NameLocation is shown.
		/// </summary>
		public string VisitUserTypeString
		{
			get { return this.VisitUserType == null ? "All Visitor Types" : this.VisitUserType.NameLocation; }
		}

		public string TypeMandatoryString
		{
			// Builds a label from the document type's RequiredBy and the mandatory flags. The
			// flags are tested in a fixed precedence: IsMandatory, then check-in together with
			// prebooking, then prebooking alone, then check-in alone. Only the first match is
			// used.
			get
			{
				// Starts empty, so a row with RequiredBy 0 and none of the tested flags set yields
				// an empty string.
				string result = String.Empty;
						
				// Needs DocumentType to be present. RequiredBy 0 matches any type in the query, so
				// no type name is added as a prefix for it.
				if (this.DocumentType.RequiredBy != 0)
				{
					// Casts the stored int to DocumentTypeTypes and uses the enum's name. A value
					// with no named member prints as its number. Example: IsMandatory false,
					// IsMandatoryCheckIn true and IsMandatoryPrebooking null give the type name
					// followed by " - Mandatory on check-in".
					result = ((DocumentTypeTypes)this.DocumentType.RequiredBy).ToString();
				
					// Each label is appended after " - ", so a row with none of the tested flags
					// shows only the type name.
					if (this.IsMandatory)
						result += " - Mandatory";
					else if (this.IsMandatoryCheckIn && this.IsMandatoryPrebooking == true)
						result += " - Mandatory on prebooking and check-in";
					else if (this.IsMandatoryPrebooking == true)
						result += " - Mandatory on prebooking";
					else if (this.IsMandatoryCheckIn)
						result += " - Mandatory on check-in";
				}
				else
				{
					// Same precedence as the prefixed branch, but with no prefix. Example:
					// IsMandatory false, IsMandatoryCheckIn true and IsMandatoryPrebooking true
					// give "Mandatory on prebooking and check-in".
					if (this.IsMandatory)
						result = "Mandatory";
					else if (this.IsMandatoryCheckIn && this.IsMandatoryPrebooking == true)
						result = "Mandatory on prebooking and check-in";
					else if (this.IsMandatoryPrebooking == true)
						result = "Mandatory on prebooking";
					else if (this.IsMandatoryCheckIn)
						result = "Mandatory on check-in";
				}
						
				// The result is one of the prefixed labels, one of the plain labels, the bare type
				// name, or the empty string.
				return result;
			}
		}

		#endregion
	}
	
	#endregion
	
	#region LocationRequiredPermit
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationRequiredPermit")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class LocationRequiredPermit : EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new LocationRequiredPermit object.
		/// </summary>
		/// <param name="locationRequiredPermitId">Initial value of the LocationRequiredPermitId property.</param>
		/// <param name="locationId">Initial value of the LocationId property.</param>
		/// <param name="permitId">Initial value of the PermitId property.</param>
		public static LocationRequiredPermit CreateLocationRequiredPermit(global::System.Guid locationRequiredPermitId, global::System.Int32 locationId, global::System.Guid permitId)
		{
			// Sets the key, location and permit ids only. VisitTypeId and VisitUserTypeId stay
			// null, so a new permit requirement applies to every visit type and visitor type until
			// they are set.
			LocationRequiredPermit locationRequiredPermit = new LocationRequiredPermit();
			locationRequiredPermit.LocationRequiredPermitId = locationRequiredPermitId;
			locationRequiredPermit.LocationId = locationId;
			locationRequiredPermit.PermitId = permitId;
			return locationRequiredPermit;
		}

		#endregion

		#region Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid LocationRequiredPermitId
		{
			get
			{
				return _LocationRequiredPermitId;
			}
			set
			{
				// As in the document-type class, only the key setter skips a write of an equal
				// value. The other setters here always report a change.
				if (_LocationRequiredPermitId != value)
				{
					OnLocationRequiredPermitIdChanging(value);
					ReportPropertyChanging("LocationRequiredPermitId");
					// Changing is reported before the key is stored and Changed after it, the same
					// order every setter in this class keeps.
					_LocationRequiredPermitId = StructuralObject.SetValidValue(value, "LocationRequiredPermitId");
					ReportPropertyChanged("LocationRequiredPermitId");
					OnLocationRequiredPermitIdChanged();
				}
			}
		}
		private global::System.Guid _LocationRequiredPermitId;
		partial void OnLocationRequiredPermitIdChanging(global::System.Guid value);
		partial void OnLocationRequiredPermitIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 LocationId
		{
			get
			{
				return _LocationId;
			}
			set
			{
				OnLocationIdChanging(value);
				ReportPropertyChanging("LocationId");
				// LocationId reports a change on every assignment, whether or not the value
				// differs.
				_LocationId = StructuralObject.SetValidValue(value, "LocationId");
				ReportPropertyChanged("LocationId");
				OnLocationIdChanged();
			}
		}
		private global::System.Int32 _LocationId;
		partial void OnLocationIdChanging(global::System.Int32 value);
		partial void OnLocationIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid PermitId
		{
			get
			{
				return _PermitId;
			}
			set
			{
				OnPermitIdChanging(value);
				ReportPropertyChanging("PermitId");
				// PermitId is the foreign key behind the Permit navigation property.
				_PermitId = StructuralObject.SetValidValue(value, "PermitId");
				ReportPropertyChanged("PermitId");
				OnPermitIdChanged();
			}
		}
		private global::System.Guid _PermitId;
		partial void OnPermitIdChanging(global::System.Guid value);
		partial void OnPermitIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Guid> VisitTypeId
		{
			get
			{
				return _VisitTypeId;
			}
			set
			{
				OnVisitTypeIdChanging(value);
				ReportPropertyChanging("VisitTypeId");
				// Null means this permit requirement covers every visit type, which
				// VisitTypeString reports as "All Visit Categories".
				_VisitTypeId = StructuralObject.SetValidValue(value, "VisitTypeId");
				ReportPropertyChanged("VisitTypeId");
				OnVisitTypeIdChanged();
			}
		}
		private Nullable<global::System.Guid> _VisitTypeId;
		partial void OnVisitTypeIdChanging(Nullable<global::System.Guid> value);
		partial void OnVisitTypeIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Guid> VisitUserTypeId
		{
			get
			{
				return _VisitUserTypeId;
			}
			set
			{
				OnVisitUserTypeIdChanging(value);
				ReportPropertyChanging("VisitUserTypeId");
				// Null means this permit requirement covers every visitor type, which
				// VisitUserTypeString reports as "All Visitor Types".
				_VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
				ReportPropertyChanged("VisitUserTypeId");
				OnVisitUserTypeIdChanged();
			}
		}
		private Nullable<global::System.Guid> _VisitUserTypeId;
		partial void OnVisitUserTypeIdChanging(Nullable<global::System.Guid> value);
		partial void OnVisitUserTypeIdChanged();

		#endregion

		#region Navigation Properties

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredPermit_Location", "Location")]
		public Location Location
		{
			get
			{
				// Uses this entity's own permit relationship names, which are separate from the
				// document-type class's relationships even where the role names match.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationRequiredPermit_Location", "Location").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationRequiredPermit_Location", "Location").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Location> LocationReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationRequiredPermit_Location", "Location");
			}
			set
			{
				// A null assignment is ignored. Only a non-null reference is initialized.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationRequiredPermit_Location", "Location", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredPermit_Permit", "Permit")]
		public Permit Permit
		{
			get
			{
				// Yields null when no Permit is related.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_LocationRequiredPermit_Permit", "Permit").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_LocationRequiredPermit_Permit", "Permit").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Permit> PermitReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_LocationRequiredPermit_Permit", "Permit");
			}
			set
			{
				// Null is ignored. Only a non-null reference is initialized.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_LocationRequiredPermit_Permit", "Permit", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredPermit_VisitType", "VisitType")]
		public VisitType VisitType
		{
			get
			{
				// Yields null when no VisitType is related, which VisitTypeString shows as the
				// catch-all label.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_LocationRequiredPermit_VisitType", "VisitType").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_LocationRequiredPermit_VisitType", "VisitType").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<VisitType> VisitTypeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_LocationRequiredPermit_VisitType", "VisitType");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitType>("FoxModel.FK_LocationRequiredPermit_VisitType", "VisitType", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredPermit_VisitUserType", "VisitUserType")]
		public VisitUserType VisitUserType
		{
			get
			{
				// Yields null when no VisitUserType is related, which VisitUserTypeString shows as
				// the catch-all label.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredPermit_VisitUserType", "VisitUserType").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredPermit_VisitUserType", "VisitUserType").Value = value;
			}
		}
		/// <summary>
		/// Deprecated Method for setting the property. EntityReference properties are automatically populated during deserialization.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<VisitUserType> VisitUserTypeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredPermit_VisitUserType", "VisitUserType");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_LocationRequiredPermit_VisitUserType", "VisitUserType", value);
				}
			}
		}

		#endregion	

		#region Methods

		/// <summary>
		/// Uses the same catch-all wording as the document-type class, so both kinds of requirement
		/// display alike.
		/// </summary>
		public string VisitTypeString
		{
			get { return this.VisitType == null ? "All Visit Categories" : this.VisitType.NameLocation; }
		}

		/// <summary>
		/// Visitor-type counterpart: null shows "All Visitor Types", otherwise the related
		/// NameLocation is shown.
		/// </summary>
		public string VisitUserTypeString
		{
			get { return this.VisitUserType == null ? "All Visitor Types" : this.VisitUserType.NameLocation; }
		}
		
		#endregion
	}
	
	#endregion
	
}
