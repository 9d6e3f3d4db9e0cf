/*
 * Holds one verified visit record as an Entity Framework complex object, combining visitor
 * details, host details and verification data: who verified it, when, an image, a location pair
 * and notes. Only the verifier string is required; every other property, including the Guid id and
 * both DateTime values, is nullable. The static factory sets just that verifier through its
 * setter, and other values are filled afterwards. Each setter calls its partial changing hook with
 * the incoming value, reports the change before and after the validated assignment, then calls the
 * partial changed hook, so change tracking and any hook bodies observe updates in that order.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
	#region ComplexType : usp_GetVerifiedUserDetails_Result
	[Serializable()]
	[DataContract(IsReference = true)]
	[EdmComplexType(NamespaceName="FoxModel", Name="usp_GetVerifiedUserDetails_Result")]
	public partial class usp_GetVerifiedUserDetails_Result : ComplexObject
	{
		/// <summary>
		/// verifiedBy is the only parameter because VerifiedBy is the only IsNullable=false
		/// property; for example Createusp_GetVerifiedUserDetails_Result("desk") sets VerifiedBy to
		/// "desk" and leaves all visitor, host and time values null.
		/// </summary>
		public static usp_GetVerifiedUserDetails_Result Createusp_GetVerifiedUserDetails_Result(global::System.String verifiedBy)
		{
			usp_GetVerifiedUserDetails_Result usp_GetVerifiedUserDetails_Result = new usp_GetVerifiedUserDetails_Result();
			// Going through the setter applies the non-nullable check, so a null verifiedBy is
			// rejected and no object is returned.
			usp_GetVerifiedUserDetails_Result.VerifiedBy = verifiedBy;
			return usp_GetVerifiedUserDetails_Result;
		}
	
		#region Primitive Properties
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<System.Guid> IncidentVisitUserId
		{
			get
			{
				return _IncidentVisitUserId;
			}
			set
			{
				// Runs before ReportPropertyChanging, so a hook body that throws stops the update
				// before any change is reported or stored.
				OnIncidentVisitUserIdChanging(value);
				ReportPropertyChanging("IncidentVisitUserId");
				// For Nullable<Guid> the value-type overload applies, and there is no nullability
				// flag to pass.
				_IncidentVisitUserId = StructuralObject.SetValidValue(value, "IncidentVisitUserId");
				// ReportPropertyChanged is raised only after the field holds the new value, so a
				// listener that reads IncidentVisitUserId then sees the update.
				ReportPropertyChanged("IncidentVisitUserId");
				OnIncidentVisitUserIdChanged();
			}
		}
		private Nullable<System.Guid> _IncidentVisitUserId;
		/// <summary>
		/// Partial hooks declared without bodies; calling one that has no implementation does
		/// nothing.
		/// </summary>
		partial void OnIncidentVisitUserIdChanging(Nullable<System.Guid> value);
		partial void OnIncidentVisitUserIdChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VisitLocation
		{
			// Getters return the backing field directly, so a read never triggers change
			// reporting.
			get
			{
				return _VisitLocation;
			}
			set
			{
				OnVisitLocationChanging(value);
				ReportPropertyChanging("VisitLocation");
				// The true flag lets null through, matching IsNullable=true on every visitor and
				// host string in this type.
				_VisitLocation = StructuralObject.SetValidValue(value, true, "VisitLocation");
				ReportPropertyChanged("VisitLocation");
				OnVisitLocationChanged();
			}
		}
		private global::System.String _VisitLocation;
		partial void OnVisitLocationChanging(global::System.String value);
		partial void OnVisitLocationChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VisitorName
		{
			get
			{
				return _VisitorName;
			}
			set
			{
				OnVisitorNameChanging(value);
				ReportPropertyChanging("VisitorName");
				_VisitorName = StructuralObject.SetValidValue(value, true, "VisitorName");
				ReportPropertyChanged("VisitorName");
				OnVisitorNameChanged();
			}
		}
		private global::System.String _VisitorName;
		partial void OnVisitorNameChanging(global::System.String value);
		partial void OnVisitorNameChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VisitorCompany
		{
			get
			{
				return _VisitorCompany;
			}
			set
			{
				OnVisitorCompanyChanging(value);
				ReportPropertyChanging("VisitorCompany");
				_VisitorCompany = StructuralObject.SetValidValue(value, true, "VisitorCompany");
				ReportPropertyChanged("VisitorCompany");
				OnVisitorCompanyChanged();
			}
		}
		private global::System.String _VisitorCompany;
		partial void OnVisitorCompanyChanging(global::System.String value);
		partial void OnVisitorCompanyChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<global::System.DateTime> VisitorCheckInTime
		{
			get
			{
				return _VisitorCheckInTime;
			}
			set
			{
				OnVisitorCheckInTimeChanging(value);
				ReportPropertyChanging("VisitorCheckInTime");
				// Nullable DateTime uses the flagless overload, and null is a valid value for it.
				_VisitorCheckInTime = StructuralObject.SetValidValue(value, "VisitorCheckInTime");
				ReportPropertyChanged("VisitorCheckInTime");
				OnVisitorCheckInTimeChanged();
			}
		}
		/// <summary>
		/// Null on a new instance, including one made by the factory, until a check-in time is
		/// assigned.
		/// </summary>
		private Nullable<global::System.DateTime> _VisitorCheckInTime;
		partial void OnVisitorCheckInTimeChanging(Nullable<global::System.DateTime> value);
		partial void OnVisitorCheckInTimeChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VisitorEmailAddress
		{
			get
			{
				return _VisitorEmailAddress;
			}
			set
			{
				OnVisitorEmailAddressChanging(value);
				ReportPropertyChanging("VisitorEmailAddress");
				// This setter applies no format check on the address; only the null flag is
				// passed.
				_VisitorEmailAddress = StructuralObject.SetValidValue(value, true, "VisitorEmailAddress");
				ReportPropertyChanged("VisitorEmailAddress");
				OnVisitorEmailAddressChanged();
			}
		}
		private global::System.String _VisitorEmailAddress;
		partial void OnVisitorEmailAddressChanging(global::System.String value);
		partial void OnVisitorEmailAddressChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VisitorPhoneNumber
		{
			get
			{
				return _VisitorPhoneNumber;
			}
			set
			{
				OnVisitorPhoneNumberChanging(value);
				ReportPropertyChanging("VisitorPhoneNumber");
				_VisitorPhoneNumber = StructuralObject.SetValidValue(value, true, "VisitorPhoneNumber");
				ReportPropertyChanged("VisitorPhoneNumber");
				OnVisitorPhoneNumberChanged();
			}
		}
		private global::System.String _VisitorPhoneNumber;
		partial void OnVisitorPhoneNumberChanging(global::System.String value);
		partial void OnVisitorPhoneNumberChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String HostName
		{
			get
			{
				return _HostName;
			}
			set
			{
				OnHostNameChanging(value);
				ReportPropertyChanging("HostName");
				// HostName through HostPhoneNumber mirror the four visitor strings: all optional,
				// all validated with the true flag.
				_HostName = StructuralObject.SetValidValue(value, true, "HostName");
				ReportPropertyChanged("HostName");
				OnHostNameChanged();
			}
		}
		private global::System.String _HostName;
		partial void OnHostNameChanging(global::System.String value);
		partial void OnHostNameChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String HostCompany
		{
			get
			{
				return _HostCompany;
			}
			set
			{
				OnHostCompanyChanging(value);
				ReportPropertyChanging("HostCompany");
				_HostCompany = StructuralObject.SetValidValue(value, true, "HostCompany");
				ReportPropertyChanged("HostCompany");
				OnHostCompanyChanged();
			}
		}
		private global::System.String _HostCompany;
		partial void OnHostCompanyChanging(global::System.String value);
		partial void OnHostCompanyChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String HostEmailAddress
		{
			get
			{
				return _HostEmailAddress;
			}
			set
			{
				OnHostEmailAddressChanging(value);
				ReportPropertyChanging("HostEmailAddress");
				_HostEmailAddress = StructuralObject.SetValidValue(value, true, "HostEmailAddress");
				ReportPropertyChanged("HostEmailAddress");
				OnHostEmailAddressChanged();
			}
		}
		private global::System.String _HostEmailAddress;
		partial void OnHostEmailAddressChanging(global::System.String value);
		partial void OnHostEmailAddressChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String HostPhoneNumber
		{
			get
			{
				return _HostPhoneNumber;
			}
			set
			{
				OnHostPhoneNumberChanging(value);
				ReportPropertyChanging("HostPhoneNumber");
				_HostPhoneNumber = StructuralObject.SetValidValue(value, true, "HostPhoneNumber");
				ReportPropertyChanged("HostPhoneNumber");
				OnHostPhoneNumberChanged();
			}
		}
		private global::System.String _HostPhoneNumber;
		partial void OnHostPhoneNumberChanging(global::System.String value);
		partial void OnHostPhoneNumberChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String VerifiedBy
		{
			get
			{
				return _VerifiedBy;
			}
			set
			{
				// The changing hook sees the proposed verifier before validation, so it is called
				// even for a null value that SetValidValue then rejects.
				OnVerifiedByChanging(value);
				ReportPropertyChanging("VerifiedBy");
				// The only setter here passing false: SetValidValue treats VerifiedBy as
				// non-nullable, matching IsNullable=false on its attribute.
				_VerifiedBy = StructuralObject.SetValidValue(value, false, "VerifiedBy");
				ReportPropertyChanged("VerifiedBy");
				OnVerifiedByChanged();
			}
		}
		/// <summary>
		/// Starts null on an instance made with new, so an object built without the factory has no
		/// verifier until this setter is called.
		/// </summary>
		private global::System.String _VerifiedBy;
		partial void OnVerifiedByChanging(global::System.String value);
		partial void OnVerifiedByChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<global::System.DateTime> VerifiedTime
		{
			get
			{
				return _VerifiedTime;
			}
			set
			{
				OnVerifiedTimeChanging(value);
				ReportPropertyChanging("VerifiedTime");
				// Like VisitorCheckInTime this is nullable; the two times are held independently
				// and nothing here orders or compares them.
				_VerifiedTime = StructuralObject.SetValidValue(value, "VerifiedTime");
				ReportPropertyChanged("VerifiedTime");
				OnVerifiedTimeChanged();
			}
		}
		private Nullable<global::System.DateTime> _VerifiedTime;
		partial void OnVerifiedTimeChanging(Nullable<global::System.DateTime> value);
		partial void OnVerifiedTimeChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public byte[] VerifiedImage
		{
			get
			{
				// Returns through StructuralObject.GetValidValue instead of the field itself,
				// unlike every other getter in this type.
				return StructuralObject.GetValidValue(_VerifiedImage);
			}
			set
			{
				OnVerifiedImageChanging(value);
				ReportPropertyChanging("VerifiedImage");
				// The true flag lets a null image pass validation.
				_VerifiedImage = StructuralObject.SetValidValue(value, true, "VerifiedImage");
				ReportPropertyChanged("VerifiedImage");
				OnVerifiedImageChanged();
			}
		}
		private byte[] _VerifiedImage;
		partial void OnVerifiedImageChanging(byte[] value);
		partial void OnVerifiedImageChanged();
	
		/// <summary>
		/// VerifiedLocationLat and VerifiedLocationLong are plain strings; nothing here parses them
		/// or requires both to be set together.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VerifiedLocationLat
		{
			get
			{
				return _VerifiedLocationLat;
			}
			set
			{
				OnVerifiedLocationLatChanging(value);
				ReportPropertyChanging("VerifiedLocationLat");
				_VerifiedLocationLat = StructuralObject.SetValidValue(value, true, "VerifiedLocationLat");
				ReportPropertyChanged("VerifiedLocationLat");
				OnVerifiedLocationLatChanged();
			}
		}
		private global::System.String _VerifiedLocationLat;
		partial void OnVerifiedLocationLatChanging(global::System.String value);
		partial void OnVerifiedLocationLatChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VerifiedLocationLong
		{
			get
			{
				return _VerifiedLocationLong;
			}
			set
			{
				OnVerifiedLocationLongChanging(value);
				ReportPropertyChanging("VerifiedLocationLong");
				// Same flag as the latitude setter, so either coordinate may be null while the
				// other is set.
				_VerifiedLocationLong = StructuralObject.SetValidValue(value, true, "VerifiedLocationLong");
				ReportPropertyChanged("VerifiedLocationLong");
				OnVerifiedLocationLongChanged();
			}
		}
		private global::System.String _VerifiedLocationLong;
		partial void OnVerifiedLocationLongChanging(global::System.String value);
		partial void OnVerifiedLocationLongChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String VerificationNotes
		{
			get
			{
				return _VerificationNotes;
			}
			set
			{
				OnVerificationNotesChanging(value);
				ReportPropertyChanging("VerificationNotes");
				// Notes are free text with no length or format check in this setter beyond the
				// null flag.
				_VerificationNotes = StructuralObject.SetValidValue(value, true, "VerificationNotes");
				ReportPropertyChanged("VerificationNotes");
				OnVerificationNotesChanged();
			}
		}
		private global::System.String _VerificationNotes;
		partial void OnVerificationNotesChanging(global::System.String value);
		partial void OnVerificationNotesChanged();
		#endregion
	
	}
	#endregion
	
}
