/*
 * Fills placeholder tokens such as "+Receiver.FirstName+" in a template string, leaving the
 * finished text in Output. Every constructor chains to one of two base constructors, which copy
 * the source into Output, replace receiver tokens, and then fill the current date and time. Each
 * overload's body then passes Output through the ParseTemplate calls of the entities it was given,
 * usually the visit first and narrower entities after it, and custom fields last. Output is the
 * only state the steps share. Each step reads the current Output and replaces it, so a token
 * already consumed by an earlier step is gone before a later step sees the text.
 */
using FenraFen;
using System;
using System.Linq;

namespace Fox.ORM
{
	public class TextParser
	{
		/// <summary>
		/// Holds the text being built and ends as the result. Every step assigns a new string to it
		/// rather than editing it in place.
		/// </summary>
		public string Output = string.Empty;
		private string WebServerURL = string.Empty;
		private string Domain = string.Empty;

		public TextParser(BriroTo db, string Source, User Receiver, string WebServerURL, string Domain, int? LocationId = null, string Expiry = "")
		{
			Output = Source;
			// These fields must be set before ParseReceiver runs, because the link building there
			// reads them.
			this.WebServerURL = WebServerURL;
			this.Domain = Domain;

			// Receiver tokens are filled before the current time and before any entity templates,
			// so entity templates never see "+Receiver..." tokens.
			ParseReceiver(Receiver, Expiry);
			ParseCurrent();
		}

		/// <summary>
		/// A company receiver gets only its name tokens. The user receiver's link tokens are not
		/// replaced on this path.
		/// </summary>
		public TextParser(BriroTo db, string Source, Company Receiver, string WebServerURL, string Domain, int? LocationId = null, string Expiry = "")
		{
			Output = Source;
			this.WebServerURL = WebServerURL;
			this.Domain = Domain;

			ParseReceiver(Receiver, Expiry);
			ParseCurrent();
		}

		/// <summary>
		/// The chained base constructor runs first, so User.ParseTemplate only sees what remains
		/// after the receiver and current-time tokens have been filled.
		/// </summary>
		public TextParser(BriroTo db, string Source, User Receiver, User User, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			Output = User.ParseTemplate(Output, WebServerURL, Domain);
		}

		public TextParser(BriroTo db, string Source, User Receiver, Company Company, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			Output = Company.ParseTemplate(Output, Domain);
		}

		/// <summary>
		/// ParseVisitEvent fills the visit, the visit user and the event, in that order. This
		/// dereferences VisitEvent.VisitUser and its Visit and User, so none of them can be null
		/// here.
		/// </summary>
		public TextParser(BriroTo db, string Source, User Receiver, VisitEvent VisitEvent, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			ParseVisitEvent(VisitEvent, db);
			// Custom fields take the whole chain reached from the event: the event, its visit
			// user, that user's visit and user.
			ParseCustomFields(VisitEvent, VisitEvent.VisitUser, VisitEvent.VisitUser.Visit, VisitEvent.VisitUser.User, db);
		}

		public TextParser(BriroTo db, string Source, User Receiver, VisitUser VisitUser, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			ParseVisitUser(VisitUser, db);
			ParseCustomFields(null, VisitUser, VisitUser.Visit, VisitUser.User, db);
		}

		public TextParser(BriroTo db, string Source, User Receiver, VisitUser VisitUser, VisitEvent VisitEvent, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// When an event is given it parses its own visit user, so ParseVisitUser only runs
			// without an event; custom fields then use the event's visit user.
			if (VisitEvent != null)
			{
				ParseVisitEvent(VisitEvent, db);
				ParseCustomFields(VisitEvent, VisitEvent.VisitUser, VisitEvent.VisitUser.Visit, VisitEvent.VisitUser.User, db);
			}
			else
			{
				ParseVisitUser(VisitUser, db);
				ParseCustomFields(null, VisitUser, VisitUser.Visit, VisitUser.User, db);
			}
		}

		/// <summary>
		/// ParseVisitCompany fills the visit using the visit company's own company, then the visit
		/// company. No custom fields are parsed on this path.
		/// </summary>
		public TextParser(BriroTo db, string Source, Company Receiver, VisitCompany VisitCompany, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			ParseVisitCompany(VisitCompany);
		}

		public TextParser(BriroTo db, string Source, User Receiver, Visit Visit, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// The visit is filled with the receiver's company. Custom fields get only the visit,
			// so user-level fields receive null.
			ParseVisit(Visit, Receiver.Company);
			ParseCustomFields(null, null, Visit, null, db);
		}

		public TextParser(BriroTo db, string Source, Company Receiver, Visit Visit, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// The company receiver itself is passed as the company for the visit template.
			ParseVisit(Visit, Receiver);
			ParseCustomFields(null, null, Visit, null, db);
		}

		public TextParser(BriroTo db, string Source, User Receiver, Job Job, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// Visit tokens are filled before Job tokens, so Job.ParseTemplate works on text
			// already holding the visit's values.
			ParseVisit(Job.Visit, Receiver.Company);
			Output = Job.ParseTemplate(Output);
			ParseCustomFields(null, null, Job.Visit, null, db);
		}

		public TextParser(BriroTo db, string Source, User Receiver, VisitPermit VisitPermit, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// The permit templates run from most specific to most general: the visit permit, then
			// its PermitVersion, then the Permit.
			ParseVisit(VisitPermit.Visit, Receiver.Company);
			Output = VisitPermit.ParseTemplate(Output);
			Output = VisitPermit.PermitVersion.ParseTemplate(Output);
			Output = VisitPermit.PermitVersion.Permit.ParseTemplate(Output);
			ParseCustomFields(null, null, VisitPermit.Visit, null, db);
		}

		public TextParser(BriroTo db, string Source, User Receiver, UserPermit UserPermit, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// There is no visit on this path. After the permit chain and the permit's user, the
			// code calls the Visit and VisitUser RemoveTemplatePlaceHolders helpers instead of
			// parsing those templates.
			Output = UserPermit.ParseTemplate(Output);
			Output = UserPermit.PermitVersion.ParseTemplate(Output);
			Output = UserPermit.PermitVersion.Permit.ParseTemplate(Output);
			Output = UserPermit.User.ParseTemplate(Output, WebServerURL, Domain);
			Output = Fox.ORM.Visit.RemoveTemplatePlaceHolders(Output);
			Output = Fox.ORM.VisitUser.RemoveTemplatePlaceHolders(Output);
		}

		public TextParser(BriroTo db, string Source, User Receiver, CompanyPermit CompanyPermit, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// This follows the same sequence as the user-permit path, but uses the permit's
			// company, whose ParseTemplate takes only Domain.
			Output = CompanyPermit.ParseTemplate(Output);
			Output = CompanyPermit.PermitVersion.ParseTemplate(Output);
			Output = CompanyPermit.PermitVersion.Permit.ParseTemplate(Output);
			Output = CompanyPermit.Company.ParseTemplate(Output, Domain);
			Output = Fox.ORM.Visit.RemoveTemplatePlaceHolders(Output);
			Output = Fox.ORM.VisitUser.RemoveTemplatePlaceHolders(Output);
		}

		public TextParser(BriroTo db, string Source, User Receiver, VisitCompanyUserPermit VisitCompanyUserPermit, string WebServerURL, string Domain, int? LocationId = null)
			: this(db, Source, Receiver, WebServerURL, Domain, LocationId, "")
		{
			// The visit and visit company are filled first. The permit chain follows, and custom
			// fields use the visit company's visit.
			ParseVisitCompany(VisitCompanyUserPermit.VisitCompany);
			Output = VisitCompanyUserPermit.ParseTemplate(Output);
			Output = VisitCompanyUserPermit.PermitVersion.ParseTemplate(Output);
			Output = VisitCompanyUserPermit.PermitVersion.Permit.ParseTemplate(Output);

			ParseCustomFields(null, null, VisitCompanyUserPermit.VisitCompany.Visit, null, db);
		}

		private void ParseVisit(Visit Visit, Company Company)
		{
			// Passes the company as context and leaves the two remaining arguments null.
			Output = Visit.ParseTemplate(Output, Company, null, null);
		}

		private void ParseVisitUser(VisitUser VisitUser, BriroTo db)
		{
			// The visit is filled with the visit user's own company, not the receiver's company.
			ParseVisit(VisitUser.Visit, VisitUser.User.Company);
			Output = VisitUser.ParseTemplate(Output, db);
		}

		private void ParseVisitCompany(VisitCompany VisitCompany)
		{
			ParseVisit(VisitCompany.Visit, VisitCompany.Company);
			Output = VisitCompany.ParseTemplate(Output);
		}

		private void ParseVisitEvent(VisitEvent VisitEvent, BriroTo db)
		{
			ParseVisitUser(VisitEvent.VisitUser, db);
			// The event template runs last, after the visit user and visit templates.
			Output = VisitEvent.ParseTemplate(Output, db);
		}

		private void ParseReceiver(User User, string Expiry)
		{
			// The misspelled "+Reciever..." tokens and the "+Receiver..." tokens below get
			// identical values. Each value comes through Return, with fallback text such as "No
			// First Name" as its second argument.
			Output = Output.Replace("+Reciever.FirstName+", User.Return(u => u.FirstName, "No First Name"));
			Output = Output.Replace("+Reciever.LastName+", User.Return(u => u.LastName, "No Last Name"));
			Output = Output.Replace("+Reciever.FullName+", User.Return(u => u.FullName, "No Full Name"));
			Output = Output.Replace("+Reciever.CompanyName+", User.With(u => u.Company).Return(c => c.Name, "No Company"));
			Output = Output.Replace("+Reciever.NameCompany+", User.Return(u => u.NameCompany, "No Name Company"));

			Output = Output.Replace("+Receiver.FirstName+", User.Return(u => u.FirstName, "No First Name"));
			Output = Output.Replace("+Receiver.LastName+", User.Return(u => u.LastName, "No Last Name"));
			Output = Output.Replace("+Receiver.FullName+", User.Return(u => u.FullName, "No Full Name"));
			Output = Output.Replace("+Receiver.CompanyName+", User.With(u => u.Company).Return(c => c.Name, "No Company"));
			Output = Output.Replace("+Receiver.NameCompany+", User.Return(u => u.NameCompany, "No Name Company"));
			
			GoogleShortURL g = new GoogleShortURL();

			// The full PKPass link is always built and substituted. ShortURL is only called when
			// the short token appears in the text.
			var link = g.CreatePKPassLink(WebServerURL, Domain, "u", User.UserId.ToString(), "", "");
			Output = Output.Replace("+PKPassLink.User+", link);
			if (Output.Contains("+ShortPKPassLink.User+"))
			{
				// ShortURL overwrites link through its out parameter, which is why link is rebuilt
				// before each later replacement.
				g.ShortURL(link, out link);
				Output = Output.Replace("+ShortPKPassLink.User+", link);
			}

			// With Expiry "" the token reads "Never". The same Expiry string is passed unchanged
			// to CreateExternalLink.
			Output = Output.Replace("+WebsiteLink.Expiry+", Expiry != string.Empty ? Expiry : "Never");
			link = g.CreateExternalLink(WebServerURL, Domain, "u", User.UserId.ToString(), Expiry);
			Output = Output.Replace("+WebsiteLink.User+", link);
			if (Output.Contains("+ShortWebsiteLink.User+"))
			{
				g.ShortURL(link, out link);
				Output = Output.Replace("+ShortWebsiteLink.User+", link);
			}

			// Company links need a CompanyId. Without one, both company link tokens become empty
			// strings rather than staying in the text.
			if (User.CompanyId.HasValue)
			{
				link = g.CreateExternalLink(WebServerURL, Domain, "c", User.CompanyId.ToString(), Expiry);
				Output = Output.Replace("+WebsiteLink.Company+", link);
				if (Output.Contains("+ShortWebsiteLink.Company+"))
				{
					g.ShortURL(link, out link);
					Output = Output.Replace("+ShortWebsiteLink.Company+", link);
				}
			}
			else
			{
				Output = Output.Replace("+WebsiteLink.Company+", string.Empty);
				Output = Output.Replace("+ShortWebsiteLink.Company+", string.Empty);
			}

			// The login link is WebServerURL followed by "/1_2/ext/Login.aspx", so a WebServerURL
			// ending in "/" yields a doubled slash.
			Output = Output.Replace("+WebsiteLink.Login+", string.Format("{0}/1_2/ext/Login.aspx", WebServerURL));
		}

		private void ParseReceiver(Company Company, string Expiry)
		{
			// Both tokens get the company's name, falling back to "No Company".
			Output = Output.Replace("+Receiver.Name+", Company.Return(c => c.Name, "No Company"));
			Output = Output.Replace("+Receiver.CompanyName+", Company.Return(c => c.Name, "No Company"));
		}

		private void ParseCurrent()
		{
			// Each token reads DateTime.Now separately and uses the local clock. Values are not
			// zero-padded, so March gives "3" and not "03".
			Output = Output.Replace("+Current.Year+", DateTime.Now.Year.ToString());
			Output = Output.Replace("+Current.Month+", DateTime.Now.Month.ToString());
			Output = Output.Replace("+Current.Day+", DateTime.Now.Day.ToString());
			Output = Output.Replace("+Current.Hour+", DateTime.Now.Hour.ToString());
			Output = Output.Replace("+Current.Minute+", DateTime.Now.Minute.ToString());
			Output = Output.Replace("+Current.Second+", DateTime.Now.Second.ToString());
			Output = Output.Replace("+Current.Millisecond+", DateTime.Now.Millisecond.ToString());
		}

		private void ParseCustomFields(VisitEvent VisitEvent, VisitUser VisitUser, Visit Visit, User User, BriroTo db)
		{
			// User?.Company gives null when no user is passed, as in the visit-only paths. The two
			// empty strings are passed as they are.
			Output = Fox.ORM.Classes.CustomFields.ParseTemplate(Output, VisitEvent, VisitUser, Visit, User, User?.Company, "", "", db);
		}
	}
}
