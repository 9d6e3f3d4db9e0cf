/*
 * Maps a FoxModel PermitCreationStage row for Entity Framework, keyed by the pair of a permit id
 * and an integer stage, with a navigation reference to the related Permit. Both key setters report
 * changes only when the value differs. The Permit end is resolved through the inherited
 * RelationshipManager.
 */
using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
namespace Fox.ORM
{
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitCreationStage")]
    [DataContractAttribute(IsReference=true)]
    public class PermitCreationStage : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Sets both key parts. For example, permit G with stages 1 and 2 gives two distinct rows
        /// keyed (G, 1) and (G, 2), while a second (G, 1) carries the same key as the first and
        /// would collide with it.
        /// </summary>
        public static PermitCreationStage CreatePermitCreationStage(global::System.Guid permitId, global::System.Int32 stage)
        {
            PermitCreationStage permitCreationStage = new PermitCreationStage();
            permitCreationStage.PermitId = permitId;
            permitCreationStage.Stage = stage;
            return permitCreationStage;
        }
        #endregion
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                // Each key part has its own equality guard, so changing only Stage raises only
                // Stage's notifications; a change to either part of a tracked entity is a key
                // change.
                if (_PermitId != value)
                {
                    this.ReportPropertyChanging("PermitId");
                    this._PermitId = StructuralObject.SetValidValue(value, "PermitId");
                    this.ReportPropertyChanged("PermitId");
                }
            }
        }
        private global::System.Guid _PermitId;
    
        /// <summary>
        /// Second half of the composite key, so one permit id may appear in many rows but at most
        /// once per stage number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Stage
        {
            get
            {
                return _Stage;
            }
            set
            {
                if (_Stage != value)
                {
                    this.ReportPropertyChanging("Stage");
                    this._Stage = StructuralObject.SetValidValue(value, "Stage");
                    this.ReportPropertyChanged("Stage");
                }
            }
        }
        private global::System.Int32 _Stage;

        #endregion

        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitCreationStage_Permit", "Permit")]
        public Permit Permit
        {
            get
            {
                // Getter, setter and PermitReference share the FK_PermitCreationStage_Permit
                // association and the Permit role, so reading and writing address the same end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitCreationStage_Permit", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitCreationStage_Permit", "Permit").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Permit> PermitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitCreationStage_Permit", "Permit");
            }
            set
            {
                // A null EntityReference is ignored; a non-null one is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitCreationStage_Permit", "Permit", value);
                }
            }
        }

        #endregion

    }
}
