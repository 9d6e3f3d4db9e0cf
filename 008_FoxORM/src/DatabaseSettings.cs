namespace Fox.ORM
{
    /// <summary>
    /// The names of the rows of the DatabaseSetting table; a row's Setting is the member's name.
    /// </summary>
    public enum DatabaseSettings
    {
        AccountBillable,
        AccountDisabled,
        ContractEnd,
        ContractStart,
        DatabaseVersion,
        HideShoppingBasket,
        LicenceKey,
        LocalDatabaseVersion,
        LoginRegistration,
        SyncLoggingPeriod,
        SyncVersion,
        ThirdPartyLinks,
        UseLightSync,
        Version
    }
}

namespace Fox.ORM
{
    /// <summary>
    /// The kind of database an UpdateScript row is for (UpdateScript.DatabaseType).
    /// </summary>
    public enum DatabaseTypes
    {
        Local = 1
    }
}
