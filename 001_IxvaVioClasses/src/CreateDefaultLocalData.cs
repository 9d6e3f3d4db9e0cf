/*
 * Supplies the SQL that seeds default check-in stages. Each read of Queries builds a fresh list
 * holding one batch.
 */
using System.Collections.Generic;

namespace IxvaVio.Classes
{
    public static class CreateDefaultLocalData
    {
        public static List<string> Queries
        {
            get
            {
                List<string> returnList = new List<string>();

                // Rows are added only when no CheckinStage_tracking table exists. Each insert is
                // skipped if its id is already present, though the insert leaves CheckinStageId to
                // the table.
                returnList.Add(
                            @" IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CheckinStage_tracking')
                            BEGIN
	                            IF NOT EXISTS(SELECT 1 FROM [dbo].[CheckinStage] WHERE [CheckinStageId] = 1) 
		                            INSERT INTO [dbo].[CheckinStage] ([Description], [IsEnabled]) VALUES (N'Expected Visitors', 1)

	                            IF NOT EXISTS(SELECT 1 FROM [dbo].[CheckinStage] WHERE [CheckinStageId] = 2) 
		                            INSERT INTO [dbo].[CheckinStage] ([Description], [IsEnabled]) VALUES (N'Visitors On Site', 1)
                            END ");

                return returnList;
            }
        }
    }
}
