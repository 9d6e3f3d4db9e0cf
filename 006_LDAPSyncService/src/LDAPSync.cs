/*
 * Synchronises user accounts from an LDAP directory into the database behind the Fox.ORM BriroTo
 * context. ImportData loads the XML mapping, uses it to choose the directory properties to fetch
 * and the DataTable columns to fill, and turns each search result into a DataRow. UpdateSkyVisitor
 * then applies that row to a matched or new User, and all those edits are saved once after the
 * loop. When removed users are to be disabled, previously imported enabled users not matched in
 * this run are disabled in a second save. The counters are reset at the start of each import and
 * read through the properties afterwards, while TestConnectionToLDAPServer only attempts a bind.
 */
using Fox.ORM;
using FenraFen;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Data;
using System.Data.Objects;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace LDAPSyncService
{
    public class LDAPSync
    {
        // We keep tabs on how many updates, inserts and rejects we've done, in order
        // to let the user know what the results are after the import is complete.
        private int _updatedUsers = 0;
        private int _newUsers = 0;
        private int _rejectedUsers = 0;
        /// <summary>
        /// Counts records dropped by the OU include or exclude lists in ImportData; those records
        /// never reach UpdateSkyVisitor.
        /// </summary>
        private int _excludedUsers = 0;
        /// <summary>
        /// Raised in two places: by UpdateSkyVisitor when a directory account turns disabled, and
        /// by the removed-user pass at the end of ImportData, so the total mixes both causes.
        /// </summary>
        private int _disabledUsers = 0;
        private int _enabledUsers = 0;

        public int UpdatedUsers
        {
            get { return _updatedUsers; }
        }

        public int NewUsers
        {
            get { return _newUsers; }
        }

        public int RejectedUsers
        {
            get { return _rejectedUsers; }
        }

        public int ExcludedUsers
        {
            get { return _excludedUsers; }
        }

        public int DisabledUsers
        {
            get { return _disabledUsers; }
        }

        public int EnabledUsers
        {
            get { return _enabledUsers; }
        }

        public LDAPSync(bool Debug)
        {
        }

        /// <summary>
        /// Returns true only when the search, the per-record updates and every save finish without
        /// an exception. It returns false when the mapping file is missing or any exception is
        /// caught. lastSuccessDate is pasted into a whenChanged filter with "Z" appended, so it
        /// must already be in the directory's timestamp form without the zone suffix.
        /// matchManualEntries and disableRemovedUsers are passed on to UpdateSkyVisitor for every
        /// record.
        /// </summary>
        public bool ImportData(string efConnString, string lastSuccessDate = null, bool matchManualEntries = false, bool disableRemovedUsers = false)
        {
            DataTable dt = new DataTable();
            
            // TryParse below writes 0 into this variable when it fails, which is why the fallback
            // to 1000 is assigned again after the call.
            int LDAPPageSize = 1000;

            // Reset here so the counter properties show only this run's totals and not a sum
            // across calls on the same instance.
            _updatedUsers = 0;
            _rejectedUsers = 0;
            _excludedUsers = 0;
            _newUsers = 0;
            _disabledUsers = 0;
            _enabledUsers = 0;

            // Try to get the set page size

            if (!Int32.TryParse(Settings.LDAPPageSize, out LDAPPageSize)) LDAPPageSize = 1000;

            // Get the XML mapping file into memory
            // So we know what fields to read from the database
            // and what fields to read from LDAP

            Mapping ldapMapping = Settings.GetXMLMappingFile();

            // Bails out before any directory or database connection is opened, so a bad mapping
            // file costs nothing but the false result.
            if (ldapMapping == null || ldapMapping.mappings == null)
                return false;

            // Automatically add the CN field mapping
            // We need this key field for all mappings and add it here to save having
            // to edit each XML.
            // Likewise, the DN field is always a unique new field we need
            // Because it's the LDAP binding path.

            try
            {
                // The comparison is case-sensitive, so only a mapping whose ldap name is spelled
                // exactly "cn" stops this default from being added. The cn column must exist
                // because UpdateSkyVisitor reads Row["cn"] unconditionally.
                if (ldapMapping.mappings.FindIndex(delegate(Mapping.Mappings f)
                {
                    return f.ldap == "cn";
                }) < 0)
                {
                    Mapping.Mappings cnMapping = new Mapping.Mappings() { ldap = "cn", isUnique = true, id = "cn", database = "CommonName" };
                    ldapMapping.mappings.Add(cnMapping);
                }

                // The default distinguishedName mapping ensures that the attribute is requested
                // from the directory. The loop in ImportData needs it for the OU filtering and the
                // dn column.
                if (ldapMapping.mappings.FindIndex(delegate(Mapping.Mappings f)
                {
                    return f.ldap == "distinguishedName";
                }) < 0)
                {
                    Mapping.Mappings cnMapping = new Mapping.Mappings() { ldap = "distinguishedName", isUnique = true, id = "distinguishedName", database = "LDAPDN" };
                    ldapMapping.mappings.Add(cnMapping);
                }

                // Unlike the two mappings above, this one is appended without first checking for
                // an existing ou entry. The PropertiesToLoad check in the column loop keeps a
                // second "ou" from becoming a duplicate DataTable column.
                Mapping.Mappings OUMapping = new Mapping.Mappings() { ldap = "ou", id = "ou", database = "OU" };
                ldapMapping.mappings.Add(OUMapping);

                int LDAPPort = 389;
                
                // Falls back to the standard LDAP port when the setting is empty or not numeric.
                if (!Int32.TryParse(Settings.LDAPPort, out LDAPPort)) LDAPPort = 389;

                string path = string.Format("LDAP://{0}:{1}/{2}", Settings.LDAPDomain, LDAPPort, Settings.LDAPDN);
                
                // Get AD connection

                DirectoryEntry ldap = new DirectoryEntry(path, "", "", System.DirectoryServices.AuthenticationTypes.None);

                // The credentials are set after construction, replacing the empty strings passed
                // to the constructor.
                ldap.Username = Settings.LDAPUsername;
                ldap.Password = Settings.LDAPPassword;
                
                // Without this flag the entry keeps AuthenticationTypes.None from the constructor.
                if (Settings.LDAPSecureSocketLayer) ldap.AuthenticationType = AuthenticationTypes.Encryption;

                // The searcher is disposed at the end of the block, and every later step,
                // including the database work, runs inside it.
                using (DirectorySearcher search = new DirectorySearcher(ldap))
                {
                    // Time to get setup with our search

                    dt.Columns.Clear();
                    // "dn" and "enabled" are filled by ImportData itself, from distinguishedName
                    // and from IsActive, rather than copied from a property of the same name.
                    dt.Columns.Add("dn");
                    dt.Columns.Add("enabled");
                    
                    // Go through the LDAP mapping file to see what fields we're supposed to
                    // pull into the DataTable for SkyVisitor import

                    for (int pc = 0; pc < ldapMapping.mappings.Count; pc++)
                    {
                        // Skipping names already requested keeps both PropertiesToLoad and the
                        // DataTable columns unique. Adding a second column with the same name to a
                        // DataTable throws.
                        if (!search.PropertiesToLoad.Contains(ldapMapping.mappings[pc].ldap))
                        {
                            if (!string.IsNullOrEmpty(ldapMapping.mappings[pc].ldap))
                            {
                                search.PropertiesToLoad.Add(ldapMapping.mappings[pc].ldap);

                                // Only the photo column is typed as a byte array so it can hold
                                // the resized image bytes. Every other column keeps the default
                                // string type, and UpdateSkyVisitor's userphoto case casts the
                                // cell back to byte[].
                                if (ldapMapping.mappings[pc].ldap.ToLower() == "thumbnailphoto")
                                {
                                    DataColumn dc = new DataColumn (ldapMapping.mappings[pc].ldap);
                                    dc.DataType = System.Type.GetType("System.Byte[]");
                                    dt.Columns.Add(dc);
                                }
                                else dt.Columns.Add(ldapMapping.mappings[pc].ldap);
                            }
                        }
                    }

                    // Select only the records that have changed since last run 
                    // or if we've selected to disable removed users, get everyone
                    // The tester wanted all enabled and disabled users to be
                    // imported, but only updated if they're enabled LDAP users

                    if (disableRemovedUsers)
                    {
                        // Clearing the date forces the unfiltered-by-date branch below, so every
                        // account that passes the configured filters is returned. Only then can
                        // absent users be told apart from unchanged ones.
                        lastSuccessDate = null;
                    }

                    // Each entry is expected to be a complete parenthesised filter, because
                    // entries are concatenated with nothing in between.
                    List<string> LDAPFilters = Settings.LDAPFilterList;

                    // One filter is used as given, and two filters A and B become "(&AB)". With no
                    // filters and no date, Filter keeps the DirectorySearcher default of
                    // "(objectClass=*)".
                    if (lastSuccessDate == null)
                    {
                        if (LDAPFilters.Count > 0)
                        {
                            if (LDAPFilters.Count > 1) search.Filter = "(&" + string.Join("", LDAPFilters.ToArray()) + ")";
                            else search.Filter = LDAPFilters[0];
                        }
                    }
                    else
                    {
                        // With a date, the whenChanged clause is ANDed onto the configured
                        // filters. Without filters it becomes the whole filter, for example
                        // "(whenChanged>=<date>Z)".
                        if (LDAPFilters.Count > 0) search.Filter = "(&" + string.Join("", LDAPFilters.ToArray()) + "(whenChanged>=" + lastSuccessDate + "Z))";
                        else search.Filter = "(whenChanged>=" + lastSuccessDate + "Z)";
                    }

                    search.SearchScope = Settings.LDAPSearchScope;
                    // A page size above zero makes the searcher request results in pages of this
                    // many entries instead of stopping at the server's size limit.
                    search.PageSize = LDAPPageSize;

                    Settings.LogMessage(3, "LDAP Search Scope is " + search.SearchScope.ToString(), System.Diagnostics.EventLogEntryType.Information);

                    // If we're going to disable users, we need to store a list of records in our
                    // source LDAP that exist in our database for comparison when the sync completes

                    List<Guid> excludedUserId = new List<Guid>();
                    // This is a snapshot of every enabled user linked to an LDAPHistory row, taken
                    // before this run changes anything. A user with several history rows appears
                    // once per row.
                    List<Guid> importedUserId = new List<Guid>();

                    // This short-lived context is disposed before the main update context is
                    // created, so the snapshot cannot see entities added during this run.
                    using (Fox.ORM.BriroTo db = new Fox.ORM.BriroTo(efConnString))
                    {
                        importedUserId = (from i in db.LDAPHistories
                                          join u in db.Users on i.UserID equals u.UserId
                                          where u.IsEnabled == true
                                          select i.UserID).ToList();
                    }

                    // Let's fire the search as configured

                    using (System.DirectoryServices.SearchResultCollection src = search.FindAll())
                    {
                        // Lists the DataTable column names, which follow the mapping plus the two
                        // fixed columns, for diagnostic logging at level 3.
                        StringBuilder sb = new StringBuilder();

                        foreach (DataColumn dr in dt.Columns)
                            sb.Append(dr.ToString() + ", ");

                        Settings.LogMessage(3, "The column names successfully taken from LDAP are " + sb, System.Diagnostics.EventLogEntryType.Information);

                        Settings.LogMessage(2, "Found " + src.Count + " new or changed records", System.Diagnostics.EventLogEntryType.Information);

                        // Counts down once per record that reaches UpdateSkyVisitor. Records
                        // skipped for OU or a missing cn do not decrement it, so the progress
                        // message every 1000 records can stop above zero.
                        int remaining = src.Count;

                        // SkyVisitor 3.x uses EF to database access
                        using (Fox.ORM.BriroTo db = new Fox.ORM.BriroTo(efConnString))
                        {
                            foreach (SearchResult r in src)
                            {
                                // Whether or not this user is currently enabled in LDAP
                                Boolean enabled = true;

                                // Check as to whether the imported user is active or not
                                DirectoryEntry resDE = r.GetDirectoryEntry();
                                // Without a directory entry the record is treated as enabled.
                                // Otherwise IsActive decides from userAccountControl.
                                if (resDE != null)
                                    enabled = IsActive(resDE);

                                DataRow dr = dt.NewRow();

                                dr["enabled"] = enabled;

                                // Start mapping the SkyVisitor data values

                                if (r.Properties["distinguishedName"] != null && r.Properties["distinguishedName"].Count > 0)
                                {
                                    // The DN is lower-cased and split on commas. For example,
                                    // "CN=Ann Lee,OU=Sales,DC=corp" gives "cn=ann lee", "ou=sales"
                                    // and "dc=corp". An include or exclude entry only matches when
                                    // it equals one whole element, so list entries must be
                                    // lower-case RDNs such as "ou=sales".
                                    List<string> OUFiltered = new List<string> (r.Properties["distinguishedName"][0].ToString().ToLower().Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries));
                                    Boolean OUIncludeSet = true;

                                    // The include list takes precedence. The exclude list is
                                    // consulted only when no include list is configured.
                                    if (Settings.LDAPOUToIncludeList.Count > 0)
                                    {
                                        OUIncludeSet = Settings.LDAPOUToIncludeList.Any(x => OUFiltered.Contains(x));

                                        if (!OUIncludeSet)
                                        {
                                            _excludedUsers++;
                                            Settings.LogMessage(3, r.Properties["distinguishedName"][0].ToString() + " Excluded by included OU", System.Diagnostics.EventLogEntryType.Information);
                                            continue;
                                        }
                                    }
                                    else if (Settings.LDAPOUToExcludeList.Count > 0)
                                    {
                                        OUIncludeSet = !Settings.LDAPOUToExcludeList.Any(x => OUFiltered.Contains(x));

                                        if (!OUIncludeSet)
                                        {
                                            _excludedUsers++;
                                            Settings.LogMessage(3, r.Properties["distinguishedName"][0].ToString() + " Excluded by excluded OU", System.Diagnostics.EventLogEntryType.Information);
                                            continue;
                                        }
                                    }

                                    // When the result has no distinguishedName, the dn cell stays
                                    // DBNull, and UpdateSkyVisitor later writes an empty LDAPDN
                                    // into history rows.
                                    dr["dn"] = r.Properties["distinguishedName"][0];
                                }

                                // A record without cn is logged and skipped without touching any
                                // counter, because both the history lookup and the name fallback
                                // in UpdateSkyVisitor depend on it.
                                if (r.Properties["cn"] != null && r.Properties["cn"].Count > 0)
                                {
                                    dr["cn"] = r.Properties["cn"][0];
                                }
                                else
                                {
                                    Settings.LogMessage(1, "cn is not present", System.Diagnostics.EventLogEntryType.Information);
                                    continue;
                                }

                                // Copies only the first value of each returned property that has a
                                // matching column, so a multi-valued attribute contributes just
                                // its first entry.
                                foreach (string rp in r.Properties.PropertyNames)
                                {
                                    ResultPropertyValueCollection rpv = r.Properties[rp];

                                    try
                                    {
                                        if (dt.Columns.Contains(rp.ToString()))
                                        {
                                            if (rp.ToLower() == "thumbnailphoto")
                                            {
                                                // The photo bytes pass through
                                                // ImageHelper.ResizeImgBytes with the value 113
                                                // before being stored in the byte-array column.
                                                dr[rp] = ImageHelper.ResizeImgBytes((Byte[])rpv[0], 113);
                                            }
                                            else
                                            {
                                                dr[rp] = rpv[0].ToString();
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure on one property is logged and the loop moves
                                        // on, so the record is still processed with that cell left
                                        // empty.
                                        Settings.LogMessage(2, "Error in LDAP() row " + e.ToString(), System.Diagnostics.EventLogEntryType.Information);
                                    }
                                }

                                // The value stays null unless UpdateSkyVisitor matches the record
                                // to a user through LDAPHistory. Manual name matches, new users
                                // and rejected records leave it null.
                                Guid? ExistingUserId = null;

                                UpdateSkyVisitor(dt.Columns, dr, ldapMapping.mappings, matchManualEntries, disableRemovedUsers, db, ref ExistingUserId);

                                remaining--;

                                if (remaining > 0 && remaining % 1000 == 0)
                                    Settings.LogMessage(2, remaining.ToString() + " Records left to import", System.Diagnostics.EventLogEntryType.Information);

                                // excludedUserId collects those snapshot users that this run
                                // matched again. The disable pass treats them as still present in
                                // the directory.
                                if (ExistingUserId != null)
                                {
                                    if (importedUserId.Contains(ExistingUserId.Value))
                                    {
                                        excludedUserId.Add(ExistingUserId.Value);
                                    }
                                }
                            }

                            Settings.LogMessage(3, @"Saving changes to SkyVisitor", System.Diagnostics.EventLogEntryType.Information);
                            
                            db.SaveChanges();
                        }

                        // This pass only runs after the main context has saved, so its separate
                        // context reads the already-updated users.
                        if (disableRemovedUsers)
                        {
                            // The hash set gives constant-time lookups while the snapshot list is
                            // scanned.
                            HashSet<Guid> excludedIDs = new HashSet<Guid>(excludedUserId.Select(u => u)); // List isn't searchable enough to compare the two sets accurately, so hash

                            // These are snapshot users not matched in this run. Besides accounts
                            // absent from the search, this also includes anyone skipped for OU,
                            // missing cn or a blank name, because ExistingUserId was never set for
                            // them.
                            List<Guid> RemovedUserIds = (from e in importedUserId
                                                         where !excludedIDs.Contains(e)
                                                         select e).ToList();

                            if (RemovedUserIds != null && RemovedUserIds.Count > 0)
                            {
                                using (Fox.ORM.BriroTo db = new Fox.ORM.BriroTo(efConnString))
                                {
                                    // Only users that still exist are loaded. Ids without a
                                    // matching User row are silently dropped and not counted.
                                    List<User> RemovedUsers = db.Users.Where(u => RemovedUserIds.Contains(u.UserId)).ToList();

                                    foreach (User rebUser in RemovedUsers)
                                    {
                                        _disabledUsers++;

                                        Settings.LogMessage(3, "Disabling Removed Imported SkyVisitor User: " + rebUser.FullName, System.Diagnostics.EventLogEntryType.Information);

                                        rebUser.IsEnabled = false;
                                    }

                                    db.SaveChanges();
                                }
                            }
                        }
                    }
                }

                // Reached only when both saves and the whole search loop completed without
                // throwing.
                return true;

            }
            catch (DirectoryOperationException de)
            {
                Settings.LogMessage(1, "Invalid root DN / search filter", System.Diagnostics.EventLogEntryType.Information);
                Settings.LogMessage(3, de.Message, System.Diagnostics.EventLogEntryType.Information);
            }
            catch (System.DirectoryServices.Protocols.LdapException le)
            {
                Settings.LogMessage(1, "Invalid password", System.Diagnostics.EventLogEntryType.Information);
                Settings.LogMessage(3, le.Message, System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                // Any other failure, including those from the database saves, is logged with its
                // message and any inner message at level 3. The method then falls through to
                // return false.
                Settings.LogMessage(3, ex.Message, System.Diagnostics.EventLogEntryType.Information);

                if (ex.InnerException != null) Settings.LogMessage(3, ex.InnerException.Message, System.Diagnostics.EventLogEntryType.Information);                
            }

            return false;
        }

        /// <summary>
        /// Returns true unless bit 0x0002 (account disabled) is set in userAccountControl. An entry
        /// with a null NativeGuid counts as inactive. An entry without the attribute counts as
        /// active; otherwise the cast assumes it holds an int.
        /// </summary>
        private bool IsActive(DirectoryEntry de)
        {
            if (de.NativeGuid == null)
                return false;

            if (de.Properties["userAccountControl"].Value == null)
                return true;

            int flags = (int)de.Properties["userAccountControl"].Value;

            // For example, a flags value of 514 gives 514 & 2 = 2, so the account is inactive. A
            // value of 512 gives 0, so it is active.
            if (!Convert.ToBoolean(flags & 0x0002))
                return true;
            else
                return false;
        }

        // Take an LDAP Directory Row, compare it to the ORM User and UserGroups
        // Update the User and assigned UserGroups
        // We do this to allow the login form to operate from a local database
        // Alternatively we could use the LDAP login to authenticate, but this
        // could impact the site WAN badly.

        public bool UpdateSkyVisitor(System.Data.DataColumnCollection Columns, DataRow Row, List<Mapping.Mappings> Mappings, bool MatchManualEntries, bool disableRemovedUsers, BriroTo db, ref Guid? ExistingUserId)
        {
            // Works on a single row and leaves saving to the caller's context. First it derives
            // the names and rejects blanks. It then finds the user through LDAPHistory, an
            // optional exact name match, or a new User seeded from the template. Each non-empty
            // mapped column is applied, and UpdatesMatch records whether anything changed. A new
            // user is added to the context only when UpdatesMatch ends false. Every path returns
            // true, so callers learn about rejections only from the counter and the log.
            LDAPHistory ldapHistory;
            User u = null;
            Boolean NewUser = false;
            Boolean UpdatesMatch = true;
            ObjectSet<Title> titles = db.Titles;

            // Truncated to 250 to match the length used for CommonName when history rows are
            // written, so the lookup below compares like with like.
            string commonName = Truncate(Row["cn"].ToString(), 250);
            string firstName = string.Empty;
            string lastName = string.Empty;

            if (Row.Table.Columns.Contains("givenname"))
            {
                // A non-empty first name gets one trailing space. For example, "Ann" becomes "Ann
                // " (at most 50 characters), so "firstName + lastName" reads "Ann Lee" in the
                // logs. The comparisons against stored users at 472 and 492 also use this spaced
                // form.
                firstName = Truncate(Row["givenname"].ToString(), 49).Trim();        
                if (firstName != "") firstName += " ";
            }

            if (Row.Table.Columns.Contains("sn")) lastName = Truncate(Row["sn"].ToString(), 50);

            // Only when neither givenname nor sn yields anything is the common name split into
            // parts by User.SplitUserFullName.
            if (firstName == string.Empty && lastName == string.Empty)
            {
                if (Row.Table.Columns.Contains("cn"))
                {
                    Fox.ORM.UserNamePart name = Fox.ORM.User.SplitUserFullName(commonName);

                    firstName = Truncate(name.FirstName, 49).Trim();
                    if (firstName != "") firstName += " ";

                    lastName = Truncate(name.LastName, 50);
                }
            }

            // The record is rejected before any lookup, so ExistingUserId stays null for it.
            if (firstName == string.Empty && lastName == string.Empty)
            {
                _rejectedUsers++;

                Settings.LogMessage(2, @"CN: " + Row["cn"].ToString() + @" FirstName and LastName cannot be blank", System.Diagnostics.EventLogEntryType.Information);

                return true;
            }

            // Find any existing SkyVisitor users

            ldapHistory = db.LDAPHistories.Where(x => x.CommonName == commonName).FirstOrDefault();

            if (ldapHistory != null)
            {
                u = db.Users.Where(x => x.UserId == ldapHistory.UserID).FirstOrDefault();

                // A history row pointing at a missing user counts as a rejection, and neither a
                // new user nor a new history row is created.
                if (u == null)
                {
                    _rejectedUsers++;

                    Settings.LogMessage(2, "Error finding SkyVisitor user ID " + ldapHistory.UserID.ToString(), System.Diagnostics.EventLogEntryType.Information);

                    return true;
                }
                else
                {
                    ExistingUserId = u.UserId;
                }

                // Existing users always take the directory's names, whatever the firstname or
                // lastname mappings' allowupdate flags say. The switch cases for those names below
                // do nothing.
                if (u.FirstName != firstName)
                {
                    u.FirstName = firstName;

                    UpdatesMatch = false;
                }

                if (u.LastName != lastName)
                {
                    u.LastName = lastName;

                    UpdatesMatch = false;
                }
            }
            else
            {
                // New LDAP entry - has the SKyVisitor User already been created?

                if (MatchManualEntries)
                {
                    // Manual matching needs an exact first name, including the trailing space, and
                    // an exact last name. On a match a history row is added at once, so the next
                    // run finds the user by common name. NewUser stays false, so allowupdate
                    // governs every mapped field for this user.
                    u = db.Users.Where(x => x.FirstName == firstName).Where(x => x.LastName == lastName).FirstOrDefault();

                    if (u != null)
                    {
                        Settings.LogMessage(3, firstName + lastName + " already in SkyVisitor", System.Diagnostics.EventLogEntryType.Information);

                        db.LDAPHistories.AddObject(new LDAPHistory() { LDAPDN = Truncate(Row["dn"].ToString(), 450), CommonName = Truncate(Row["cn"].ToString(), 250), LastUpdated = DateTime.Now, DateCreated = DateTime.Now, LDAPHistoryID = Guid.NewGuid(), UserID = u.UserId, Notes = @"Found in database" });
                    }
                    else
                    {
                        // A fresh id is generated here, and the user is only added to the context
                        // at the end if something marks a change.
                        u = new User() { UserId = Guid.NewGuid(), Created = DateTime.Now };

                        NewUser = true;
                    }
                }
                else
                {
                    u = new User() { UserId = Guid.NewGuid(), Created = DateTime.Now };

                    NewUser = true;
                }

                if (NewUser)
                {
                    // These are defaults incase the SkyVisitor User is a brand new record
                    // We will use these Site Administration -> User records.

                    if (Settings.TemplateUser != null)
                    {
                        u.TitleId = Settings.TemplateUser.TitleId;
                        u.CompanyId = Settings.TemplateUser.CompanyId;
                        u.GenderId = Settings.TemplateUser.GenderId;
                        u.DefaultVisitUserTypeId = Settings.TemplateUser.DefaultVisitUserTypeId;
                        u.HostAuthoriserUserID = Settings.TemplateUser.HostAuthoriserUserID;
                        u.VisitorAuthoriserUserID = Settings.TemplateUser.VisitorAuthoriserUserID;
                        u.IsVIP = Settings.TemplateUser.IsVIP;
                        u.IsHost = Settings.TemplateUser.IsHost;
                        u.IsHostByOthers = Settings.TemplateUser.IsHostByOthers;
                        u.IsHostWalkin = Settings.TemplateUser.IsHostWalkin;
                        u.Password = Settings.TemplateUser.Password;
                        u.ChangePassword = Settings.TemplateUser.ChangePassword;

                        foreach (Email templateEmail in Settings.TemplateUser.Emails)
                            u.AddEmail(templateEmail);

                        foreach (PhoneNumber templatePhone in Settings.TemplateUser.PhoneNumbers)
                            u.AddPhoneNumber(templatePhone);

                        foreach (UserNationality templateNat in Settings.TemplateUser.UserNationalities)
                            u.AddNationality(templateNat);

                        foreach (UserGroup userGroup in Settings.TemplateUser.UserGroups)
                        {
                            // Each group, and below each location, is looked up in this context by
                            // id, so the new user's collections hold entities tracked by db rather
                            // than the template's own instances.
                            u.UserGroups.Add(db.UserGroups.Where(ug => ug.UserGroupId == userGroup.UserGroupId).FirstOrDefault());
                        }

                        foreach (Fox.ORM.Location location in Settings.TemplateUser.UserLocations)
                        {
                            u.UserLocations.Add(db.Locations.Where(l => l.LocationId == location.LocationId).FirstOrDefault());
                        }

                        foreach (Fox.ORM.Location location in Settings.TemplateUser.HostLocations)
                        {
                            u.HostLocations.Add(db.Locations.Where(l => l.LocationId == location.LocationId).FirstOrDefault());
                        }

                        foreach (Fox.ORM.Location location in Settings.TemplateUser.SelfCheckinHostLocations)
                        {
                            u.SelfCheckinHostLocations.Add(db.Locations.Where(l => l.LocationId == location.LocationId).FirstOrDefault());
                        }

                        foreach (Fox.ORM.Location location in Settings.TemplateUser.HomeLocations)
                        {
                            u.HomeLocations.Add(db.Locations.Where(l => l.LocationId == location.LocationId).FirstOrDefault());
                        }

                        UpdatesMatch = false;
                    }

                    u.FirstName = firstName;
                    u.LastName = lastName;
                }
            }

            // Update Custom Fields
            List <CustomFieldType> customFields = CustomFieldType.GetReleventCustomFieldTypes (new List<int>() { (int) Fox.ORM.CustomFieldFunctionalArea.Visitor, (int) Fox.ORM.CustomFieldFunctionalArea.User }, Fox.ORM.CustomFieldFieldAccess.AllInclHidden, db).ToList();

            foreach (System.Data.DataColumn col in Columns)
            {
                // Key columns are skipped because they were handled above. Empty or whitespace
                // cells, DBNull included, are skipped too, so a blank directory attribute never
                // clears a stored value.
                if (col.ColumnName.ToString() == "cn") continue;
                if (col.ColumnName.ToString() == "dn") continue;
                if (col.ColumnName.ToString() == "distinguishedName") continue;
                if (string.IsNullOrEmpty(Row[col].ToString().Trim())) continue;

                // The enabled cell holds the text of a bool, "True" or "False", because the column
                // is a string column. An unparsable value leaves enabled as true. The state is
                // only synced when disableRemovedUsers is set.
                if (disableRemovedUsers && (col.ColumnName.ToString() == "enabled"))
                {
                    string enabledString = Row[col].ToString();
                    Boolean enabled = true;

                    Boolean parsedValue;
                    if (Boolean.TryParse(enabledString, out parsedValue))
                    {
                        enabled = parsedValue;
                    }

                    if (u.IsEnabled != enabled)
                    {
                        u.IsEnabled = enabled;
                        UpdatesMatch = false;

                        if (!enabled) _disabledUsers++;
                        else _enabledUsers++;

                        Settings.LogMessage(3, String.Format("SkyVisitor User {0} Enabled: {1}", u.FullName, enabled), System.Diagnostics.EventLogEntryType.Information);
                    }
                }

                // Every mapping whose ldap name equals this column name, compared
                // case-sensitively, is applied. A column mapped twice is written twice.
                foreach (Mapping.Mappings m in Mappings.Where(x => x.ldap == col.ColumnName))
                {
                    // A mapping with a customfield id writes to that custom field and never
                    // reaches the database-name switch.
                    if (m.customfield != null && m.customfield != "")
                    {
                        int customFieldTypeId;

                        // The customfield value must be the numeric CustomFieldTypeId, and other
                        // text is logged and ignored.
                        if (!int.TryParse(m.customfield, out customFieldTypeId))
                        {
                            Settings.LogMessage(3, "Custom Field not parsed: " + m.customfield, System.Diagnostics.EventLogEntryType.Information);
                            continue;
                        }

                        CustomFieldType cft = customFields.Where(cf => cf.CustomFieldTypeId == customFieldTypeId).SingleOrDefault();

                        if (cft != null)
                        {
                            String fieldValue = Row[col].ToString();
                            // Custom field values are cut to 50 characters. Changing a custom
                            // field does not clear UpdatesMatch, so on its own it does not add a
                            // new user or count as an update.
                            fieldValue = Truncate(fieldValue, 50);

                            if (fieldValue != null && fieldValue != "")
                            {
                                CustomField cf = u.CustomFields.Where(cust => cust.CustomFieldTypeId == cft.CustomFieldTypeId).SingleOrDefault();

                                if (cf != null)
                                {
                                    cf.DataValue = fieldValue;
                                }
                                else
                                {
                                    cf = new CustomField();
                                    cf.CustomFieldTypeId = cft.CustomFieldTypeId;
                                    cf.FieldType = cft.FieldType;
                                    cf.DataValue = fieldValue;
                                    u.AddCustomField(cf);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The database name is matched case-insensitively against the special
                        // cases. Anything else is treated as a User property name in the default
                        // case.
                        switch (m.database.ToLower())
                        {
                            case "email":
                                // The non-short-circuit | gives the same result as || on two
                                // bools. An existing user's field changes only when the mapping
                                // has allowupdate set, while a new user always gets it.
                                if (m.allowupdate | NewUser)
                                {
                                    // An address is only added when no identical address exists.
                                    // Existing addresses are never removed, so changed addresses
                                    // accumulate.
                                    Fox.ORM.Email dbfield = u.Emails.Where(x => x.EmailAddress == Row[col].ToString()).FirstOrDefault();
                                    if (dbfield == null)
                                    {
                                        u.AddEmail(Truncate(Row[col].ToString(), 100));
                                        UpdatesMatch = false;
                                    }
                                }                                
                                break;

                            case "login":
                                if (m.allowupdate | NewUser)
                                {
                                    // The login is reassigned through User.GetUniqueLogin whenever
                                    // allowed, and UpdatesMatch is cleared each time, even if the
                                    // value is unchanged.
                                    u.Login = User.GetUniqueLogin(Truncate(Row[col].ToString(), 250), db);
                                    UpdatesMatch = false;
                                }                                
                                break;

                            case "phonenumber":
                                if (m.allowupdate | NewUser)
                                {
                                    Fox.ORM.PhoneNumber dbfield = u.PhoneNumbers.Where(x => x.Number == Row[col].ToString()).FirstOrDefault();
                                    if (dbfield == null)
                                    {
                                        // The number is cut to 30 characters and added with an
                                        // empty second argument. Existing numbers are kept.
                                        u.AddPhoneNumber(Truncate(Row[col].ToString(), 30), "");

                                        UpdatesMatch = false;
                                    }
                                }                                
                                break;

                            // The cell is lower-cased and split on commas, and each trimmed piece
                            // is looked up. A piece with a translate entry uses its numeric id
                            // first and then its database description. Otherwise the piece is
                            // matched against location descriptions. For example, "Sales, HQ" is
                            // looked up as "sales" and "hq". Unmatched pieces are dropped.
                            case "location":
                            case "userlocation":
                                if (m.allowupdate | NewUser)
                                {                                    
                                    List<Location> locations = new List<Location>();

                                    string[] locationList = Row[col].ToString().ToLower().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                    foreach (string location in locationList)
                                    {
                                        Location dbfLocation = null;

                                        Mapping.Translate translation = m.translate.Where(t => t.ldap.ToLower() == location.Trim()).FirstOrDefault();

                                        if (translation != null)
                                        {
                                            int id;
                                            if (int.TryParse(translation.id, out id)) dbfLocation = db.Locations.Where(l => l.LocationId == id).FirstOrDefault();
                                            if (dbfLocation == null) dbfLocation = db.Locations.Where(l => l.Description.ToLower() == translation.database.ToLower()).FirstOrDefault();
                                        }
                                        else dbfLocation = db.Locations.Where(l => l.Description.ToLower() == location.Trim()).FirstOrDefault();

                                        if (dbfLocation != null) locations.Add(dbfLocation);
                                    }

                                    // The existing locations are replaced only when at least one
                                    // piece matched, and the stored set is what
                                    // Location.GetTopLevelLocations returns for the matches.
                                    if (locations.Count > 0)
                                    {
                                        u.UserLocations.Clear();

                                        foreach (Fox.ORM.Location l in Location.GetTopLevelLocations(locations, Fox.ORM.Location.All(db)))
                                        {
                                            u.UserLocations.Add(l);
                                        }

                                        UpdatesMatch = false;
                                    }
                                }                                
                                break;

                            // Same lookup and replacement as the user location case, applied to
                            // HostLocations.
                            case "hostlocation":
                                if (m.allowupdate | NewUser)
                                {
                                    List<Location> locations = new List<Location>();

                                    string[] locationList = Row[col].ToString().ToLower().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                    foreach (string location in locationList)
                                    {
                                        Location dbfLocation = null;

                                        Mapping.Translate translation = m.translate.Where(t => t.ldap.ToLower() == location.Trim()).FirstOrDefault();

                                        if (translation != null)
                                        {
                                            int id;
                                            if (int.TryParse(translation.id, out id)) dbfLocation = db.Locations.Where(l => l.LocationId == id).FirstOrDefault();
                                            if (dbfLocation == null) dbfLocation = db.Locations.Where(l => l.Description.ToLower() == translation.database.ToLower()).FirstOrDefault();
                                        }
                                        else dbfLocation = db.Locations.Where(l => l.Description.ToLower() == location.Trim()).FirstOrDefault();

                                        if (dbfLocation != null) locations.Add(dbfLocation);
                                    }

                                    if (locations.Count > 0)
                                    {
                                        u.HostLocations.Clear();

                                        foreach (Fox.ORM.Location l in Location.GetTopLevelLocations(locations, Fox.ORM.Location.All(db)))
                                        {
                                            u.HostLocations.Add(l);
                                        }

                                        UpdatesMatch = false;
                                    }
                                }                                
                                break;

                            // Same lookup and replacement as the user location case, applied to
                            // SelfCheckinHostLocations.
                            case "selfcheckinlocation":
                                if (m.allowupdate | NewUser)
                                {
                                    List<Location> locations = new List<Location>();

                                    string[] locationList = Row[col].ToString().ToLower().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                    foreach (string location in locationList)
                                    {
                                        Location dbfLocation = null;

                                        Mapping.Translate translation = m.translate.Where(t => t.ldap.ToLower() == location.Trim()).FirstOrDefault();

                                        if (translation != null)
                                        {
                                            int id;
                                            if (int.TryParse(translation.id, out id)) dbfLocation = db.Locations.Where(l => l.LocationId == id).FirstOrDefault();
                                            if (dbfLocation == null) dbfLocation = db.Locations.Where(l => l.Description.ToLower() == translation.database.ToLower()).FirstOrDefault();
                                        }
                                        else dbfLocation = db.Locations.Where(l => l.Description.ToLower() == location.Trim()).FirstOrDefault();

                                        if (dbfLocation != null) locations.Add(dbfLocation);
                                    }

                                    if (locations.Count > 0)
                                    {
                                        u.SelfCheckinHostLocations.Clear();

                                        foreach (Fox.ORM.Location l in Location.GetTopLevelLocations(locations, Fox.ORM.Location.All(db)))
                                        {
                                            u.SelfCheckinHostLocations.Add(l);
                                        }

                                        UpdatesMatch = false;
                                    }
                                }                                
                                break;
                            
                            // Same lookup and replacement as the user location case, applied to
                            // HomeLocations.
                            case "homelocation":
                                if (m.allowupdate | NewUser)
                                {
                                    List<Location> locations = new List<Location>();

                                    string[] locationList = Row[col].ToString().ToLower().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                    foreach (string location in locationList)
                                    {
                                        Location dbfLocation = null;

                                        Mapping.Translate translation = m.translate.Where(t => t.ldap.ToLower() == location.Trim()).FirstOrDefault();

                                        if (translation != null)
                                        {
                                            int id;
                                            if (int.TryParse(translation.id, out id)) dbfLocation = db.Locations.Where(l => l.LocationId == id).FirstOrDefault();
                                            if (dbfLocation == null) dbfLocation = db.Locations.Where(l => l.Description.ToLower() == translation.database.ToLower()).FirstOrDefault();
                                        }
                                        else dbfLocation = db.Locations.Where(l => l.Description.ToLower() == location.Trim()).FirstOrDefault();

                                        if (dbfLocation != null) locations.Add(dbfLocation);
                                    }

                                    if (locations.Count > 0)
                                    {
                                        u.HomeLocations.Clear();

                                        foreach (Fox.ORM.Location l in Location.GetTopLevelLocations(locations, Fox.ORM.Location.All(db)))
                                        {
                                            u.HomeLocations.Add(l);
                                        }

                                        UpdatesMatch = false;
                                    }
                                }                                
                                break;

                            case "title":
                                if (m.allowupdate | NewUser)
                                {
                                    // The title is matched by exact name against the Titles set
                                    // fetched at the start. An unknown title leaves TitleId
                                    // unchanged.
                                    Title title = titles.Where(x => x.TitleName == Row[col].ToString()).FirstOrDefault();
                                    if (title != null)
                                    {
                                        u.TitleId = title.TitleId;
                                        UpdatesMatch = false;
                                    }
                                }
                                break;

                            case "userphoto":
                                if (m.allowupdate | NewUser)
                                {
                                    // This cast relies on the column being the byte-array photo
                                    // column created in ImportData.
                                    byte[] ServerImageBytesArray = (byte[]) Row[col];
                                    if (u.UserPhoto == null) u.UserPhoto = new UserPhoto() { Photo = ServerImageBytesArray };
                                    else u.UserPhoto.Photo = ServerImageBytesArray;
                                }
                                // This assignment sits outside the allowupdate check, so any
                                // record with a photo counts as changed even when the photo is not
                                // written.
                                UpdatesMatch = false;
                                break;

                            // Names were already applied above from givenname, sn or cn, so these
                            // mappings are deliberately inert.
                            case "firstname":
                                break;

                            case "lastname":
                                break;

                            case "changepassword":
                                if (m.allowupdate | NewUser)
                                {
                                    string fileTimeString = Row[col].ToString();
                                    Boolean newChangePassword = false;

                                    // The cell holds a Windows file time as text. An empty cell or
                                    // "0" leaves ChangePassword untouched.
                                    if (!String.IsNullOrEmpty(fileTimeString) && fileTimeString != "0")
                                    {
                                        // For example, the value "0" never gets here, while any
                                        // positive count is read as 100-nanosecond intervals since
                                        // the file-time epoch in UTC.
                                        DateTime lastPasswordChange = DateTime.FromFileTimeUtc(Convert.ToInt64(fileTimeString));
                                        
                                        if (u.LastPasswordChange != null)
                                        {
                                            // A directory change newer than the stored
                                            // LastPasswordChange, or no stored value at all, sets
                                            // ChangePassword to true. Otherwise it becomes false.
                                            if (lastPasswordChange > u.LastPasswordChange) { newChangePassword = true; }
                                        }
                                        else newChangePassword = true;

                                        if (newChangePassword != u.ChangePassword)
                                        {
                                            u.ChangePassword = newChangePassword;
                                            UpdatesMatch = false;

                                            Settings.LogMessage(2, "changepassword New Setting: " + u.ChangePassword, System.Diagnostics.EventLogEntryType.Information);
                                        }
                                    }
                                }
                                break;

                            default:
                                try
                                {
                                    if (m.allowupdate | NewUser)
                                    {
                                        // The property name is taken verbatim from the mapping and
                                        // matched case-sensitively against public instance
                                        // properties of User.
                                        PropertyInfo prop = u.GetType().GetProperty(m.database, BindingFlags.Public | BindingFlags.Instance);

                                        if (null != prop && prop.CanWrite)
                                        {
                                            object o = prop.GetValue(u, null);

                                            if (o == null || o.ToString() == string.Empty)
                                            {
                                                // The raw cell object is written, a string for most
                                                // columns. If the property has a different type,
                                                // SetValue throws and the catch below logs it.
                                                prop.SetValue(u, Row[col], null);
                                                UpdatesMatch = false;
                                            }
                                            else if (o != Row[col])
                                            {
                                                prop.SetValue(u, Row[col], null);
                                                UpdatesMatch = false;
                                            }
                                            else
                                            {
                                                // same value
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // The record keeps being processed when the mapping
                                            // names no writable User property. Only the log notes
                                            // it.
                                            Settings.LogMessage(2, "Column not found for DN: " + Row["dn"].ToString() + " columnname " + col.ColumnName, System.Diagnostics.EventLogEntryType.Information);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Settings.LogMessage(2, "Error finding database field for ColumnName: " + col.ColumnName, System.Diagnostics.EventLogEntryType.Information);
                                    Settings.LogMessage(3, "Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Information);
                                }
                                break;
                        }
                    }
                }
            }

            // UpdatesMatch is false when any tracked field changed. Only then is a new user added
            // with its history row, or an existing one counted as updated.
            if (!UpdatesMatch)
            {
                if (NewUser)
                {
                    db.Users.AddObject(u);
                    _newUsers++;

                    Settings.LogMessage(3, @"New user " + firstName + lastName + @" created in SkyVisitor", System.Diagnostics.EventLogEntryType.Information);

                    // The history row links this common name to the new user, which lets the next
                    // run find it through the lookup at 453.
                    db.LDAPHistories.AddObject(new LDAPHistory() { LDAPDN = Truncate(Row["dn"].ToString(), 450), CommonName = Truncate(Row["cn"].ToString(), 250), LastUpdated = DateTime.Now, DateCreated = DateTime.Now, LDAPHistoryID = Guid.NewGuid(), UserID = u.UserId });

                }
                else
                {
                    _updatedUsers++;

                    Settings.LogMessage(3, @"Updated SkyVisitor user " + u.FullName, System.Diagnostics.EventLogEntryType.Information);
                }
            }
            else
            {
                // This also covers manually matched users with no field changes, even though a
                // history row was added for them above.
                Settings.LogMessage(3, @"No changes to SkyVisitor user " + u.FullName, System.Diagnostics.EventLogEntryType.Information);
            }

            return true;
        }

        public string excludedOULDAPQueryBuilder(string excludedOU)
        {
            // Wraps the argument in a negation. For example, "(ou=Temp)" gives "(!(ou=Temp))",
            // which can be ANDed into a search filter.
            return "(!" + excludedOU + ")";
        }

        /// <summary>
        /// Binds with Basic authentication and reports the outcome on the console. It returns true
        /// on a successful bind and false on an LdapException or DirectoryOperationException, while
        /// any other exception propagates to the caller.
        /// </summary>
        public Boolean TestConnectionToLDAPServer()
        {
            int LDAPPort = 389;

            if (!Int32.TryParse(Settings.LDAPPort, out LDAPPort)) LDAPPort = 389;

            var ldapCon = new LdapConnection(new LdapDirectoryIdentifier(Settings.LDAPDomain, LDAPPort));

            using (ldapCon)
            {
                try
                {
                    ldapCon.AuthType = AuthType.Basic;

                    int LDAPVersion;
                    // Protocol version 2 is used when the LDAPVersion setting is empty or not
                    // numeric.
                    if (!Int32.TryParse(Settings.LDAPVersion, out LDAPVersion)) LDAPVersion = 2;

                    ldapCon.SessionOptions.ProtocolVersion = LDAPVersion;

                    var credential = new NetworkCredential(Settings.LDAPUsername, Settings.LDAPPassword);

                    // Bind is the actual test. It throws on an unreachable server or rejected
                    // credentials, and nothing else is queried.
                    ldapCon.Bind(credential);

                    Console.WriteLine("LDAP connection Successful\n");                    
                }
                catch (LdapException e)
                {
                    Console.WriteLine("Invalid server address or password\n" + e.Message.ToString());
                    Console.WriteLine("Error Code: {0}", e.ErrorCode);
                    // The path is rebuilt only for the message, and the password is printed as
                    // asterisks rather than its configured value.
                    string path = string.Format("LDAP://{0}:{1}/{2}", Settings.LDAPDomain, LDAPPort, Settings.LDAPDN);
                    Console.WriteLine("Credentials Used:\nAD Server: {0}\nAD Username: {1}\nAD Password: {2}", path, Settings.LDAPUsername, "********");
                    return false;
                }
                catch (DirectoryOperationException e)
                {
                    Console.WriteLine("Invalid username\n" + e.Message.ToString());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for null or empty input and the input unchanged for a negative
        /// limit. Otherwise it keeps the first maxLength characters, so Truncate("abcdef", 4) gives
        /// "abcd".
        /// </summary>
        private string Truncate(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            if (maxLength < 0) return value;

            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }


    }
}
