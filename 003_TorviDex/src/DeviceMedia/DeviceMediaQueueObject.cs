/*
 * Holds one queued pass id together with its dispatcher input type. Entries are compared by pass
 * id alone, and the input type decides whether check-in and check-out are allowed.
 */
using System;
using System.Collections.Concurrent;


using System.Data.OleDb;
using System.Data.SqlClient;
using System.Timers;


namespace TorviDex.DeviceMedia
{
    public class DeviceMediaQueueObject : IEquatable<DeviceMediaQueueObject>
    {

        /// <summary>
        /// Set once in the constructor and never replaced, so PassId and InputType stay fixed for
        /// the entry's lifetime.
        /// </summary>
        private Tuple<string, DeviceMediaQueue.DispatcherInputType> _data = null;
        private DateTime _dtAdded = DateTime.Now;


        public DeviceMediaQueueObject(string PassId, DeviceMediaQueue.DispatcherInputType inputType)
        {
            _data = new Tuple<string, DeviceMediaQueue.DispatcherInputType>(PassId, inputType);
        }

        #region IEquatable<DeviceMediaQueueObject> Members
        public bool Equals(DeviceMediaQueueObject other)
        {
            bool e = false;
            if (ReferenceEquals(other, null)) return e;
            // The input type is ignored here, so the same PassId queued as EntranceOnly and as
            // ExitOnly counts as equal; the string comparison is case-sensitive.
            if (this.PassId == other.PassId) e = true;
            return e;
        }
        #endregion


        public override bool Equals(object obj)
        {
            return Equals(obj as DeviceMediaQueueObject);
        }
        /// <summary>
        /// Hashes PassId only, in step with Equals, so equal entries get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.PassId.GetHashCode();
        }

        public string PassId
        {
            get
            {
                return _data.Item1;
            }
        }

        public DeviceMediaQueue.DispatcherInputType InputType
        {
            get
            {
                return _data.Item2;
            }
        }

        /// <summary>
        /// Only EntranceOnly blocks checkout; every other input type allows it.
        /// </summary>
        public Boolean AllowCheckout
        {
            get
            {
                if (this.InputType == DeviceMediaQueue.DispatcherInputType.EntranceOnly)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Only ExitOnly blocks check-in, so a type that is neither one-way value allows both
        /// directions.
        /// </summary>
        public Boolean AllowCheckin
        {
            get
            {
                if (this.InputType == DeviceMediaQueue.DispatcherInputType.ExitOnly)
                    return false;
                else
                    return true;
            }
        }

    }
}
