/*
 * Holds a version number, release date and notes, bound by property name.
 */
using Newtonsoft.Json;
using System;

namespace SkyVisitorServiceLibrary.Models
{
    public class GetVersionModel
    {
        public int version { get; set; }
        public DateTime releaseDate { get; set; }
        public string notes { get; set; }
    }
}
