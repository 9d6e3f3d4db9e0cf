/*
 * Event-argument types that carry one value or a small group of values from whoever raises an
 * event to its handlers, each deriving from EventArgs so it fits the standard EventHandler<T>
 * pattern. Every constructor stores its arguments unchanged, with one exception: ScreenEventArgs
 * maps a missing Guid to Guid.Empty. Most properties have private setters and are fixed once
 * built. ScreenEventArgs and DataEventArgs also expose public setters for several fields, so a
 * handler can overwrite those values on the shared instance.
 */
using System;

using Fox.ORM;

namespace FoxGeneric.Classes
{
    #region TimeoutEventArgs
    public class TimeoutEventArgs : EventArgs
    {
        public int Delay { get; private set; }
        /// <summary>
        /// The integer is stored as given, with no range check, so zero or negative delays reach
        /// handlers unchanged.
        /// </summary>
        public TimeoutEventArgs(int i)
        {
            Delay = i;
        }
    }
    #endregion TimeoutEventArgs

    #region DelayEventArgs
    public class DelayEventArgs : EventArgs
    {
        public int Remaining { get; private set; }
        /// <summary>
        /// Stored without validation, so a countdown that overshoots can report a negative
        /// Remaining.
        /// </summary>
        public DelayEventArgs(int i)
        {
            Remaining = i;
        }
    }
    #endregion DelayEventArgs

    #region ScreenEventArgs
    /// <summary>
    /// ScreenContentId is read-only after construction, while the four string properties stay
    /// publicly settable.
    /// </summary>
    public class ScreenEventArgs : EventArgs
    {
        public Guid ScreenContentId { get; private set; }
        public string DataAction { get; set; }
        public string DataResponse { get; set; }
        public string DataValue { get; set; }
        public string DataScore { get; set; }
        /// <summary>
        /// Only DataAction is required. Omitted strings default to empty strings rather than null,
        /// but a caller that passes null explicitly still gets null stored.
        /// </summary>
        public ScreenEventArgs(string DataAction, Guid? ScreenContentId = null, string DataResponse = "", string DataValue = "", string DataScore = "")
        {
            // A null Guid? becomes Guid.Empty so the property can be non-nullable. As a result,
            // handlers cannot tell an omitted id from an explicit Guid.Empty.
            this.ScreenContentId = !ScreenContentId.HasValue ? Guid.Empty : ScreenContentId.Value;
            this.DataAction = DataAction;
            this.DataResponse = DataResponse;
            this.DataValue = DataValue;
            this.DataScore = DataScore;
        }
    }
    #endregion ScreenEventArgs

    #region DataEventArgs
    public class DataEventArgs : EventArgs
    {
        /// <summary>
        /// This ScreenContentId is a string, unlike the Guid of the same name in ScreenEventArgs,
        /// so values moving between the two types need converting.
        /// </summary>
        public string ScreenContentId { get; private set; }
        public string ID { get; set; }
        public string DataValue { get; set; }
        public string DataScore { get; set; }
        public ScreenContentFieldType ScreenContentFieldType { get; set; }
        /// <summary>
        /// The overloads differ only in how many strings follow the field type. Four strings bind
        /// here with ID second, while three strings bind to the overload below.
        /// </summary>
        public DataEventArgs(ScreenContentFieldType ScreenContentFieldType, string ScreenContentId, string ID, string DataValue, string DataScore)
        {
            this.ScreenContentFieldType = ScreenContentFieldType;
            this.ScreenContentId = ScreenContentId;
            this.ID = ID;
            this.DataValue = DataValue;
            this.DataScore = DataScore;
        }
        /// <summary>
        /// Same as the five-argument form except that ID is set to string.Empty. Code reading ID
        /// therefore sees an empty string rather than null when no id was supplied.
        /// </summary>
        public DataEventArgs(ScreenContentFieldType ScreenContentFieldType, string ScreenContentId, string DataValue, string DataScore)
        {
            this.ScreenContentFieldType = ScreenContentFieldType;
            this.ScreenContentId = ScreenContentId;
            this.ID = string.Empty;
            this.DataValue = DataValue;
            this.DataScore = DataScore;
        }
    }
    #endregion DataEventArgs

    #region SummaryDataEventArgs
    public class SummaryDataEventArgs : EventArgs
    {
        public DateTime? StartDate { get; private set; }
        public DateTime? EndDate { get; private set; }
        /// <summary>
        /// Both bounds are nullable and stored as given. Nothing checks that StartDate precedes
        /// EndDate or that either is present.
        /// </summary>
        public SummaryDataEventArgs(DateTime? StartDate, DateTime? EndDate)
        {
            this.StartDate = StartDate;
            this.EndDate = EndDate;
        }
    }
    #endregion SummaryDataEventArgs

    #region SyncProcessesEventArgs
    public class SyncProcessesEventArgs : EventArgs
    {
        public TorviDex.SyncProcesses SyncProcess { get; private set; }
        /// <summary>
        /// Wraps a TorviDex.SyncProcesses value unchanged so handlers can tell which process the
        /// event concerns.
        /// </summary>
        public SyncProcessesEventArgs(TorviDex.SyncProcesses SyncProcess)
        {
            this.SyncProcess = SyncProcess;
        }
    }
    #endregion SyncProcessesEventArgs

    #region StringEventArgs
    public class StringEventArgs : EventArgs
    {
        public string String { get; private set; }
        /// <summary>
        /// Carries a single string payload as passed, null included.
        /// </summary>
        public StringEventArgs(string String)
        {
            this.String = String;
        }
    }
    #endregion StringEventArgs

    #region BoolEventArgs
    public class BoolEventArgs : EventArgs
    {
        public bool Value { get; private set; }
        /// <summary>
        /// Carries a single boolean payload.
        /// </summary>
        public BoolEventArgs(bool Value)
        {
            this.Value = Value;
        }
    }
    #endregion BoolEventArgs

}
