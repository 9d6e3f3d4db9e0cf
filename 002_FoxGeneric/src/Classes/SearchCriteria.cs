using Fox.ORM;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// What a fuzzy user search looks for, and in which fields.
    /// </summary>
    public class SearchCriteria
    {
        public string SearchText { get; set; }
        public bool SearchEmails { get; set; }
        public bool SearchCompanyNames { get; set; }
    }

    /// <summary>A user found by the fuzzy search, with its edit distance.</summary>
    public class FuzzyUserWithRawLevenshtein
    {
        public User u { get; set; }
        public int RawLevenshtein { get; set; }
    }

    /// <summary>A user found through the fuzzy search on company names.</summary>
    public class FuzzyCompanySearch
    {
        public FuzzyUserWithRawLevenshtein CompanyUser { get; set; }
    }
}
