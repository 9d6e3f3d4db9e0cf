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
        public class FireReportItem
        {
            /// <summary>
            /// Fields start as empty strings, so a row built from an item whose fields were never
            /// set shows blank cells.
            /// </summary>
            public string FullName = "";
            public string CompanyName = "";
            public string UserDescription = "";
            public string Phone = "";
            public string VehicleReg = "";
            public string Time = "";
            public string Hosts = "";
            public string Locations = "";

            /// <summary>
            /// Cells are added in a fixed order that differs from the field order, with Phone
            /// before UserDescription and VehicleReg last. This order sets the report's column
            /// order.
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
        /// A null collection returns null, not an empty sequence, so callers can tell "no filter
        /// given" apart from an empty selection.
        /// </summary>
        public static IEnumerable<int> GetFireFilterLocationIds(BriroTo db, StringCollection ReportFireLocations)
        {
            IEnumerable<int> FireFilterLocation = null;

            if (ReportFireLocations != null)
            {
                List<Location> fireLocations = new List<Location>();
                foreach (string strLocID in ReportFireLocations)
                {
                    // Throws FormatException if a stored id is not numeric.
                    int locID = Convert.ToInt32(strLocID);

                    var loc = db.Locations
                        .Where(l => l.LocationId == locID)
                        .FirstOrDefault();

                    fireLocations.Add(loc);
                }

                // The selected locations are expanded downward through Location.All(db), so each
                // area's descendants are included along with it.
                var allLocationIds = Location.FullLocationListFromTopLevel(Location.All(db), fireLocations, default(LocationTypes), HierarchicalDirection.Down)
                    .Select(l => l.LocationId);

                FireFilterLocation = allLocationIds;
            }

            return FireFilterLocation;
        }
    }
}
