/*
 * Defines the FoxModel VisitAlterationAction entity: an int key, an optional Description, and the
 * collection of VisitAudit entities linked to it through FK_VisitAudit_VisitAlterationAction.
 * Setters write backing fields between change notifications, and the collection is reached through
 * the RelationshipManager. The class is partial, so further members can live in another file.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitAlterationAction")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VisitAlterationAction : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new VisitAlterationAction object.
        /// </summary>
        /// <param name="visitAlterationActionId">Initial value of the VisitAlterationActionId property.</param>
        public static VisitAlterationAction CreateVisitAlterationAction(global::System.Int32 visitAlterationActionId)
        {
            // Only the key is set here. Description stays null.
            VisitAlterationAction visitAlterationAction = new VisitAlterationAction();
            visitAlterationAction.VisitAlterationActionId = visitAlterationActionId;
            return visitAlterationAction;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 VisitAlterationActionId
        {
            get
            {
                return _VisitAlterationActionId;
            }
            set
            {
                // Assigning the current key value raises no notification. Only a different value
                // is reported and stored.
                if (_VisitAlterationActionId != value)
                {
                    this.ReportPropertyChanging("VisitAlterationActionId");
                    this._VisitAlterationActionId = StructuralObject.SetValidValue(value, "VisitAlterationActionId");
                    this.ReportPropertyChanged("VisitAlterationActionId");
                }
            }
        }
        private global::System.Int32 _VisitAlterationActionId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // The true argument permits a null Description.
                this._Description = StructuralObject.SetValidValue(value, true, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        #endregion

    
        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitAudit_VisitAlterationAction", "VisitAudit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitAudit> VisitAudits
        {
            get
            {
                // Returns the live EntityCollection for this end of the association. Adding or
                // removing VisitAudit items changes the relationships themselves, not a copy.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitAudit>("FoxModel.FK_VisitAudit_VisitAlterationAction", "VisitAudit");
            }
            set
            {
                // A null collection is ignored. A non-null one is attached through
                // InitializeRelatedCollection rather than replacing the existing collection's
                // contents item by item.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitAudit>("FoxModel.FK_VisitAudit_VisitAlterationAction", "VisitAudit", value);
                }
            }
        }

        #endregion

    }
}
