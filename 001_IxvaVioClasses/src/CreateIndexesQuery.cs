/*
 * Supplies fixed T-SQL text for database setup as lists of strings that other code executes;
 * nothing here opens a connection or runs SQL. Queries returns guarded CREATE NONCLUSTERED INDEX
 * statements. Constraints returns foreign keys re-created as drop, unchecked add and disable
 * steps. CreateQueriesDbAccess returns statements for the compatibility level, the database owner
 * and the sa login, built around a password the caller passes in. Each member builds a new List on
 * every call, so no state is shared and a caller may change what it receives; the constraint and
 * login entries depend on being run in list order.
 */
using System;
using System.Collections.Generic;

namespace IxvaVio.Classes
{
    /// <summary>
    /// Static holder with no fields. Each member returns a List rather than one script, so a caller
    /// can run the statements one at a time.
    /// </summary>
    public static class CreateIndexesQuery
    {
        /// <summary>
        /// Index script list: one self-guarded statement per index, touching tables from Visit and
        /// Company through VisitUserDate and IssuableItemIssue.
        /// </summary>
        public static List<string> Queries
        {
            get
            {
                // A fresh list on every get, so adding to or clearing the returned list never
                // changes what the next caller sees.
                List<string> q = new List<string>();
                
                // Pattern shared by every entry below: the IF NOT EXISTS looks up sys.indexes by
                // the table's object id and the index name, so running the list again skips
                // indexes already present. Because the guard matches on name only and
                // DROP_EXISTING is OFF, changing the key column of an entry has no effect on a
                // database that already has an index of that name. If the table is absent,
                // OBJECT_ID yields NULL, the lookup finds no row and the CREATE then fails on the
                // missing table. FILLFACTOR = 90 leaves about 10% free space in each leaf page,
                // and ONLINE = OFF holds a table lock while the index builds. Date is stored DESC,
                // newest first.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Visit]') AND name = N'IX_Visit_Date')
                        CREATE NONCLUSTERED INDEX [IX_Visit_Date] ON [dbo].[Visit] 
                        (
	                        [Date] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // Company rows keyed by Name, ascending, with the same options as every other
                // entry.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Company]') AND name = N'IX_Company_Name')
                        CREATE NONCLUSTERED INDEX [IX_Company_Name] ON [dbo].[Company] 
                        (
	                        [Name] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Although its name begins with FK_, this is an ordinary nonclustered index on
                // ParentLocationId; it adds no foreign-key rule.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Location]') AND name = N'FK_Location')
                        CREATE NONCLUSTERED INDEX [FK_Location] ON [dbo].[Location] 
                        (
	                        [ParentLocationId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // Single-column index on IsEnabled. It is not combined with ParentLocationId
                // above, so each of the two serves lookups on its own column.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Location]') AND name = N'IX_Location_IsEnabled')
                        CREATE NONCLUSTERED INDEX [IX_Location_IsEnabled] ON [dbo].[Location] 
                        (
	                        [IsEnabled] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // IssuableItemCategory gets two separate indexes, on IsEnabled here and on
                // LocationId next, each with its own guard.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItemCategory]') AND name = N'IX_IssuableItemCategory_IsEnabled')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItemCategory_IsEnabled] ON [dbo].[IssuableItemCategory] 
                        (
	                        [IsEnabled] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // LocationId index for IssuableItemCategory; Badge, Resource and VisitUserType
                // below get the same kind of LocationId index.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItemCategory]') AND name = N'IX_IssuableItemCategory_LocationId')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItemCategory_LocationId] ON [dbo].[IssuableItemCategory] 
                        (
	                        [LocationId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Badge indexed by BadgeTypeId ascending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Badge]') AND name = N'IX_Badge_BadgeTypeId')
                        CREATE NONCLUSTERED INDEX [IX_Badge_BadgeTypeId] ON [dbo].[Badge] 
                        (
	                        [BadgeTypeId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // The name starts with "Ix" rather than "IX". Guard and CREATE use the same
                // spelling, so the check always finds this index's own earlier run.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Badge]') AND name = N'Ix_Badge_LocationId')
                        CREATE NONCLUSTERED INDEX [Ix_Badge_LocationId] ON [dbo].[Badge] 
                        (
	                        [LocationId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                
                // Resource indexed on LocationId only.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Resource]') AND name = N'IX_Resource_LocationId')
                        CREATE NONCLUSTERED INDEX [IX_Resource_LocationId] ON [dbo].[Resource] 
                        (
	                        [LocationId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");
                
                // IsEnabled here is kept DESC, unlike the ascending IsEnabled indexes on Location
                // and IssuableItemCategory.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserType]') AND name = N'IX_VisitUserType_IsEnabled')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserType_IsEnabled] ON [dbo].[VisitUserType] 
                        (
	                        [IsEnabled] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // Second VisitUserType index, on LocationId ascending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserType]') AND name = N'IX_VisitUserType_LocationId')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserType_LocationId] ON [dbo].[VisitUserType] 
                        (
	                        [LocationId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // VisitNote rows indexed by their VisitId.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitNote]') AND name = N'IX_VisitNote_VisitId')
                        CREATE NONCLUSTERED INDEX [IX_VisitNote_VisitId] ON [dbo].[VisitNote] 
                        (
	                        [VisitId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // BadgeId indexes on two tables follow: VisitUserTypeDaySetting here and
                // VisitUserPass next.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserTypeDaySetting]') AND name = N'IX_VisitUserTypeDaySetting_BadgeId')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserTypeDaySetting_BadgeId] ON [dbo].[VisitUserTypeDaySetting] 
                        (
	                        [BadgeId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // First of three VisitUserPass indexes; each carries its own name and guard, so
                // any one can be present without the others.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserPass]') AND name = N'IX_VisitUserPass_BadgeId')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserPass_BadgeId] ON [dbo].[VisitUserPass] 
                        (
	                        [BadgeId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Whatever the name suggests, the key of this index is VisitUserPassId,
                // descending. Because the guard tests only the name, editing the column here does
                // not rebuild the index where it already exists.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserPass]') AND name = N'IX_VisitUserPass_ExpiryTime')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserPass_ExpiryTime] ON [dbo].[VisitUserPass] 
                        (
	                        [VisitUserPassId] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // VisitUserPass IsEnabled, descending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserPass]') AND name = N'IX_VisitUserPass_IsEnabled')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserPass_IsEnabled] ON [dbo].[VisitUserPass] 
                        (
	                        [IsEnabled] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Start of seven User indexes (CompanyId, FirstName, IsEnabled, LastName, Login,
                // Password), each a separate single-column index rather than one composite key.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[User]') AND name = N'IX_User_CompanyId')
                        CREATE NONCLUSTERED INDEX [IX_User_CompanyId] ON [dbo].[User] 
                        (
	                        [CompanyId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // FirstName and LastName are indexed separately, so a search on both columns has
                // two single-column indexes to choose from.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[User]') AND name = N'IX_User_FirstName')
                        CREATE NONCLUSTERED INDEX [IX_User_FirstName] ON [dbo].[User] 
                        (
	                        [FirstName] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // User IsEnabled kept DESC.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[User]') AND name = N'IX_User_IsEnabled')
                        CREATE NONCLUSTERED INDEX [IX_User_IsEnabled] ON [dbo].[User] 
                        (
	                        [IsEnabled] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // LastName ascending, the counterpart of the FirstName index above.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[User]') AND name = N'IX_User_LastName')
                        CREATE NONCLUSTERED INDEX [IX_User_LastName] ON [dbo].[User] 
                        (
	                        [LastName] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Login column, ascending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[User]') AND name = N'IX_User_Login')
                        CREATE NONCLUSTERED INDEX [IX_User_Login] ON [dbo].[User] 
                        (
	                        [Login] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Password column, ascending, like the Login index before it.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[User]') AND name = N'IX_User_Password')
                        CREATE NONCLUSTERED INDEX [IX_User_Password] ON [dbo].[User] 
                        (
	                        [Password] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Email rows indexed by UserId; PhoneNumber and UserNote below get the same kind
                // of UserId index.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Email]') AND name = N'IX_Email_UserId')
                        CREATE NONCLUSTERED INDEX [IX_Email_UserId] ON [dbo].[Email] 
                        (
	                        [UserId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // IsMain stored DESC on PhoneNumber.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[PhoneNumber]') AND name = N'IX_PhoneNumber_IsMain')
                        CREATE NONCLUSTERED INDEX [IX_PhoneNumber_IsMain] ON [dbo].[PhoneNumber] 
                        (
	                        [IsMain] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // PhoneNumber indexed by UserId ascending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[PhoneNumber]') AND name = N'IX_PhoneNumber_UserId')
                        CREATE NONCLUSTERED INDEX [IX_PhoneNumber_UserId] ON [dbo].[PhoneNumber] 
                        (
	                        [UserId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Second IssuableItem index in the list is on IssuableItemCategoryId; a
                // Description index is added near the end.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItem]') AND name = N'IX_IssuableItem_IsEnabled')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItem_IsEnabled] ON [dbo].[IssuableItem] 
                        (
	                        [IsEnabled] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Links IssuableItem rows to their category column.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItem]') AND name = N'IX_IssuableItem_IssuableItemCategoryId')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItem_IssuableItemCategoryId] ON [dbo].[IssuableItem] 
                        (
	                        [IssuableItemCategoryId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // UserPhoto ordered by Updated descending, most recent first in the index.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[UserPhoto]') AND name = N'IX_UserPhoto_Updated')
                        CREATE NONCLUSTERED INDEX [IX_UserPhoto_Updated] ON [dbo].[UserPhoto] 
                        (
	                        [Updated] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // UserNote gets NoteTypeId here and UserId next as two independent indexes.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[UserNote]') AND name = N'IX_UserNote_NoteTypeId')
                        CREATE NONCLUSTERED INDEX [IX_UserNote_NoteTypeId] ON [dbo].[UserNote] 
                        (
	                        [NoteTypeId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // UserNote UserId ascending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[UserNote]') AND name = N'IX_UserNote_UserId')
                        CREATE NONCLUSTERED INDEX [IX_UserNote_UserId] ON [dbo].[UserNote] 
                        (
	                        [UserId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // Named like a foreign key, but this is a nonclustered index on
                // UserLocation.LocationId only.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[UserLocation]') AND name = N'FK_UserLocation')
                        CREATE NONCLUSTERED INDEX [FK_UserLocation] ON [dbo].[UserLocation] 
                        (
	                        [LocationId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // Two VisitUser flag indexes, IsHost then IsOnSite, both DESC.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUser]') AND name = N'IX_VisitUser_IsHost')
                        CREATE NONCLUSTERED INDEX [IX_VisitUser_IsHost] ON [dbo].[VisitUser] 
                        (
	                        [IsHost] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // IsOnSite descending on VisitUser.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUser]') AND name = N'IX_VisitUser_IsOnSite')
                        CREATE NONCLUSTERED INDEX [IX_VisitUser_IsOnSite] ON [dbo].[VisitUser] 
                        (
	                        [IsOnSite] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // VisitEvent gets Time (descending) and Type (ascending) as separate indexes.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitEvent]') AND name = N'IX_VisitEvent_Time')
                        CREATE NONCLUSTERED INDEX [IX_VisitEvent_Time] ON [dbo].[VisitEvent] 
                        (
	                        [Time] DESC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // VisitEvent Type ascending.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitEvent]') AND name = N'IX_VisitEvent_Type')
                        CREATE NONCLUSTERED INDEX [IX_VisitEvent_Type] ON [dbo].[VisitEvent] 
                        (
	                        [Type] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // VisitUserNote indexed by VisitUserId.
                q.Add(@"  IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserNote]') AND name = N'IX_VisitUserNote_VisitUserId')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserNote_VisitUserId] ON [dbo].[VisitUserNote] 
                        (
	                        [VisitUserId] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // From here the entries start with one leading space instead of two and use
                // different indentation; SQL Server ignores that whitespace. VisitUserDate gets
                // separate ExpectedTime and EndTime indexes.
                q.Add(@" IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserDate]') AND name = N'IX_VisitUserDate_ExpectedTime')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserDate_ExpectedTime] ON [dbo].[VisitUserDate]
                        (
                            [ExpectedTime] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // EndTime ascending on VisitUserDate, separate from ExpectedTime.
                q.Add(@" IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[VisitUserDate]') AND name = N'IX_VisitUserDate_EndTime')
                        CREATE NONCLUSTERED INDEX [IX_VisitUserDate_EndTime] ON [dbo].[VisitUserDate]
                        (
                            [EndTime] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // IssuableItemIssue gets StartTime and EndTime indexes as two single-column keys.
                q.Add(@" IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItemIssue]') AND name = N'IX_IssuableItemIssue_StartTime')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItemIssue_StartTime] ON [dbo].[IssuableItemIssue]
                        (
                            [StartTime] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // EndTime ascending on IssuableItemIssue.
                q.Add(@" IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItemIssue]') AND name = N'IX_IssuableItemIssue_EndTime')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItemIssue_EndTime] ON [dbo].[IssuableItemIssue]
                        (
                            [EndTime] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");

                // Third IssuableItem index, on Description ascending, guarded by name like the
                // rest.
                q.Add(@" IF NOT EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[IssuableItem]') AND name = N'IX_IssuableItem_Description')
                        CREATE NONCLUSTERED INDEX [IX_IssuableItem_Description] ON [dbo].[IssuableItem]
                        (
                            [Description] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 90) ON [PRIMARY]");


                // The entries do not depend on each other, so a failure in one leaves the others
                // free to run if the caller continues.
                return q;
            }
        }

        /// <summary>
        /// Foreign-key script list. Each constraint comes as a DROP, then an ADD WITH NOCHECK, then
        /// a NOCHECK CONSTRAINT, and the three must run in that order.
        /// </summary>
        public static List<string> Constraints
        {
            get
            {
                // Built fresh per call, like Queries.
                List<string> q = new List<string>();

                // The DROP has no existence guard, so it needs FK_CustomField_Company to exist
                // already; otherwise this statement raises an error. It must come before the ADD
                // because a constraint name can be used only once.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_Company] ");

                // WITH NOCHECK adds the key without checking rows already in CustomField. NOT FOR
                // REPLICATION keeps the key from being enforced on changes made by replication
                // agents.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_Company] FOREIGN KEY([GuidId])
                            REFERENCES [dbo].[Company] ([CompanyId]) NOT FOR REPLICATION ");

                // Disables the new key, so later inserts and updates to CustomField are not
                // checked against Company either. The constraint remains as schema metadata only.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_Company] ");

                // Same drop, add, disable triple for the Location link, which uses the IntId
                // column rather than GuidId.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_Location] ");

                // IntId references Location.LocationId, unchecked and not for replication.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_Location] FOREIGN KEY([IntId])
                            REFERENCES [dbo].[Location] ([LocationId]) NOT FOR REPLICATION ");

                // Leaves FK_CustomField_Location disabled, like the Company key.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_Location] ");

                // GuidId also feeds this User key and the Visit, VisitUser, VisitUserDate and
                // VisitEvent keys below. While enabled, all of these keys would require every
                // GuidId value to be present in each referenced table at once. The NOCHECK step
                // after each ADD removes that requirement.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_User] ");

                // GuidId to User.UserId, unchecked.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_User] FOREIGN KEY([GuidId])
                            REFERENCES [dbo].[User] ([UserId]) NOT FOR REPLICATION ");

                // Disabled straight after being added.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_User] ");

                // Visit triple on the same GuidId column.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_Visit] ");

                // References Visit.VisitId with NOCHECK and NOT FOR REPLICATION.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_Visit] FOREIGN KEY([GuidId])
                            REFERENCES [dbo].[Visit] ([VisitId]) NOT FOR REPLICATION ");

                // Disabled, so GuidId values need not exist in Visit.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_Visit] ");


                // VisitUser triple, again on GuidId.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_VisitUser] ");

                // References VisitUser.VisitUserId, unchecked.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_VisitUser] FOREIGN KEY([GuidId])
                            REFERENCES [dbo].[VisitUser] ([VisitUserId]) NOT FOR REPLICATION ");

                // Disabled like the other CustomField keys.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_VisitUser] ");

                // VisitUserDate triple on GuidId.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_VisitUserDate] ");

                // References VisitUserDate.VisitUserDateId, unchecked.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_VisitUserDate] FOREIGN KEY([GuidId])
                            REFERENCES [dbo].[VisitUserDate] ([VisitUserDateId]) NOT FOR REPLICATION ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_VisitUserDate] ");

                // Last CustomField triple, linking GuidId to VisitEvent.
                q.Add(@"ALTER TABLE [dbo].[CustomField] DROP CONSTRAINT [FK_CustomField_VisitEvent] ");

                // References VisitEvent.VisitEventId, unchecked and not for replication.
                q.Add(@"ALTER TABLE [dbo].[CustomField] WITH NOCHECK ADD  CONSTRAINT [FK_CustomField_VisitEvent] FOREIGN KEY([GuidId])
                            REFERENCES [dbo].[VisitEvent] ([VisitEventId]) NOT FOR REPLICATION ");

                // Disabled, which ends the CustomField group.
                q.Add(@"ALTER TABLE [dbo].[CustomField] NOCHECK CONSTRAINT [FK_CustomField_VisitEvent] ");


                // Remaining triples each cover one key on another table. This one links
                // IssuableItemIssue.VisitUserDateId to VisitUserDate; from here on the strings end
                // with semicolons, which changes nothing when each runs on its own.
                q.Add(@"ALTER TABLE [dbo].[IssuableItemIssue] DROP CONSTRAINT [FK_IssuableItemIssue_VisitUserDate] ");

                // Unchecked add; rows already in IssuableItemIssue are not validated.
                q.Add(@"ALTER TABLE [dbo].[IssuableItemIssue] WITH NOCHECK ADD CONSTRAINT [FK_IssuableItemIssue_VisitUserDate] FOREIGN KEY ([VisitUserDateId])
                            REFERENCES [dbo].[VisitUserDate] ([VisitUserDateId]) NOT FOR REPLICATION; ");

                // Disabled straight after the add.
                q.Add(@"ALTER TABLE [dbo].[IssuableItemIssue] NOCHECK CONSTRAINT [FK_IssuableItemIssue_VisitUserDate]; ");


                // UserPhoto to User triple.
                q.Add(@"ALTER TABLE [dbo].[UserPhoto] DROP CONSTRAINT [FK_UserPhoto_User] ");

                // This ADD has no NOT FOR REPLICATION clause, unlike most keys in this list.
                q.Add(@"ALTER TABLE [dbo].[UserPhoto] WITH NOCHECK ADD CONSTRAINT [FK_UserPhoto_User] FOREIGN KEY ([UserId])
                            REFERENCES [dbo].[User] ([UserId]); ");

                // Disabled, so UserPhoto.UserId values are not checked against User.
                q.Add(@"ALTER TABLE [dbo].[UserPhoto] NOCHECK CONSTRAINT [FK_UserPhoto_User]; ");


                // VisitUser.CheckinStageId to CheckinStage triple.
                q.Add(@"ALTER TABLE [dbo].[VisitUser] DROP CONSTRAINT [FK_VisitUser_CheckinStage] ");

                // Unchecked add, not for replication.
                q.Add(@"ALTER TABLE [dbo].[VisitUser]  WITH NOCHECK ADD  CONSTRAINT [FK_VisitUser_CheckinStage] FOREIGN KEY([CheckinStageId]) 
                            REFERENCES [dbo].[CheckinStage] ([CheckinStageId]) NOT FOR REPLICATION; ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[VisitUser] NOCHECK CONSTRAINT [FK_VisitUser_CheckinStage]; ");


                // CompanyJobType.JobTypeId to JobType triple.
                q.Add(@"ALTER TABLE [dbo].[CompanyJobType] DROP CONSTRAINT [FK_CompanyJobType_JobType] ");

                // Unchecked add, not for replication.
                q.Add(@"ALTER TABLE [dbo].[CompanyJobType] WITH NOCHECK ADD CONSTRAINT [FK_CompanyJobType_JobType] FOREIGN KEY([JobTypeId])
		                    REFERENCES [dbo].[JobType] ([JobTypeId]) NOT FOR REPLICATION; ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[CompanyJobType] NOCHECK CONSTRAINT [FK_CompanyJobType_JobType]; ");


                // CompanyPermit.VisitId to Visit triple.
                q.Add(@"ALTER TABLE [dbo].[CompanyPermit] DROP CONSTRAINT [FK_CompanyPermit_Visit] ");

                // Unchecked add, not for replication.
                q.Add(@"ALTER TABLE [dbo].[CompanyPermit] WITH NOCHECK ADD CONSTRAINT [FK_CompanyPermit_Visit] FOREIGN KEY([VisitId])	
                            REFERENCES [dbo].[Visit] ([VisitId]) NOT FOR REPLICATION; ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[CompanyPermit] NOCHECK CONSTRAINT [FK_CompanyPermit_Visit]; ");


                // UserPermit.VisitUserId to VisitUser triple.
                q.Add(@"ALTER TABLE [dbo].[UserPermit] DROP CONSTRAINT [FK_UserPermit_VisitUser] ");

                // Unchecked add, not for replication.
                q.Add(@"ALTER TABLE [dbo].[UserPermit] WITH NOCHECK ADD CONSTRAINT [FK_UserPermit_VisitUser] FOREIGN KEY ([VisitUserId]) 
                            REFERENCES [dbo].[VisitUser] ([VisitUserId]) NOT FOR REPLICATION; ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[UserPermit] NOCHECK CONSTRAINT [FK_UserPermit_VisitUser]; ");


                // Two VisitUserType keys follow; this one points DefaultUserTemplateId at
                // User.UserId.
                q.Add(@"ALTER TABLE [dbo].[VisitUserType] DROP CONSTRAINT [FK_VisitUserType_User] ");

                // Unchecked add, not for replication.
                q.Add(@"ALTER TABLE [dbo].[VisitUserType] WITH NOCHECK ADD CONSTRAINT [FK_VisitUserType_User] FOREIGN KEY ([DefaultUserTemplateId]) 
                            REFERENCES [dbo].[User] ([UserId]) NOT FOR REPLICATION; ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[VisitUserType] NOCHECK CONSTRAINT [FK_VisitUserType_User]; ");


                // Second VisitUserType key, DefaultCompanyTemplateId to Company.
                q.Add(@"ALTER TABLE [dbo].[VisitUserType] DROP CONSTRAINT [FK_VisitUserType_Company] ");

                // Unchecked add, not for replication.
                q.Add(@"ALTER TABLE [dbo].[VisitUserType] WITH NOCHECK ADD CONSTRAINT [FK_VisitUserType_Company] FOREIGN KEY ([DefaultCompanyTemplateId]) 
                            REFERENCES [dbo].[Company] ([CompanyId]) NOT FOR REPLICATION; ");

                // Disabled after the add.
                q.Add(@"ALTER TABLE [dbo].[VisitUserType] NOCHECK CONSTRAINT [FK_VisitUserType_Company]; ");


                // Self-referencing key: Company.ParentCompanyId points back into Company.
                q.Add(@"ALTER TABLE [dbo].[Company] DROP CONSTRAINT [FK_Company_Company] ");

                // Added without NOT FOR REPLICATION, unchecked against existing rows.
                q.Add(@"ALTER TABLE [dbo].[Company] WITH NOCHECK ADD CONSTRAINT [FK_Company_Company] FOREIGN KEY ([ParentCompanyId]) 
                            REFERENCES [dbo].[Company] ([CompanyId]) ");

                // Disabled, so a ParentCompanyId is not required to match an existing CompanyId.
                q.Add(@"ALTER TABLE [dbo].[Company] NOCHECK CONSTRAINT [FK_Company_Company]; ");




                // Caller receives the triples in the order they were added. Running a DROP again
                // without its ADD leaves that key missing until the ADD runs.
                return q;
            }
        }

        /// <summary>
        /// Returns three statements for database access. The caller's password is placed inside a
        /// quoted SQL literal, and a null password becomes an empty string.
        /// </summary>
        public static List<string> CreateQueriesDbAccess(string szPassword)
        {

            // New list each call; nothing is cached between calls.
            List<string> q = new List<string>();

            // Sets the compatibility level of the database the connection is using to 110.
            q.Add("ALTER DATABASE CURRENT SET COMPATIBILITY_LEVEL = 110;");
            // Makes the sa login the owner of the current database. Placed before the USE [master]
            // entry, it acts on the connection's starting database when the list runs in order on
            // one connection.
            q.Add("EXEC sp_changedbowner 'sa'");

            // Switches to master, sets the sa password and enables the login. Single quotes are
            // doubled so the value stays inside the literal: ab'c becomes 'ab''c'. If this entry
            // ran first on the same connection, the two statements above would then target master.
            string szQuery = string.Format(@"USE [master];
                    ALTER LOGIN [sa] WITH PASSWORD='{0}';
                    ALTER LOGIN [sa] ENABLE", (szPassword ?? string.Empty).Replace("'", "''"));

            q.Add(szQuery);

            // Order of the list is compatibility, owner, then login.
            return q;

        }
    }
}
