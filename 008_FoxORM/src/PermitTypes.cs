/*
 * Lists permit holders and scopes. User and UserOnly are second names for Visitors, so all three
 * equal 1.
 */
namespace Fox.ORM
{
    public enum PermitTypes
    {
        Visitors = 1,
        Company = 2,
        Visit = 3,
        Job = 9,
        VisitCompany = 999,
        UserOnly = Visitors,
        User = Visitors,
        UserCompany = 4,
        UserCompanyVisitOnsite = 5,
        UserCompanyVisitOffsite = 6
    }
}
