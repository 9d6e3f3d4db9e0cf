/*
 * Holds screen-detail values as an Entity Framework complex object: a title, two location images
 * and a day-of-week color string, all declared nullable. Because no property is required there is
 * no static factory, so an instance from new starts with every property null, and each setter runs
 * the usual hook, report and validation sequence.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
	#region ComplexType : usp_GetUserScreenDetails_Result
	[Serializable()]
	[DataContract(IsReference = true)]
	[EdmComplexType(NamespaceName="FoxModel", Name="usp_GetUserScreenDetails_Result")]
	public partial class usp_GetUserScreenDetails_Result : ComplexObject
	{
		#region Primitive Properties
		/// <summary>
		/// Every property here carries IsNullable=true, so every SetValidValue call below passes
		/// true and null is accepted.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String Title
		{
			get
			{
				return _Title;
			}
			set
			{
				OnTitleChanging(value);
				// ReportPropertyChanging runs while _Title still holds the old value, so change
				// tracking sees it before the update; keep the report pair around the assignment.
				ReportPropertyChanging("Title");
				_Title = StructuralObject.SetValidValue(value, true, "Title");
				ReportPropertyChanged("Title");
				OnTitleChanged();
			}
		}
		private global::System.String _Title;
		partial void OnTitleChanging(global::System.String value);
		partial void OnTitleChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public byte[] LocationImage
		{
			get
			{
				// Returns through StructuralObject.GetValidValue rather than the field directly;
				// LocationBackgroundImage follows the same pattern.
				return StructuralObject.GetValidValue(_LocationImage);
			}
			set
			{
				OnLocationImageChanging(value);
				ReportPropertyChanging("LocationImage");
				_LocationImage = StructuralObject.SetValidValue(value, true, "LocationImage");
				ReportPropertyChanged("LocationImage");
				OnLocationImageChanged();
			}
		}
		private byte[] _LocationImage;
		partial void OnLocationImageChanging(byte[] value);
		partial void OnLocationImageChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public byte[] LocationBackgroundImage
		{
			get
			{
				return StructuralObject.GetValidValue(_LocationBackgroundImage);
			}
			set
			{
				OnLocationBackgroundImageChanging(value);
				ReportPropertyChanging("LocationBackgroundImage");
				_LocationBackgroundImage = StructuralObject.SetValidValue(value, true, "LocationBackgroundImage");
				ReportPropertyChanged("LocationBackgroundImage");
				OnLocationBackgroundImageChanged();
			}
		}
		private byte[] _LocationBackgroundImage;
		partial void OnLocationBackgroundImageChanging(byte[] value);
		partial void OnLocationBackgroundImageChanged();
	
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String DayOfWeekColor
		{
			get
			{
				return _DayOfWeekColor;
			}
			set
			{
				OnDayOfWeekColorChanging(value);
				ReportPropertyChanging("DayOfWeekColor");
				// The color is held as a plain string; nothing here parses or checks its format.
				_DayOfWeekColor = StructuralObject.SetValidValue(value, true, "DayOfWeekColor");
				ReportPropertyChanged("DayOfWeekColor");
				OnDayOfWeekColorChanged();
			}
		}
		private global::System.String _DayOfWeekColor;
		partial void OnDayOfWeekColorChanging(global::System.String value);
		partial void OnDayOfWeekColorChanged();
		#endregion
	
	}
	#endregion
	
}
