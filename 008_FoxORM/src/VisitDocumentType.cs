/*
 * Host 1 and Visitor 2 add up to HostAndVisitor 3. VisitorDocumentStay 4 stands apart.
 */
namespace Fox.ORM
{
  public enum VisitDocumentType
  {
		None=0,
		Host=1,
		Visitor=2,
		HostAndVisitor=3,
		HostDocument = Host,
		VisitorDocument = Visitor,
		Both = HostAndVisitor,
		VisitorDocumentStay = 4
	}
}
