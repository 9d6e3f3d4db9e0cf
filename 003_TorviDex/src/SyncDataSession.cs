/*
 * Keeps the running totals of one sync session: start and end times, an occurrence count, upload
 * and download counts of applied, failed and data items, a message text and a success flag. The
 * count and message setters add to the stored value instead of replacing it, so each assignment
 * reports one more batch. Clear returns every field to its starting value before a new session.
 */
using System;

namespace TorviDex
{
    public class SyncDataSession
    {
        public DateTime? StartTime = null;
        public DateTime? EndTime = null;
        public int SyncOccurrence = 0;

        private int _UploadApplied = 0;
        private int _UploadFailed = 0;
        private int _UploadData = 0;

        private int _DownloadApplied = 0;
        private int _DownloadFailed = 0;
        private int _DownloadData = 0;

        private string _Message = string.Empty;

        public bool Successful = true;

        public SyncDataSession()
        {

        }

        /// <summary>
        /// Assigning 0 through the accumulating setters leaves a counter unchanged, so this is the
        /// way to bring the counters and message back to zero and empty.
        /// </summary>
        public void Clear()
        {
            StartTime = null;
            EndTime = null;

            SyncOccurrence = 0;

            _UploadApplied = 0;
            _UploadFailed = 0;
            _UploadData = 0;

            _DownloadApplied = 0;
            _DownloadFailed = 0;
            _DownloadData = 0;

            _Message = string.Empty;

            Successful = true;
        }

        #region Upload Properties

        /// <summary>
        /// Assigning adds. With UploadApplied at 3, setting it to 2 makes it 5, and a negative
        /// value subtracts.
        /// </summary>
        public int UploadApplied { get { return _UploadApplied; } set { _UploadApplied += value; } }
        public int UploadFailed { get { return _UploadFailed; } set { _UploadFailed += value; } }
        public int UploadData { get { return _UploadData; } set { _UploadData += value; } }

        #endregion Upload Properties

        #region Download Properties

        public int DownloadApplied { get { return _DownloadApplied; } set { _DownloadApplied += value; } }
        public int DownloadFailed { get { return _DownloadFailed; } set { _DownloadFailed += value; } }
        public int DownloadData { get { return _DownloadData; } set { _DownloadData += value; } }

        #endregion Download Properties

        /// <summary>
        /// Assigning appends, so assigning "a" and then "b" reads back as "ab".
        /// </summary>
        public string Message { get { return _Message; } set { _Message += value; } }
    }
}
