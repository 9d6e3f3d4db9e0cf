/*
 * Person fields are numbered from 1, so the default value 0 matches none.
 */
namespace Fox.ORM
{
    public enum SingleSignOnSkyVisitorField
  {
      FirstName=1,
      LastName=2,
      Fullname=3,
      EmailAddress=4


  }
}
