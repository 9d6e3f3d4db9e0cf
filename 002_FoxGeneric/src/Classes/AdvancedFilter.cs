/*
 * Holds optional visitor, visit and location criteria as settable properties; Enabled and
 * UseLocations are plain flags, and nothing here applies or validates them.
 */
using System;
using System.Collections.Generic;


namespace FoxGeneric.Classes
{
    public class AdvancedFilter
    {
        public bool Enabled { get; set; }
        public string VisitorName { get; set; }
        public string VisitorFirstName { get; set; }
        public string VisitorLastName { get; set; }
        public string VisitorCompanyName { get; set; }
        public Guid? VisitorType { get; set; }
        public string VisitName { get; set; }
        public bool UseLocations { get; set; }
        public List<Int32> TopLevelLocations { get; set; }
    }
}
