using System;
using System.Collections.Generic;
using System.Linq;
using FenraFen;

namespace Fox.ORM
{
    public partial class Visit
    {
        public Visit()
        {
        }

        /// <summary>
        /// A new visit made by the given booking route, with its own key.
        /// </summary>
        public Visit(VisitStatus VisitStatus)
        {
            VisitId = Guid.NewGuid();
            Status = (int)VisitStatus;
            Created = DateTime.Now;
        }

        /// <summary>
        /// Problems found while the visit was being booked, for the screen that booked it.
        /// </summary>
        public string ErrorMessage { get; set; }

        public List<VisitUser> Hosts
        {
            get { return VisitUsers.Where(vu => vu.IsHost).ToList(); }
        }

        /// <summary>The visitors: the visit users who are not hosts.</summary>
        public List<VisitUser> Visitors
        {
            get { return VisitUsers.Where(vu => !vu.IsHost).ToList(); }
        }

        /// <summary>The host marked as the visit's main host, else its first host.</summary>
        public VisitUser MainHost
        {
            get { return VisitUsers.Where(vu => vu.IsHost).OrderByDescending(vu => vu.IsMainHost).FirstOrDefault(); }
        }

        /// <summary>
        /// The ids of the visit's locations, with their ancestors and descendants as asked.
        /// </summary>
        public IEnumerable<int> GetLocationIds(BriroTo db, List<Location> AllLocations = null, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            if (AllLocations == null) AllLocations = Location.All(db);
            return Location.FullLocationListFromTopLevel(AllLocations, this.Locations, LocationTypes.Location, Direction).Select(l => l.LocationId);
        }

        #region Template Replacement
        public string ParseTemplate(string Template, Company Company = null, string WebServerURL = null, string Domain = null)
        {
            Template = Template.Replace("+Visit.VisitId+", this.Return(v => v.VisitId.ToString(), "No Visit Id"));
            Template = Template.Replace("+Visit.Description+", this.Return(v => v.Description, "No Description"));
            Template = Template.Replace("+Visit.VisitType+", this.With(v => v.VisitType).Return(vt => vt.Description, "No Visit Type"));
            Template = Template.Replace("+Visit.Locations+", string.Join(", ", this.Locations.Select(l => l.Description)));
            Template = Template.Replace("+Visit.Company+", Company.Return(c => c.Name, "No Company"));
            return Template;
        }

        public static string RemoveTemplatePlaceHolders(string Template)
        {
            foreach (string field in new[] { "VisitId", "Description", "VisitType", "Locations", "Company" })
                Template = Template.Replace("+Visit." + field + "+", "");
            return Template;
        }
        #endregion
    }
}
