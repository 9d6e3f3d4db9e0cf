/*
 * Builds a fire report of the visitors currently on site, as a sorted list of display rows, each
 * convertible to a WPF table row. CreateFireReport opens a context from the connection string. It
 * may narrow the caller's location ids to the fire report's locations and every location below
 * them, using GetFireFilterLocationIds. It then loads on-site visit users with their related data
 * and maps each one to a FireReportItem of plain strings.
 */
using FenraFen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using Fox.ORM;
using System.Windows;
using System.Collections.Specialized;

namespace FoxGeneric.Helpers
{
    public class FireReportHelper
    {
        /// <summary>
        /// Every field starts as an empty string, so an item whose fields are never set still
        /// renders as blank text.
        /// </summary>
        public class FireReportItem
        {
            public string FullName = "";
            public string CompanyName = "";
            public string UserDescription = "";
            public string Phone = "";
            public string VehicleReg = "";
            public string Time = "";
            public string Hosts = "";
            public string Locations = "";

            /// <summary>
            /// Cells are added as name, company, phone, user type, time, hosts, locations, vehicle
            /// reg. This order differs from the field order, so any header row must follow this
            /// sequence.
            /// </summary>
            public static implicit operator TableRow(FireReportItem data)
            {
                TableRow tr = new TableRow();

                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.FullName))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.CompanyName))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.Phone))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.UserDescription))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.Time))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.Hosts))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.Locations))
                {
                    TextAlignment = TextAlignment.Left
                }));
                tr.Cells.Add(new TableCell(new Paragraph(new Run(data.VehicleReg))
                {
                    TextAlignment = TextAlignment.Left
                }));

                return tr;
            }
        }

        /// <summary>
        /// Returns null when no fire locations are given, which the caller treats as no filter.
        /// Each entry must be numeric text, since Convert.ToInt32 throws on anything else.
        /// </summary>
        public static IEnumerable<int> GetFireFilterLocationIds(BriroTo db, StringCollection ReportFireLocations)
        {
            IEnumerable<int> FireFilterLocation = null;

            if (ReportFireLocations != null)
            {
                List<Location> fireLocations = new List<Location>();
                foreach (string strLocID in ReportFireLocations)
                {
                    int locID = Convert.ToInt32(strLocID);

                    var loc = db.Locations
                        .Where(l => l.LocationId == locID)
                        .FirstOrDefault();

                    fireLocations.Add(loc);
                }

                // Expands the chosen locations downward through the hierarchy. Because Select is
                // deferred, the ids are only produced when the caller enumerates them.
                var allLocationIds = Location.FullLocationListFromTopLevel(Location.All(db), fireLocations, default(LocationTypes), HierarchicalDirection.Down)
                    .Select(l => l.LocationId);

                FireFilterLocation = allLocationIds;
            }

            return FireFilterLocation;
        }

        /// <summary>
        /// One row for each visitor on site at one of the given locations (and, when FilterReport,
        /// at one of the fire report's locations), sorted by name (0), company (1) or location (2).
        /// </summary>
        public static List<FireReportItem> CreateFireReport(bool FilterReport, string ConnectionString, int Sort, StringCollection ReportFireLocations, List<int> LocationIds)
        {
            using (BriroTo db = new BriroTo(ConnectionString))
            {
                // fireFilter is null whenever filtering is off or no fire locations are
                // configured.
                IEnumerable<int> fireFilter = FilterReport ? GetFireFilterLocationIds(db, ReportFireLocations) : null;
                // Intersect keeps ids found in both lists and drops duplicates. For example,
                // [3,5,5,9] against {5,9,12} gives [5,9]. It runs here, inside the using block,
                // because the filter may still read from db.
                List<int> reportLocationIds = fireFilter == null ? LocationIds : LocationIds.Intersect(fireFilter).ToList();
                // The Include calls load every navigation used by the mapping below before ToList
                // materialises the rows.
                List<VisitUser> onSite = db.VisitUsers.Include("User.Company").Include("User.PhoneNumbers").Include("VisitUserType").Include("VisitUserDates")
                    .Include("Visit.Locations").Include("Visit.VisitUsers.User")
                    .Where(vu => vu.IsOnSite && vu.Visit.Locations.Any(l => reportLocationIds.Contains(l.LocationId)))
                    .ToList();

                // Time is the latest check-in as HH:mm, or empty when there are no dates, because
                // Max over nullable values returns null. Hosts lists every host on the same visit,
                // which includes this user if they are a host.
                IEnumerable<FireReportItem> items = onSite.Select(vu => new FireReportItem
                {
                    FullName = vu.User.FullName,
                    CompanyName = vu.User.Company != null ? vu.User.Company.Name : "",
                    UserDescription = vu.VisitUserType != null ? vu.VisitUserType.Description : "",
                    Phone = vu.User.MainPhoneNumber != null ? vu.User.MainPhoneNumber.Number : "",
                    VehicleReg = vu.User.CurrentVehicleReg ?? "",
                    Time = vu.VisitUserDates.Max(d => d.LastCheckInTime)?.ToString("HH:mm") ?? "",
                    Hosts = string.Join(", ", vu.Visit.VisitUsers.Where(h => h.IsHost).Select(h => h.User.FullName)),
                    Locations = string.Join(", ", vu.Visit.Locations.Select(l => l.Description))
                });

                // 1 sorts by company, 2 by the joined location text, and any other value by name.
                // Cases 1 and 2 break ties by name.
                switch (Sort)
                {
                    case 1: return items.OrderBy(i => i.CompanyName).ThenBy(i => i.FullName).ToList();
                    case 2: return items.OrderBy(i => i.Locations).ThenBy(i => i.FullName).ToList();
                    default: return items.OrderBy(i => i.FullName).ToList();
                }
            }
        }
    }
}
