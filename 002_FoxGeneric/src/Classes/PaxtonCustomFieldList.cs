/*
 * Stores the fourteen Paxton user custom fields in a dictionary keyed by FieldnameFlags and
 * exposes them as named properties such as Address1, Town and PersonnelNumber. Each constructor
 * first fills the dictionary, either from an IUserView or with empty strings. It then layers
 * values from another list, a string list or a single named field on top. Writes through the
 * internal indexer follow the Dynamic rule, which decides whether an existing non-empty value may
 * be replaced. CustomFields flattens the named fields back into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Paxton.Net2.OemClientLibrary;
using static Paxton.Net2.OemClientLibrary.OemClient;

namespace FoxGeneric.Classes
{
    public class PaxtonCustomFieldList
    {
        /// <summary>
        /// Being internal, this dictionary can be written from elsewhere in the assembly without
        /// the Dynamic rule that the indexer applies.
        /// </summary>
        internal Dictionary<FieldnameFlags, string> _cfDictionary = new Dictionary<FieldnameFlags, string>();
        /// <summary>
        /// When true, every write through the indexer replaces the value; when false, a write only
        /// lands on a null or empty entry, so values already present are kept.
        /// </summary>
        private bool _Dynamic = true;

        public PaxtonCustomFieldList(IUserView PaxtonUser = null, bool Dynamic = true)
        {
            _Dynamic = Dynamic;
            InitDictionary(PaxtonUser);
        }

        /// <summary>
        /// The dictionary is filled with empty strings before anything is copied, so every value
        /// from other is taken over whatever its Dynamic flag is; with a null other the copy stays
        /// blank and dynamic.
        /// </summary>
        public PaxtonCustomFieldList(PaxtonCustomFieldList other)
        {
            InitDictionary(null);
            if (other != null)
            {
                _Dynamic = other._Dynamic;
                foreach (FieldnameFlags cf in Enum.GetValues(typeof(FieldnameFlags)))
                {
                    this[cf] = other[cf];
                }
            }
        }

        /// <summary>
        /// Starts from the user's values and then overlays only the non-empty values of other.
        /// _Dynamic is copied first, so when other is non-dynamic a user value survives and other
        /// only fills the fields the user left blank. Example: user Town "A" and other Town "B"
        /// give "B" when other is dynamic, and "A" when it is not.
        /// </summary>
        public PaxtonCustomFieldList(IUserView PaxtonUser, PaxtonCustomFieldList other)
        {
            InitDictionary(PaxtonUser);
            if (other != null)
            {
                _Dynamic = other._Dynamic;
                foreach (FieldnameFlags cf in Enum.GetValues(typeof(FieldnameFlags)))
                {
                    string value = other[cf];
                    if (value != null && value != "")
                    {
                        this[cf] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a blank list and sets the one field named by singleItem; an unrecognised name
        /// leaves every field empty.
        /// </summary>
        internal PaxtonCustomFieldList(string singleItem, string data, bool Dynamic = true)
        {
            _Dynamic = Dynamic;
            InitDictionary(null);
            Parse(singleItem, data);
        }

        internal PaxtonCustomFieldList(FieldnameFlags singleItem, string data, bool Dynamic = true)
        {
            _Dynamic = Dynamic;
            InitDictionary(null);
            this[singleItem] = data;
        }

        /// <summary>
        /// Overlays a positional string list after the user has been loaded. Each enum member's
        /// integer value is used as the list index, and indices at or beyond Count and null entries
        /// are skipped. Writes go straight to the dictionary, so the Dynamic flag does not stop
        /// them replacing user values. Example: a member with value 3 takes element 3 when the list
        /// holds at least four items.
        /// </summary>
        public PaxtonCustomFieldList(IUserView PaxtonUser, List<string> PaxtonCustomFieldList, bool Dynamic = true) : this(PaxtonUser, Dynamic)
        {
            if (PaxtonCustomFieldList != null)
            {
                foreach (FieldnameFlags cf in Enum.GetValues(typeof(FieldnameFlags)))
                {
                    int iCF = (int)cf;
                    if (iCF < PaxtonCustomFieldList.Count)
                    {
                        string value = PaxtonCustomFieldList[iCF];
                        if (value != null)
                        {
                            _cfDictionary[cf] = value;
                        }
                    }
                }
            }
        }

        private void InitDictionary(IUserView paxtonUser)
        {
            // Add throws on a duplicate key, so only an empty dictionary is populated.
            if (_cfDictionary.Count == 0)
            {
                // With a user, the fourteen listed fields are copied as the user holds them, nulls
                // included; without one, every FieldnameFlags member gets an empty string.
                if (paxtonUser != null)
                {
                    _cfDictionary.Add(FieldnameFlags.Field1_100, paxtonUser.Field1_100);
                    _cfDictionary.Add(FieldnameFlags.Field2_100, paxtonUser.Field2_100);
                    _cfDictionary.Add(FieldnameFlags.Field3_50, paxtonUser.Field3_50);
                    _cfDictionary.Add(FieldnameFlags.Field4_50, paxtonUser.Field4_50);
                    _cfDictionary.Add(FieldnameFlags.Field5_50, paxtonUser.Field5_50);
                    _cfDictionary.Add(FieldnameFlags.Field6_50, paxtonUser.Field6_50);
                    _cfDictionary.Add(FieldnameFlags.Field7_50, paxtonUser.Field7_50);
                    _cfDictionary.Add(FieldnameFlags.Field8_50, paxtonUser.Field8_50);
                    _cfDictionary.Add(FieldnameFlags.Field9_50, paxtonUser.Field9_50);
                    _cfDictionary.Add(FieldnameFlags.Field10_50, paxtonUser.Field10_50);
                    _cfDictionary.Add(FieldnameFlags.Field11_50, paxtonUser.Field11_50);
                    _cfDictionary.Add(FieldnameFlags.Field12_50, paxtonUser.Field12_50);
                    _cfDictionary.Add(FieldnameFlags.Field13_Memo, paxtonUser.Field13_Memo);
                    _cfDictionary.Add(FieldnameFlags.Field14_50, paxtonUser.Field14_50);
                }
                else
                {
                    foreach (FieldnameFlags cf in Enum.GetValues(typeof(FieldnameFlags)))
                    {
                        _cfDictionary.Add(cf, "");
                    }
                }
            }
        }

        internal void Parse(string singleItem, string data)
        {
            if (singleItem != "")
            {
                // A null name makes Replace throw and an unknown name makes Enum.Parse throw; both
                // are swallowed, so the list stays unchanged.
                try
                {
                    // Spaces are removed and case is ignored, so "field 3_50" resolves to
                    // Field3_50.
                    singleItem = singleItem.Replace(" ", string.Empty);
                    FieldnameFlags fnf = (FieldnameFlags)Enum.Parse(typeof(FieldnameFlags), singleItem, true);
                    this[fnf] = data;
                }
                catch { }
            }
        }

        internal string this[FieldnameFlags cf]
        {
            get { return _cfDictionary[cf]; }
            // A null or empty entry can always be filled; a non-empty one is replaced only when
            // the list is dynamic.
            set { if (_Dynamic || string.IsNullOrEmpty(_cfDictionary[cf])) _cfDictionary[cf] = value; }
        }

        public string Address1
        {
            get { return this[FieldnameFlags.Field1_100]; }
            set { this[FieldnameFlags.Field1_100] = value; }
        }

        public string Address2
        {
            get { return this[FieldnameFlags.Field2_100]; }
            set { this[FieldnameFlags.Field2_100] = value; }
        }

        public string Town
        {
            get { return this[FieldnameFlags.Field3_50]; }
            set { this[FieldnameFlags.Field3_50] = value; }
        }

        public string County
        {
            get { return this[FieldnameFlags.Field4_50]; }
            set { this[FieldnameFlags.Field4_50] = value; }
        }

        public string Postcode
        {
            get { return this[FieldnameFlags.Field5_50]; }
            set { this[FieldnameFlags.Field5_50] = value; }
        }

        public string HomeTelephone
        {
            get { return this[FieldnameFlags.Field6_50]; }
            set { this[FieldnameFlags.Field6_50] = value; }
        }

        public string HomeFax
        {
            get { return this[FieldnameFlags.Field7_50]; }
            set { this[FieldnameFlags.Field7_50] = value; }
        }

        public string Mobile
        {
            get { return this[FieldnameFlags.Field8_50]; }
            set { this[FieldnameFlags.Field8_50] = value; }
        }

        public string Email
        {
            get { return this[FieldnameFlags.Field9_50]; }
            set { this[FieldnameFlags.Field9_50] = value; }
        }

        public string Position
        {
            get { return this[FieldnameFlags.Field10_50]; }
            set { this[FieldnameFlags.Field10_50] = value; }
        }

        public string Startdate
        {
            get { return this[FieldnameFlags.Field11_50]; }
            set { this[FieldnameFlags.Field11_50] = value; }
        }

        public string CarRegistration
        {
            get { return this[FieldnameFlags.Field12_50]; }
            set { this[FieldnameFlags.Field12_50] = value; }
        }

        public string Notes
        {
            get { return this[FieldnameFlags.Field13_Memo]; }
            set { this[FieldnameFlags.Field13_Memo] = value; }
        }

        public string PersonnelNumber
        {
            get { return this[FieldnameFlags.Field14_50]; }
            set { this[FieldnameFlags.Field14_50] = value; }
        }

        public string[] CustomFields
        {
            get
            {
                // Builds a new 15-element array on each call. Index 0 is an empty placeholder and
                // indices 1 to 14 follow the field numbers, so CustomFields[3] is Town
                // (Field3_50).
                return new string[] { "", Address1, Address2, Town, County, Postcode, HomeTelephone, HomeFax, Mobile, Email, Position, Startdate, CarRegistration, Notes, PersonnelNumber };
            }
        }

    }
}
