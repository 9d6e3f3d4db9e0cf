/*
 * Defines the FoxModel MessageAction entity: an integer key, an optional description, and the
 * collection of Message entities on FK_Message_MessageAction. That collection is the opposite end
 * of Message.MessageAction. Setters follow the same notify, validate, notify sequence as the other
 * entities.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="MessageAction")]
    public partial class MessageAction : EntityObject
    {
        /// <summary>
        /// Creates a detached instance with only the key set; Description stays null, which the
        /// model allows.
        /// </summary>
        public static MessageAction CreateMessageAction(global::System.Int32 messageActionId)
        {
            MessageAction messageAction = new MessageAction();
            messageAction.MessageActionId = messageActionId;
            return messageAction;
        }
        private global::System.Int32 _MessageActionId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MessageActionId
        {
            get
            {
                return _MessageActionId;
            }
            set
            {
                // Reassigning the current key skips all notifications; a real change on an
                // attached entity is refused by the change tracker.
                if (_MessageActionId != value)
                {
                    OnMessageActionIdChanging(value);
                    ReportPropertyChanging("MessageActionId");
                    _MessageActionId = StructuralObject.SetValidValue(value, "MessageActionId");
                    ReportPropertyChanged("MessageActionId");
                    OnMessageActionIdChanged();
                }
            }
        }
        #region Partial Method Hooks
        partial void OnMessageActionIdChanging(global::System.Int32 value);
        partial void OnMessageActionIdChanged();
        #endregion

        private global::System.String _Description;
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
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The true argument permits null, so clearing the description is valid, unlike
                // Message's Title and Message1.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        #region Partial Method Hooks
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        #endregion

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Message_MessageAction", "Message")]
        public EntityCollection<Message> Messages
        {
            // Returns the live EntityCollection for this end. Adding or removing a Message here
            // also updates that Message's MessageAction, because both ends are kept in the same
            // relationship manager.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Message>("FoxModel.FK_Message_MessageAction", "Message");
            }
            set
            {
                // Null is ignored; a non-null collection is installed as this end of the
                // association in place of the one the relationship manager would otherwise create.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Message>("FoxModel.FK_Message_MessageAction", "Message", value);
                }
            }
        }
    }
}
