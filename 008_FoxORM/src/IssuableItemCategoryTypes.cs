/*
 * Issuable item categories. They start at 1, so zero names no category.
 */
namespace Fox.ORM
{
    public enum IssuableItemCategoryTypes { Generic = 1, Paxton = 2, RFIDToken = 3 }
}
