/*
 * Holds one user record as an Entity Framework complex object, in which four contact strings and a
 * banned flag are required while a full name and a photo may be null. The static factory sets the
 * required members through their setters, so each goes through the same hook, change-report and
 * validation sequence as a later edit. String and byte-array setters pass a nullability flag to
 * StructuralObject.SetValidValue that matches the IsNullable value on that property's attribute.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
	#region ComplexType : usp_GetUserData_Result
	[Serializable()]
	[DataContract(IsReference = true)]
	[EdmComplexType(NamespaceName="FoxModel", Name="usp_GetUserData_Result")]
	public partial class usp_GetUserData_Result : ComplexObject
	{
		/// <summary>
		/// Parameters are exactly the five IsNullable=false properties, assigned in order; if
		/// company is null, Name is already set when the Company setter's non-nullable check
		/// rejects it, and no object is returned.
		/// </summary>
		public static usp_GetUserData_Result Createusp_GetUserData_Result(global::System.String name, global::System.String company, global::System.String phoneNumber, global::System.String emailAddress, bool isBanned)
		{
			usp_GetUserData_Result usp_GetUserData_Result = new usp_GetUserData_Result();
			usp_GetUserData_Result.Name = name;
			usp_GetUserData_Result.Company = company;
			usp_GetUserData_Result.PhoneNumber = phoneNumber;
			usp_GetUserData_Result.EmailAddress = emailAddress;
			usp_GetUserData_Result.IsBanned = isBanned;
			return usp_GetUserData_Result;
		}
	
		#region Primitive Properties
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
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
				// Passing false tells SetValidValue that null is not allowed, matching
				// IsNullable=false above; FullName passes true instead.
				_Name = StructuralObject.SetValidValue(value, false, "Name");
				ReportPropertyChanged("Name");
				OnNameChanged();
			}
		}
		private global::System.String _Name;
		partial void OnNameChanging(global::System.String value);
		partial void OnNameChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String Company
		{
			get
			{
				return _Company;
			}
			set
			{
				OnCompanyChanging(value);
				ReportPropertyChanging("Company");
				_Company = StructuralObject.SetValidValue(value, false, "Company");
				ReportPropertyChanged("Company");
				OnCompanyChanged();
			}
		}
		private global::System.String _Company;
		partial void OnCompanyChanging(global::System.String value);
		partial void OnCompanyChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String FullName
		{
			get
			{
				return _FullName;
			}
			set
			{
				OnFullNameChanging(value);
				ReportPropertyChanging("FullName");
				_FullName = StructuralObject.SetValidValue(value, true, "FullName");
				ReportPropertyChanged("FullName");
				OnFullNameChanged();
			}
		}
		private global::System.String _FullName;
		partial void OnFullNameChanging(global::System.String value);
		partial void OnFullNameChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public byte[] Photo
		{
			get
			{
				// Unlike the string getters, this one returns through
				// StructuralObject.GetValidValue instead of the bare field; the setter validates
				// with the nullable flag true, so a null photo is allowed.
				return StructuralObject.GetValidValue(_Photo);
			}
			set
			{
				OnPhotoChanging(value);
				ReportPropertyChanging("Photo");
				_Photo = StructuralObject.SetValidValue(value, true, "Photo");
				ReportPropertyChanged("Photo");
				OnPhotoChanged();
			}
		}
		/// <summary>
		/// Null until set; the factory never assigns it.
		/// </summary>
		private byte[] _Photo;
		partial void OnPhotoChanging(byte[] value);
		partial void OnPhotoChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String PhoneNumber
		{
			get
			{
				return _PhoneNumber;
			}
			set
			{
				OnPhoneNumberChanging(value);
				ReportPropertyChanging("PhoneNumber");
				_PhoneNumber = StructuralObject.SetValidValue(value, false, "PhoneNumber");
				ReportPropertyChanged("PhoneNumber");
				OnPhoneNumberChanged();
			}
		}
		private global::System.String _PhoneNumber;
		partial void OnPhoneNumberChanging(global::System.String value);
		partial void OnPhoneNumberChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String EmailAddress
		{
			get
			{
				return _EmailAddress;
			}
			set
			{
				OnEmailAddressChanging(value);
				ReportPropertyChanging("EmailAddress");
				_EmailAddress = StructuralObject.SetValidValue(value, false, "EmailAddress");
				ReportPropertyChanged("EmailAddress");
				OnEmailAddressChanged();
			}
		}
		private global::System.String _EmailAddress;
		partial void OnEmailAddressChanging(global::System.String value);
		partial void OnEmailAddressChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public bool IsBanned
		{
			get
			{
				return _IsBanned;
			}
			set
			{
				OnIsBannedChanging(value);
				ReportPropertyChanging("IsBanned");
				// The bool uses the flagless overload; IsBanned is false on an instance made with
				// new until the factory or this setter assigns it.
				_IsBanned = StructuralObject.SetValidValue(value, "IsBanned");
				ReportPropertyChanged("IsBanned");
				OnIsBannedChanged();
			}
		}
		private bool _IsBanned;
		partial void OnIsBannedChanging(bool value);
		partial void OnIsBannedChanged();
		#endregion
	
	}
	#endregion
	
}
