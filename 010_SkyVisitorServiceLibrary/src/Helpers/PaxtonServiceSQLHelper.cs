namespace SkyVisitorServiceLibrary.Helpers
{
    /// <summary>
    /// The SQL the Paxton jobs run: on a SkyVisitor database, and on the Net2 database through
    /// its query service.
    /// </summary>
    public static class PaxtonServiceSQLHelper
    {
        /// <summary>
        /// One row per Paxton field (data type above 20) or drop-down (type 5) of each visitor
        /// expected today, in the column order PaxtonIntegrationApp reads: visit users of status
        /// below 10 whose user is enabled and not banned. A recurring visit is returned until its
        /// recurrence end date; the day frequency is applied by the reader.
        /// maxDays above 0 leaves out visits that last longer than that many days.
        /// </summary>
        public static string GetCurrentPaxtonFieldsSql(string database, int? maxDays)
        {
            string db = "[" + database.Replace("]", "]]") + "].[dbo].";
            string sql = @"SELECT cft.[LocationId],                                  /* 0 */
                       u.[UserId],                                               /* 1 */
                       ISNULL(u.[FirstName], ''),                                /* 2 */
                       ISNULL(u.[LastName], ''),                                 /* 3 */
                       ISNULL((SELECT TOP 1 e.[EmailAddress] FROM " + db + @"[Email] e WITH(NOLOCK)
                               WHERE e.[UserId] = u.[UserId] ORDER BY e.[IsMain] DESC), ''),   /* 4 */
                       ISNULL((SELECT TOP 1 p.[Number] FROM " + db + @"[PhoneNumber] p WITH(NOLOCK)
                               WHERE p.[UserId] = u.[UserId] ORDER BY p.[IsMain] DESC), ''),   /* 5 */
                       cft.[DataType],                                           /* 6 */
                       ISNULL(cf.[DataValue], ''),                               /* 7 */
                       ISNULL(cft.[DataCaption], ''),                            /* 8 */
                       ISNULL(cft.[DataSource], ''),                             /* 9 */
                       vud.[ExpectedTime],                                       /* 10 */
                       vud.[EndTime],                                            /* 11 */
                       vud.[RecurrenceEndDate],                                  /* 12 */
                       vud.[RecurrenceDayFrequency]                              /* 13 */
                FROM   " + db + @"[VisitUser] vu WITH(NOLOCK)
                JOIN   " + db + @"[VisitUserDate] vud WITH(NOLOCK) ON vu.[VisitUserId] = vud.[VisitUserId]
                JOIN   " + db + @"[User] u WITH(NOLOCK) ON vu.[UserId] = u.[UserId]
                JOIN   " + db + @"[CustomField] cf WITH(NOLOCK) ON cf.[VisitUserId] = vu.[VisitUserId]
                JOIN   " + db + @"[CustomFieldType] cft WITH(NOLOCK) ON cf.[CustomFieldTypeId] = cft.[CustomFieldTypeId]
                WHERE  (cft.[DataType] > 20 OR cft.[DataType] = 5)
                AND    vu.[Status] < 10 AND u.[IsEnabled] = 1 AND u.[IsBanned] = 0
                AND    vud.[ExpectedTime] < DATEADD(day, 1, CAST(GETDATE() AS date))
                AND    ((vud.[Status] = " + (int)Fox.ORM.VisitUserDateStatus.Single + @" AND vud.[EndTime] >= CAST(GETDATE() AS date))
                        OR (vud.[Status] = " + (int)Fox.ORM.VisitUserDateStatus.Recurring + @" AND vud.[RecurrenceEndDate] >= CAST(GETDATE() AS date)))";
            if (maxDays.HasValue && maxDays.Value > 0)
                sql += @"
                AND    DATEDIFF(day, vud.[ExpectedTime], vud.[EndTime]) <= " + maxDays.Value;
            return sql;
        }

        /// <summary>
        /// The Net2 users linked to a third-party reference, as GetThirdPartyRefModel rows.
        /// </summary>
        public static string GetPaxtonThirdPartyUsersSQL()
        {
            return "SELECT UserID AS Id, ThirdPartyUserID AS thirdPartyUserId, FirstName, Surname AS LastName FROM ThirdPartyUsersEx";
        }
    }
}
