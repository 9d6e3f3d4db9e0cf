/*
 * Stores one row per login application, installation and Windows user, recording the machine's OS,
 * CPU, memory, application version and last login time. LoginDetails looks for that row in the
 * context it is given. If none exists, it builds one with OS and CPU details and adds it. It then
 * refreshes the version, user, database mode, memory and timestamp on the row. It never calls
 * SaveChanges, so the caller must save the context for anything to reach the database. Each
 * property setter wraps its assignment in ReportPropertyChanging and ReportPropertyChanged so the
 * ObjectContext tracks the edit.
 */
using System;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;

namespace Fox.ORM
{
    /// <summary>
    /// Maps the class to the ApplicationDetail entity of the FoxModel conceptual model. IsReference
    /// = true makes the data contract serializer keep object references rather than copying shared
    /// objects.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "ApplicationDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
	public class ApplicationDetail : EntityObject
	{
        /// <summary>
        /// Every instance starts with a fresh key and the current local time.
        /// CreateApplicationDetail and the initializer in LoginDetails then assign the key again.
        /// </summary>
        public ApplicationDetail()
        {
            ApplicationDetailId = Guid.NewGuid();
            LastLoginTime = DateTime.Now;
        }

        /// <summary>
        /// This is used to log data about an application used to access the database, this would normally include 
        /// details such as operating system version, available memory etc, as well as timestamps
        /// </summary>
        public static void LoginDetails(LoginApplication LoginApplication, Guid InstallationId, string ApplicationVersion, Guid UserId, DatabaseMode DatabaseMode, BriroTo db)
        {
            // Any exception, including a failed query, ends the method silently. Edits already
            // made to the row stay on the tracked entity.
            try
            {
                // A row is matched on login application, installation and the Windows account
                // running this process. The same installation used by two Windows accounts
                // therefore gets two rows. If several rows match, FirstOrDefault takes the first
                // one.
                ApplicationDetail ad = db.ApplicationDetails.Where(ad1 => ad1.LoginApplication == (int)LoginApplication)
                    .Where(ad2 => ad2.InstallationId == InstallationId)
                    .Where(ad3 => ad3.WindowsUserName == Environment.UserName)
                    .FirstOrDefault();

                //Add a new one if none can be found
                if (ad == null)
                {
                    // This default OS text is kept unless the registry reports a major version of
                    // 10 or higher.
                    string oSVersion = System.Environment.OSVersion.ToString();

                    // If any registry read or cast below throws, the Environment.OSVersion text is
                    // kept.
                    try
                    {
                        var fullTree = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                        // With a null default, a missing value yields null, which skips the
                        // registry branch. The value is cast to int on the next line, so a value
                        // stored as another type throws and falls back to the default text.
                        var majorNumber = Registry.GetValue(fullTree, "CurrentMajorVersionNumber", null);
                        if (majorNumber != null && ((int)majorNumber) >= 10)
                        {
                            var productName = Microsoft.Win32.Registry.GetValue(fullTree, "ProductName", "0").ToString();
                            var minorNumber = Registry.GetValue(fullTree, "CurrentMinorVersionNumber", "0").ToString();
                            var build = Registry.GetValue(fullTree, "CurrentBuildNumber", "0").ToString();
                            var revision = Registry.GetValue(fullTree, "UBR", "0").ToString();
                            // For example, ProductName "Windows 10 Pro", major 10, minor 0, build
                            // "19045" and UBR 1234 give "Windows 10 Pro 10.0.19045.1234".
                            oSVersion = productName + " " + majorNumber.ToString() + "." + minorNumber + "." + build + "." + revision;
                        }
                    }
                    catch { }

                    // OS, CPU, machine name, Windows user name, installation and login application
                    // are set only here. They are never refreshed on a row that already exists.
                    ad = new ApplicationDetail()
                    {
                        ApplicationDetailId = Guid.NewGuid(),
                        LoginApplication = (int)LoginApplication,
                        InstallationId = InstallationId,
                        UserId = UserId,
                        OS = oSVersion,
                        CPU = GetCPU(),
                        MachineName = System.Environment.MachineName,
                        WindowsUserName = System.Environment.UserName
                    };
                    // AddObject puts the row in the Added state, so it is inserted on the caller's
                    // next SaveChanges.
                    db.ApplicationDetails.AddObject(ad);
                }

                // Everything from here runs for both found and new rows. ComputerInfo reports
                // physical memory in bytes as unsigned values.
                ComputerInfo ci = new ComputerInfo();
                ad.ApplicationVersion = ApplicationVersion;
                ad.UserId = UserId;
                ad.DatabaseMode = (int)DatabaseMode;
                // The cast to long happens before the division, and dividing by 1048576 gives
                // whole mebibytes. For example, 17179869184 bytes becomes 16384, and 17180000000
                // bytes also becomes 16384 because the remainder is dropped.
                ad.TotalMemory = (long)ci.TotalPhysicalMemory / 1048576;
                ad.AvailableMemory = (long)ci.AvailablePhysicalMemory / 1048576;
                // This overwrites the constructor's timestamp on new rows and records the latest
                // login on existing ones.
                ad.LastLoginTime = DateTime.Now;


            }
            catch { } //We don't care if this fails
        }

        /// <summary>
        /// Reads the name of the first processor from the machine hive. When the key or value is
        /// missing, or reading throws, it returns the logical processor count as text instead, such
        /// as "8".
        /// </summary>
        private static string GetCPU()
        {
            try
            {
                // ReadSubTree opens the key for reading only. OpenSubKey returns null when the key
                // does not exist, and the next line handles that case.
                RegistryKey processor_name = Registry.LocalMachine.OpenSubKey("Hardware\\Description\\System\\CentralProcessor\\0", RegistryKeyPermissionCheck.ReadSubTree);   //This registry entry contains entry for processor info.

                if (processor_name != null)
                {
                    if (processor_name.GetValue("ProcessorNameString") != null)
                    {
                        return (processor_name.GetValue("ProcessorNameString")).ToString();
                    }
                }
            }
            catch { }
            // This fallback is a number, not a processor name, so the CPU column can hold either
            // kind of text.
            return Environment.ProcessorCount.ToString();
        }




        /// <summary>
        /// Create a new ApplicationDetail object.
        /// </summary>
        /// <param name="applicationDetailId">Initial value of the ApplicationDetailId property.</param>
        public static ApplicationDetail CreateApplicationDetail(global::System.Guid applicationDetailId)
        {
            // The constructor has already set a random key and the current time as LastLoginTime.
            // Only the key is replaced here.
            ApplicationDetail applicationDetail = new ApplicationDetail();
            applicationDetail.ApplicationDetailId = applicationDetailId;
            return applicationDetail;
        }
        /// <summary>
        /// There are no comments for Property ApplicationDetailId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid ApplicationDetailId
        {
            get
            {
                return _ApplicationDetailId;
            }
            set
            {
                // Only the key setter skips change notifications when the value is unchanged.
                // Every other setter reports each assignment, even when the value is the same.
                if (_ApplicationDetailId != value)
                {
                    ReportPropertyChanging("ApplicationDetailId");
                    // For value types, SetValidValue passes the value through under the given
                    // property name.
                    _ApplicationDetailId = StructuralObject.SetValidValue(value, "ApplicationDetailId");
                    ReportPropertyChanged("ApplicationDetailId");
                }
            }
        }
        private global::System.Guid _ApplicationDetailId;
        /// <summary>
        /// There are no comments for Property InstallationId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> InstallationId
        {
            get
            {
                return _InstallationId;
            }
            set
            {
                // Nullable value: null is accepted and stored as is.
                ReportPropertyChanging("InstallationId");
                _InstallationId = StructuralObject.SetValidValue(value, "InstallationId");
                ReportPropertyChanged("InstallationId");
            }
        }
        private Nullable<global::System.Guid> _InstallationId;
        /// <summary>
        /// There are no comments for Property LoginApplication in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> LoginApplication
        {
            get
            {
                return _LoginApplication;
            }
            set
            {
                ReportPropertyChanging("LoginApplication");
                _LoginApplication = StructuralObject.SetValidValue(value, "LoginApplication");
                ReportPropertyChanged("LoginApplication");
            }
        }
        private Nullable<int> _LoginApplication;
        /// <summary>
        /// There are no comments for Property ApplicationVersion in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String ApplicationVersion
        {
            get
            {
                return _ApplicationVersion;
            }
            set
            {
                ReportPropertyChanging("ApplicationVersion");
                // The true argument allows null, matching IsNullable = true on the attribute. With
                // false, a null string would be rejected.
                _ApplicationVersion = StructuralObject.SetValidValue(value, true, "ApplicationVersion");
                ReportPropertyChanged("ApplicationVersion");
            }
        }
        private global::System.String _ApplicationVersion;
        /// <summary>
        /// There are no comments for Property OS in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String OS
        {
            get
            {
                return _OS;
            }
            set
            {
                ReportPropertyChanging("OS");
                _OS = StructuralObject.SetValidValue(value, true, "OS");
                ReportPropertyChanged("OS");
            }
        }
        private global::System.String _OS;
        /// <summary>
        /// There are no comments for Property CPU in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String CPU
        {
            get
            {
                return _CPU;
            }
            set
            {
                ReportPropertyChanging("CPU");
                _CPU = StructuralObject.SetValidValue(value, true, "CPU");
                ReportPropertyChanged("CPU");
            }
        }
        private global::System.String _CPU;
        /// <summary>
        /// There are no comments for Property MachineName in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                ReportPropertyChanging("MachineName");
                _MachineName = StructuralObject.SetValidValue(value, true, "MachineName");
                ReportPropertyChanged("MachineName");
            }
        }
        private global::System.String _MachineName;
        /// <summary>
        /// There are no comments for Property WindowsUserName in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String WindowsUserName
        {
            get
            {
                return _WindowsUserName;
            }
            set
            {
                ReportPropertyChanging("WindowsUserName");
                _WindowsUserName = StructuralObject.SetValidValue(value, true, "WindowsUserName");
                ReportPropertyChanged("WindowsUserName");
            }
        }
        private global::System.String _WindowsUserName;
        /// <summary>
        /// There are no comments for Property UserId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private Nullable<global::System.Guid> _UserId;
        /// <summary>
        /// There are no comments for Property DatabaseMode in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> DatabaseMode
        {
            get
            {
                return _DatabaseMode;
            }
            set
            {
                ReportPropertyChanging("DatabaseMode");
                _DatabaseMode = StructuralObject.SetValidValue(value, "DatabaseMode");
                ReportPropertyChanged("DatabaseMode");
            }
        }
        private Nullable<int> _DatabaseMode;
        /// <summary>
        /// There are no comments for Property TotalMemory in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> TotalMemory
        {
            get
            {
                return _TotalMemory;
            }
            set
            {
                ReportPropertyChanging("TotalMemory");
                // Holds mebibytes, as computed in LoginDetails, not bytes.
                _TotalMemory = StructuralObject.SetValidValue(value, "TotalMemory");
                ReportPropertyChanged("TotalMemory");
            }
        }
        private Nullable<global::System.Int64> _TotalMemory;
        /// <summary>
        /// There are no comments for Property AvailableMemory in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> AvailableMemory
        {
            get
            {
                return _AvailableMemory;
            }
            set
            {
                ReportPropertyChanging("AvailableMemory");
                _AvailableMemory = StructuralObject.SetValidValue(value, "AvailableMemory");
                ReportPropertyChanged("AvailableMemory");
            }
        }
        private Nullable<global::System.Int64> _AvailableMemory;
        /// <summary>
        /// There are no comments for Property LastLoginTime in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastLoginTime
        {
            get
            {
                return _LastLoginTime;
            }
            set
            {
                ReportPropertyChanging("LastLoginTime");
                // Set from DateTime.Now, so the value is local machine time with no time zone
                // offset stored.
                _LastLoginTime = StructuralObject.SetValidValue(value, "LastLoginTime");
                ReportPropertyChanged("LastLoginTime");
            }
        }
        private Nullable<global::System.DateTime> _LastLoginTime;
    }
}
