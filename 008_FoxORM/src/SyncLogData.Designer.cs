#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="SyncLogData")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SyncLogData : EntityObject
    {
        /// <summary>
        /// Create a new SyncLogData object.
        /// </summary>
        /// <param name="syncLogDataId">Initial value of the SyncLogDataId property.</param>
        /// <param name="syncLogId">Initial value of the SyncLogId property.</param>
        /// <param name="syncProcess">Initial value of the SyncProcess property.</param>
        /// <param name="syncOccurrence">Initial value of the SyncOccurrence property.</param>
        /// <param name="uploadApplied">Initial value of the UploadApplied property.</param>
        /// <param name="uploadFailed">Initial value of the UploadFailed property.</param>
        /// <param name="uploadData">Initial value of the UploadData property.</param>
        /// <param name="downloadApplied">Initial value of the DownloadApplied property.</param>
        /// <param name="downloadFailed">Initial value of the DownloadFailed property.</param>
        /// <param name="downloadData">Initial value of the DownloadData property.</param>
        /// <param name="successful">Initial value of the Successful property.</param>
        public static SyncLogData CreateSyncLogData(global::System.Guid syncLogDataId, global::System.Guid syncLogId, int syncProcess, int syncOccurrence, int uploadApplied, int uploadFailed, int uploadData, int downloadApplied, int downloadFailed, int downloadData, bool successful)
        {
            SyncLogData syncLogData = new SyncLogData();
            syncLogData.SyncLogDataId = syncLogDataId;
            syncLogData.SyncLogId = syncLogId;
            syncLogData.SyncProcess = syncProcess;
            syncLogData.SyncOccurrence = syncOccurrence;
            syncLogData.UploadApplied = uploadApplied;
            syncLogData.UploadFailed = uploadFailed;
            syncLogData.UploadData = uploadData;
            syncLogData.DownloadApplied = downloadApplied;
            syncLogData.DownloadFailed = downloadFailed;
            syncLogData.DownloadData = downloadData;
            syncLogData.Successful = successful;
            return syncLogData;
        }

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SyncLogDataId
        {
            get
            {
                return _SyncLogDataId;
            }
            set
            {
                if (_SyncLogDataId != value)
                {
                    this.OnSyncLogDataIdChanging(value);
                    this.ReportPropertyChanging("SyncLogDataId");
                    _SyncLogDataId = StructuralObject.SetValidValue(value, "SyncLogDataId");
                    this.ReportPropertyChanged("SyncLogDataId");
                    this.OnSyncLogDataIdChanged();
                }
            }
        }
        private global::System.Guid _SyncLogDataId;
        partial void OnSyncLogDataIdChanging(global::System.Guid value);
        partial void OnSyncLogDataIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SyncLogId
        {
            get
            {
                return _SyncLogId;
            }
            set
            {
                this.OnSyncLogIdChanging(value);
                this.ReportPropertyChanging("SyncLogId");
                _SyncLogId = StructuralObject.SetValidValue(value, "SyncLogId");
                this.ReportPropertyChanged("SyncLogId");
                this.OnSyncLogIdChanged();
            }
        }
        private global::System.Guid _SyncLogId;
        partial void OnSyncLogIdChanging(global::System.Guid value);
        partial void OnSyncLogIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                this.OnStartTimeChanging(value);
                this.ReportPropertyChanging("StartTime");
                _StartTime = StructuralObject.SetValidValue(value, "StartTime");
                this.ReportPropertyChanged("StartTime");
                this.OnStartTimeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _StartTime;
        partial void OnStartTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnStartTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                this.OnEndTimeChanging(value);
                this.ReportPropertyChanging("EndTime");
                _EndTime = StructuralObject.SetValidValue(value, "EndTime");
                this.ReportPropertyChanged("EndTime");
                this.OnEndTimeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _EndTime;
        partial void OnEndTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnEndTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int SyncProcess
        {
            get
            {
                return _SyncProcess;
            }
            set
            {
                this.OnSyncProcessChanging(value);
                this.ReportPropertyChanging("SyncProcess");
                _SyncProcess = StructuralObject.SetValidValue(value, "SyncProcess");
                this.ReportPropertyChanged("SyncProcess");
                this.OnSyncProcessChanged();
            }
        }
        private int _SyncProcess;
        partial void OnSyncProcessChanging(int value);
        partial void OnSyncProcessChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int SyncOccurrence
        {
            get
            {
                return _SyncOccurrence;
            }
            set
            {
                this.OnSyncOccurrenceChanging(value);
                this.ReportPropertyChanging("SyncOccurrence");
                _SyncOccurrence = StructuralObject.SetValidValue(value, "SyncOccurrence");
                this.ReportPropertyChanged("SyncOccurrence");
                this.OnSyncOccurrenceChanged();
            }
        }
        private int _SyncOccurrence;
        partial void OnSyncOccurrenceChanging(int value);
        partial void OnSyncOccurrenceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UploadApplied
        {
            get
            {
                return _UploadApplied;
            }
            set
            {
                this.OnUploadAppliedChanging(value);
                this.ReportPropertyChanging("UploadApplied");
                _UploadApplied = StructuralObject.SetValidValue(value, "UploadApplied");
                this.ReportPropertyChanged("UploadApplied");
                this.OnUploadAppliedChanged();
            }
        }
        private int _UploadApplied;
        partial void OnUploadAppliedChanging(int value);
        partial void OnUploadAppliedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UploadFailed
        {
            get
            {
                return _UploadFailed;
            }
            set
            {
                this.OnUploadFailedChanging(value);
                this.ReportPropertyChanging("UploadFailed");
                _UploadFailed = StructuralObject.SetValidValue(value, "UploadFailed");
                this.ReportPropertyChanged("UploadFailed");
                this.OnUploadFailedChanged();
            }
        }
        private int _UploadFailed;
        partial void OnUploadFailedChanging(int value);
        partial void OnUploadFailedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UploadData
        {
            get
            {
                return _UploadData;
            }
            set
            {
                this.OnUploadDataChanging(value);
                this.ReportPropertyChanging("UploadData");
                _UploadData = StructuralObject.SetValidValue(value, "UploadData");
                this.ReportPropertyChanged("UploadData");
                this.OnUploadDataChanged();
            }
        }
        private int _UploadData;
        partial void OnUploadDataChanging(int value);
        partial void OnUploadDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DownloadApplied
        {
            get
            {
                return _DownloadApplied;
            }
            set
            {
                this.OnDownloadAppliedChanging(value);
                this.ReportPropertyChanging("DownloadApplied");
                _DownloadApplied = StructuralObject.SetValidValue(value, "DownloadApplied");
                this.ReportPropertyChanged("DownloadApplied");
                this.OnDownloadAppliedChanged();
            }
        }
        private int _DownloadApplied;
        partial void OnDownloadAppliedChanging(int value);
        partial void OnDownloadAppliedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DownloadFailed
        {
            get
            {
                return _DownloadFailed;
            }
            set
            {
                this.OnDownloadFailedChanging(value);
                this.ReportPropertyChanging("DownloadFailed");
                _DownloadFailed = StructuralObject.SetValidValue(value, "DownloadFailed");
                this.ReportPropertyChanged("DownloadFailed");
                this.OnDownloadFailedChanged();
            }
        }
        private int _DownloadFailed;
        partial void OnDownloadFailedChanging(int value);
        partial void OnDownloadFailedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DownloadData
        {
            get
            {
                return _DownloadData;
            }
            set
            {
                this.OnDownloadDataChanging(value);
                this.ReportPropertyChanging("DownloadData");
                _DownloadData = StructuralObject.SetValidValue(value, "DownloadData");
                this.ReportPropertyChanged("DownloadData");
                this.OnDownloadDataChanged();
            }
        }
        private int _DownloadData;
        partial void OnDownloadDataChanging(int value);
        partial void OnDownloadDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                this.OnMessageChanging(value);
                this.ReportPropertyChanging("Message");
                _Message = StructuralObject.SetValidValue(value, true, "Message");
                this.ReportPropertyChanged("Message");
                this.OnMessageChanged();
            }
        }
        private string _Message;
        partial void OnMessageChanging(string value);
        partial void OnMessageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Successful
        {
            get
            {
                return _Successful;
            }
            set
            {
                this.OnSuccessfulChanging(value);
                this.ReportPropertyChanging("Successful");
                _Successful = StructuralObject.SetValidValue(value, "Successful");
                this.ReportPropertyChanged("Successful");
                this.OnSuccessfulChanged();
            }
        }
        private bool _Successful;
        partial void OnSuccessfulChanging(bool value);
        partial void OnSuccessfulChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_SyncLogData_SyncLog", "SyncLog")]
        public SyncLog SyncLog
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyncLog>("FoxModel.FK_SyncLogData_SyncLog", "SyncLog").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyncLog>("FoxModel.FK_SyncLogData_SyncLog", "SyncLog").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SyncLog> SyncLogReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyncLog>("FoxModel.FK_SyncLogData_SyncLog", "SyncLog");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SyncLog>("FoxModel.FK_SyncLogData_SyncLog", "SyncLog", value);
                }
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
