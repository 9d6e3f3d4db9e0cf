/*
 * Defines the Entity Framework entity for the FoxModel Message type: a Guid key, a title, body
 * text, a validity window and an integer MessageActionId. Each scalar setter runs the same
 * sequence: an optional Changing hook, then ReportPropertyChanging, then validation through
 * StructuralObject.SetValidValue, then ReportPropertyChanged and an optional Changed hook. This
 * lets the object context's change tracking and any property-change listeners see every
 * assignment. MessageAction and MessageActionReference both go through the relationship manager
 * under FK_Message_MessageAction, so they read and write the same related end.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Message")]
    public partial class Message : EntityObject
    {
        /// <summary>
        /// Builds a detached Message with every non-nullable property set, going through the
        /// setters so each value is validated. For example, CreateMessage(id, null, "text", from,
        /// to, 1) sets MessageId and then throws when Title reaches SetValidValue, so the caller
        /// gets no object back. Nothing here checks that validFrom comes before validTo.
        /// </summary>
        public static Message CreateMessage(global::System.Guid messageId, global::System.String title, global::System.String message1, global::System.DateTime validFrom, global::System.DateTime validTo, global::System.Int32 messageActionId)
        {
            Message message = new Message();
            message.MessageId = messageId;
            message.Title = title;
            message.Message1 = message1;
            message.ValidFrom = validFrom;
            message.ValidTo = validTo;
            message.MessageActionId = messageActionId;
            return message;
        }
        /// <summary>
        /// Backing field for the entity key; write it only through MessageId so change tracking is
        /// notified.
        /// </summary>
        private global::System.Guid _MessageId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MessageId
        {
            get
            {
                return _MessageId;
            }
            set
            {
                // Assigning the same key again does nothing and reports no change. Changing the
                // key on an entity attached to a context is refused by the change-tracking calls
                // below.
                if (_MessageId != value)
                {
                    OnMessageIdChanging(value);
                    ReportPropertyChanging("MessageId");
                    _MessageId = StructuralObject.SetValidValue(value, "MessageId");
                    ReportPropertyChanged("MessageId");
                    OnMessageIdChanged();
                }
            }
        }
        #region Partial Method Hooks
        /// <summary>
        /// Another part of this partial class may give these hooks a body to react before and after
        /// the key changes; without a body the calls are dropped.
        /// </summary>
        partial void OnMessageIdChanging(global::System.Guid value);
        partial void OnMessageIdChanged();
        #endregion

        private global::System.String _Title;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            // Unlike the key, this setter has no equality guard, so assigning the current value
            // still raises both notifications.
            set
            {
                OnTitleChanging(value);
                ReportPropertyChanging("Title");
                // The false argument marks the value non-nullable: a null title throws here, after
                // the Changing notification but before the field is overwritten.
                _Title = StructuralObject.SetValidValue(value, false, "Title");
                ReportPropertyChanged("Title");
                OnTitleChanged();
            }
        }
        #region Partial Method Hooks
        partial void OnTitleChanging(global::System.String value);
        partial void OnTitleChanged();
        #endregion

        private global::System.String _Message1;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Message1
        {
            get
            {
                return _Message1;
            }
            set
            {
                OnMessage1Changing(value);
                ReportPropertyChanging("Message1");
                // Same non-null rule as Title: a null body throws and the previous text stays in
                // the field.
                _Message1 = StructuralObject.SetValidValue(value, false, "Message1");
                ReportPropertyChanged("Message1");
                OnMessage1Changed();
            }
        }
        #region Partial Method Hooks
        partial void OnMessage1Changing(global::System.String value);
        partial void OnMessage1Changed();
        #endregion

        private global::System.DateTime _ValidFrom;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ValidFrom
        {
            get
            {
                return _ValidFrom;
            }
            set
            {
                OnValidFromChanging(value);
                ReportPropertyChanging("ValidFrom");
                // DateTime is a value type, so this SetValidValue overload has nothing to reject,
                // and any instant is stored.
                _ValidFrom = StructuralObject.SetValidValue(value, "ValidFrom");
                ReportPropertyChanged("ValidFrom");
                OnValidFromChanged();
            }
        }
        #region Partial Method Hooks
        partial void OnValidFromChanging(global::System.DateTime value);
        partial void OnValidFromChanged();
        #endregion

        private global::System.DateTime _ValidTo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ValidTo
        {
            get
            {
                return _ValidTo;
            }
            set
            {
                OnValidToChanging(value);
                ReportPropertyChanging("ValidTo");
                _ValidTo = StructuralObject.SetValidValue(value, "ValidTo");
                ReportPropertyChanged("ValidTo");
                OnValidToChanged();
            }
        }
        #region Partial Method Hooks
        partial void OnValidToChanging(global::System.DateTime value);
        partial void OnValidToChanged();
        #endregion

        private global::System.Int32 _MessageActionId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MessageActionId
        {
            get
            {
                return _MessageActionId;
            }
            set
            {
                OnMessageActionIdChanging(value);
                ReportPropertyChanging("MessageActionId");
                _MessageActionId = StructuralObject.SetValidValue(value, "MessageActionId");
                ReportPropertyChanged("MessageActionId");
                OnMessageActionIdChanged();
            }
        }
        #region Partial Method Hooks
        partial void OnMessageActionIdChanging(global::System.Int32 value);
        partial void OnMessageActionIdChanged();
        #endregion

        /// <summary>
        /// Returns the related MessageAction from the relationship manager, or null when no related
        /// entity is attached or loaded. XmlIgnore and SoapIgnore keep the XML and SOAP serializers
        /// from following the link, while DataMember keeps it for data-contract serialization.
        /// There, IsReference lets the Message-to-MessageAction cycle round-trip.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Message_MessageAction", "MessageAction")]
        public MessageAction MessageAction
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MessageAction>("FoxModel.FK_Message_MessageAction", "MessageAction").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MessageAction>("FoxModel.FK_Message_MessageAction", "MessageAction").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can load the related end or read its
        /// EntityKey without fetching it; Browsable(false) hides it from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MessageAction> MessageActionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MessageAction>("FoxModel.FK_Message_MessageAction", "MessageAction");
            }
            set
            {
                // A null assignment is ignored rather than clearing the reference; a non-null one
                // is installed as this end of the association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MessageAction>("FoxModel.FK_Message_MessageAction", "MessageAction", value);
                }
            }
        }
    }
}
