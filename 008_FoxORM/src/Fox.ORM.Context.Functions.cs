/*
 * Defines a serializable complex type that holds one row of the udf_GetUserScreenList result in
 * the FoxModel conceptual model, with a location id, a screen id, a title, two image byte arrays
 * and a day-of-week color. Every property is a nullable scalar that is mapped through
 * EdmScalarProperty and exposed to data contract serialization. Each setter follows the same three
 * steps: it announces the change, validates and stores the value through StructuralObject, and
 * then announces completion, so an owner that tracks changes sees both sides of each assignment.
 */
namespace Fox.ORM
{
	using System;
	using System.Data.Objects.DataClasses;
	
	/// <summary>
	/// Represents UDF_GETUSERSCREENLIST_RESULT Complex Type instance.
	/// </summary>
	[EdmComplexType(NamespaceName = @"FoxModel", Name = @"udf_GetUserScreenList_Result")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [Serializable()]
	public class udf_GetUserScreenList_Result : ComplexObject
	{
        /// <summary>
		/// Creates a new UDF_GETUSERSCREENLIST_RESULT Complex Type instance.
		/// </summary>
		public udf_GetUserScreenList_Result()
		{
		}
		
        
        /// <summary>
        /// None of these properties is part of an entity key, and IsNullable = true matches the
        /// Nullable&lt;int&gt; backing field, so a row without a location holds null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                    // The changing report must come before the field is replaced and the changed
                    // report after it, so the assignment sits between the two notifications.
                    ReportPropertyChanging(@"LocationId");
                    _LocationId = StructuralObject.SetValidValue(value, @"LocationId");
                    ReportPropertyChanged(@"LocationId");
            }
        }
        private Nullable<int> _LocationId;
        
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                    ReportPropertyChanging(@"ScreenId");
                    _ScreenId = StructuralObject.SetValidValue(value, @"ScreenId");
                    ReportPropertyChanged(@"ScreenId");
            }
        }
        private Nullable<global::System.Guid> _ScreenId;
        
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                    ReportPropertyChanging(@"Title");
                    // Reference-typed values pass true as the nullability argument, matching
                    // IsNullable = true on the attribute, while the Nullable<T> properties above
                    // use the overload without that flag.
                    _Title = StructuralObject.SetValidValue(value, true, @"Title");
                    ReportPropertyChanged(@"Title");
            }
        }
        private string _Title;
        
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] LocationImage
        {
            get
            {
                // Unlike the string and value-type getters, the byte-array getters read through
                // StructuralObject.GetValidValue rather than returning the field directly.
                return StructuralObject.GetValidValue(_LocationImage);
            }
            set
            {
                    ReportPropertyChanging(@"LocationImage");
                    _LocationImage = StructuralObject.SetValidValue(value, true, @"LocationImage");
                    ReportPropertyChanged(@"LocationImage");
            }
        }
        private byte[] _LocationImage;
        
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] LocationBackgroundImage
        {
            get
            {
                return StructuralObject.GetValidValue(_LocationBackgroundImage);
            }
            set
            {
                    // This uses the same nullable byte-array handling as LocationImage, under its
                    // own property name.
                    ReportPropertyChanging(@"LocationBackgroundImage");
                    _LocationBackgroundImage = StructuralObject.SetValidValue(value, true, @"LocationBackgroundImage");
                    ReportPropertyChanged(@"LocationBackgroundImage");
            }
        }
        private byte[] _LocationBackgroundImage;
        
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DayOfWeekColor
        {
            get
            {
                return _DayOfWeekColor;
            }
            set
            {
                    // The color is stored as whatever string the result supplies, and no format is
                    // checked here.
                    ReportPropertyChanging(@"DayOfWeekColor");
                    _DayOfWeekColor = StructuralObject.SetValidValue(value, true, @"DayOfWeekColor");
                    ReportPropertyChanged(@"DayOfWeekColor");
            }
        }
        private string _DayOfWeekColor;
    }
}
