/*
 * Holds one piece of screen content as an Entity Framework complex object: a required content-type
 * string plus optional text, link, image bytes and a barcode Guid. The factory fills only the
 * content type through its setter, and every other value is set afterwards, with each setter
 * running the partial changing hook, change reports around a validated assignment, then the
 * changed hook.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
	#region ComplexType : usp_GetUserScreenContent_Result
	[Serializable()]
	[DataContract(IsReference = true)]
	[EdmComplexType(NamespaceName="FoxModel", Name="usp_GetUserScreenContent_Result")]
	public partial class usp_GetUserScreenContent_Result : ComplexObject
	{
		/// <summary>
		/// ContentType is the sole IsNullable=false property, so it is the only parameter; Text,
		/// Link, Image and BarcodeId start as null.
		/// </summary>
		public static usp_GetUserScreenContent_Result Createusp_GetUserScreenContent_Result(global::System.String contentType)
		{
			usp_GetUserScreenContent_Result usp_GetUserScreenContent_Result = new usp_GetUserScreenContent_Result();
			usp_GetUserScreenContent_Result.ContentType = contentType;
			return usp_GetUserScreenContent_Result;
		}
	
		#region Primitive Properties
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String ContentType
		{
			get
			{
				return _ContentType;
			}
			set
			{
				OnContentTypeChanging(value);
				ReportPropertyChanging("ContentType");
				// The false flag marks ContentType as non-nullable for SetValidValue, so a null
				// content type, including one passed to the factory, is rejected.
				_ContentType = StructuralObject.SetValidValue(value, false, "ContentType");
				ReportPropertyChanged("ContentType");
				OnContentTypeChanged();
			}
		}
		private global::System.String _ContentType;
		partial void OnContentTypeChanging(global::System.String value);
		partial void OnContentTypeChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String Text
		{
			get
			{
				return _Text;
			}
			set
			{
				OnTextChanging(value);
				ReportPropertyChanging("Text");
				_Text = StructuralObject.SetValidValue(value, true, "Text");
				ReportPropertyChanged("Text");
				OnTextChanged();
			}
		}
		private global::System.String _Text;
		partial void OnTextChanging(global::System.String value);
		partial void OnTextChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String Link
		{
			get
			{
				return _Link;
			}
			set
			{
				OnLinkChanging(value);
				ReportPropertyChanging("Link");
				_Link = StructuralObject.SetValidValue(value, true, "Link");
				ReportPropertyChanged("Link");
				OnLinkChanged();
			}
		}
		private global::System.String _Link;
		partial void OnLinkChanging(global::System.String value);
		partial void OnLinkChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public byte[] Image
		{
			get
			{
				// The image getter goes through StructuralObject.GetValidValue, not the bare
				// field, as the other byte-array properties in these types do.
				return StructuralObject.GetValidValue(_Image);
			}
			set
			{
				OnImageChanging(value);
				ReportPropertyChanging("Image");
				_Image = StructuralObject.SetValidValue(value, true, "Image");
				ReportPropertyChanged("Image");
				OnImageChanged();
			}
		}
		private byte[] _Image;
		partial void OnImageChanging(byte[] value);
		partial void OnImageChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<System.Guid> BarcodeId
		{
			get
			{
				return _BarcodeId;
			}
			set
			{
				OnBarcodeIdChanging(value);
				ReportPropertyChanging("BarcodeId");
				// Nullable Guid with no flag argument; null is accepted because the property type
				// is Nullable.
				_BarcodeId = StructuralObject.SetValidValue(value, "BarcodeId");
				ReportPropertyChanged("BarcodeId");
				OnBarcodeIdChanged();
			}
		}
		private Nullable<System.Guid> _BarcodeId;
		partial void OnBarcodeIdChanging(Nullable<System.Guid> value);
		partial void OnBarcodeIdChanged();
		#endregion
	
	}
	#endregion
}
