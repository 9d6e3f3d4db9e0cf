namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetDocumentTypeRuleById_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class usp_GetDocumentTypeRuleById_Result : ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetDocumentTypeRuleById_Result object.
        /// </summary>
        /// <param name="ruleId">Initial value of the RuleId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        public static usp_GetDocumentTypeRuleById_Result Createusp_GetDocumentTypeRuleById_Result(global::System.Int32 ruleId, global::System.String description)
        {
            usp_GetDocumentTypeRuleById_Result usp_GetDocumentTypeRuleById_Result = new usp_GetDocumentTypeRuleById_Result();
            usp_GetDocumentTypeRuleById_Result.RuleId = ruleId;
            usp_GetDocumentTypeRuleById_Result.Description = description;
            return usp_GetDocumentTypeRuleById_Result;
        }
        #endregion

        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RuleId
        {
            get
            {
                return _RuleId;
            }
            set
            {
                this.ReportPropertyChanging("RuleId");
                this._RuleId = StructuralObject.SetValidValue(value, "RuleId");
                this.ReportPropertyChanged("RuleId");
            }
        }
        private global::System.Int32 _RuleId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                this._Description = StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion

    }
}
