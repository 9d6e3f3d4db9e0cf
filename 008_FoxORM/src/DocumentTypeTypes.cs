/*
 * Document type scopes. All is 0, so it is also the default value.
 */
namespace Fox.ORM
{
    public enum DocumentTypeTypes { All = 0, Visitor = 1, Company = 2 }
}
