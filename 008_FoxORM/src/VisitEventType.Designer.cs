namespace Fox.ORM
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitEventType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VisitEventType : EntityObject
    {
        /// <summary>
        /// Create a new VisitEventType object.
        /// </summary>
        /// <param name="visitEventTypeId">Initial value of the VisitEventTypeId property.</param>
        public static VisitEventType CreateVisitEventType(int visitEventTypeId)
        {
            VisitEventType visitEventType = new VisitEventType();
            visitEventType.VisitEventTypeId = visitEventTypeId;
            return visitEventType;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int VisitEventTypeId
        {
            get
            {
                return _VisitEventTypeId;
            }
            set
            {
                if (_VisitEventTypeId != value)
                {
                    this.ReportPropertyChanging("VisitEventTypeId");
                    _VisitEventTypeId = StructuralObject.SetValidValue(value, "VisitEventTypeId");
                    this.ReportPropertyChanged("VisitEventTypeId");
                }
            }
        }
        private int _VisitEventTypeId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitEvent_VisitEventType", "VisitEvent")]
        public EntityCollection<VisitEvent> VisitEvents
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitEvent>("FoxModel.FK_VisitEvent_VisitEventType", "VisitEvent");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitEvent>("FoxModel.FK_VisitEvent_VisitEventType", "VisitEvent", value);
                }
            }
        }

        #endregion
    }
}
