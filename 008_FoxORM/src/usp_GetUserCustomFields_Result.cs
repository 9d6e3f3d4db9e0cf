/*
 * Holds one custom-field record as an Entity Framework complex object, combining optional Guid
 * identifiers and free-text strings with three required scalars: a custom field type id, a field
 * type and a mandatory flag. An instance comes either from the static factory, which fills only
 * the required values, or from new followed by property sets. Every setter runs the same five
 * steps in order: partial changing hook, ReportPropertyChanging, validated assignment,
 * ReportPropertyChanged, partial changed hook. The serialization attributes allow data-contract or
 * binary serialization, with IsReference preserving shared references.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
	#region ComplexType : usp_GetUserCustomFields_Result
	[Serializable()]
	[DataContract(IsReference = true)]
	[EdmComplexType(NamespaceName="FoxModel", Name="usp_GetUserCustomFields_Result")]
	public partial class usp_GetUserCustomFields_Result : ComplexObject
	{
		/// <summary>
		/// Takes exactly the three properties whose attributes say IsNullable=false; for example
		/// Createusp_GetUserCustomFields_Result(4, 2, true) gives CustomFieldTypeId 4, FieldType 2
		/// and IsMandatory true, while CustomFieldId, UserId and the strings stay null.
		/// </summary>
		public static usp_GetUserCustomFields_Result Createusp_GetUserCustomFields_Result(int customFieldTypeId, int fieldType, bool isMandatory)
		{
			usp_GetUserCustomFields_Result usp_GetUserCustomFields_Result = new usp_GetUserCustomFields_Result();
			// Setting through the properties rather than the fields means construction also fires
			// the change reports and partial hooks.
			usp_GetUserCustomFields_Result.CustomFieldTypeId = customFieldTypeId;
			usp_GetUserCustomFields_Result.FieldType = fieldType;
			usp_GetUserCustomFields_Result.IsMandatory = isMandatory;
			return usp_GetUserCustomFields_Result;
		}
	
		#region Primitive Properties
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<System.Guid> CustomFieldId
		{
			get
			{
				return _CustomFieldId;
			}
			set
			{
				// The hook gets the incoming value while _CustomFieldId still holds the old one,
				// so an implementation can compare them.
				OnCustomFieldIdChanging(value);
				// The changing report must come before the assignment and the changed report after
				// it, and the string has to be this property's own name.
				ReportPropertyChanging("CustomFieldId");
				// The value-type overload takes no nullability flag; null is allowed here because
				// the property type is Nullable and the attribute says IsNullable=true.
				_CustomFieldId = StructuralObject.SetValidValue(value, "CustomFieldId");
				ReportPropertyChanged("CustomFieldId");
				OnCustomFieldIdChanged();
			}
		}
		private Nullable<System.Guid> _CustomFieldId;
		/// <summary>
		/// Partial methods declared without a body; a call to one that has no implementation does
		/// nothing, which leaves the setter as a reported assignment.
		/// </summary>
		partial void OnCustomFieldIdChanging(Nullable<System.Guid> value);
		partial void OnCustomFieldIdChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<System.Guid> UserId
		{
			get
			{
				return _UserId;
			}
			set
			{
				OnUserIdChanging(value);
				ReportPropertyChanging("UserId");
				_UserId = StructuralObject.SetValidValue(value, "UserId");
				ReportPropertyChanged("UserId");
				OnUserIdChanged();
			}
		}
		private Nullable<System.Guid> _UserId;
		partial void OnUserIdChanging(Nullable<System.Guid> value);
		partial void OnUserIdChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public int CustomFieldTypeId
		{
			get
			{
				return _CustomFieldTypeId;
			}
			set
			{
				OnCustomFieldTypeIdChanging(value);
				ReportPropertyChanging("CustomFieldTypeId");
				_CustomFieldTypeId = StructuralObject.SetValidValue(value, "CustomFieldTypeId");
				ReportPropertyChanged("CustomFieldTypeId");
				OnCustomFieldTypeIdChanged();
			}
		}
		/// <summary>
		/// Starts at 0, so an instance made with new instead of the factory reports a type id of 0
		/// until it is set.
		/// </summary>
		private int _CustomFieldTypeId;
		partial void OnCustomFieldTypeIdChanging(int value);
		partial void OnCustomFieldTypeIdChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String DataCaption
		{
			get
			{
				return _DataCaption;
			}
			set
			{
				OnDataCaptionChanging(value);
				ReportPropertyChanging("DataCaption");
				// The true argument mirrors IsNullable=true on the attribute, so a null caption is
				// accepted.
				_DataCaption = StructuralObject.SetValidValue(value, true, "DataCaption");
				ReportPropertyChanged("DataCaption");
				OnDataCaptionChanged();
			}
		}
		private global::System.String _DataCaption;
		partial void OnDataCaptionChanging(global::System.String value);
		partial void OnDataCaptionChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String DataValue
		{
			get
			{
				return _DataValue;
			}
			set
			{
				OnDataValueChanging(value);
				ReportPropertyChanging("DataValue");
				_DataValue = StructuralObject.SetValidValue(value, true, "DataValue");
				ReportPropertyChanged("DataValue");
				OnDataValueChanged();
			}
		}
		private global::System.String _DataValue;
		partial void OnDataValueChanging(global::System.String value);
		partial void OnDataValueChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public int FieldType
		{
			get
			{
				return _FieldType;
			}
			set
			{
				OnFieldTypeChanging(value);
				ReportPropertyChanging("FieldType");
				_FieldType = StructuralObject.SetValidValue(value, "FieldType");
				ReportPropertyChanged("FieldType");
				OnFieldTypeChanged();
			}
		}
		private int _FieldType;
		partial void OnFieldTypeChanging(int value);
		partial void OnFieldTypeChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public bool IsMandatory
		{
			get
			{
				return _IsMandatory;
			}
			set
			{
				OnIsMandatoryChanging(value);
				ReportPropertyChanging("IsMandatory");
				_IsMandatory = StructuralObject.SetValidValue(value, "IsMandatory");
				ReportPropertyChanged("IsMandatory");
				OnIsMandatoryChanged();
			}
		}
		private bool _IsMandatory;
		partial void OnIsMandatoryChanging(bool value);
		partial void OnIsMandatoryChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String DataType
		{
			get
			{
				return _DataType;
			}
			set
			{
				OnDataTypeChanging(value);
				ReportPropertyChanging("DataType");
				_DataType = StructuralObject.SetValidValue(value, true, "DataType");
				ReportPropertyChanged("DataType");
				OnDataTypeChanged();
			}
		}
		private global::System.String _DataType;
		partial void OnDataTypeChanging(global::System.String value);
		partial void OnDataTypeChanged();
		#endregion
	
	}
	#endregion
	
}
