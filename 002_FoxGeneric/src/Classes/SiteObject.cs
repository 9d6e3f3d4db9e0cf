/*
 * Keeps a sortable, bindable list of site visitors in step with fresh lists, with identity resting
 * on a visit-user Guid. BaseSiteObjectCollection compares each incoming list with its
 * ObservableCollection using the objects' Equals and GetHashCode. Sorting goes through the default
 * collection view, which the constructor creates once. BaseSiteObject rebuilds its display string
 * whenever the name or company changes, and OnSiteObject copies the Guid from its VisitUser and
 * queries visit counts on each property read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    public class BaseSiteObjectCollection<T> where T : BaseSiteObject
    {
        private System.Collections.ObjectModel.ObservableCollection<T> _Observable = new System.Collections.ObjectModel.ObservableCollection<T>();
        private System.ComponentModel.ICollectionView _CollectionView = null;

        public BaseSiteObjectCollection()
        {
            _CollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(_Observable);
        }
        public void UpdateDataContext(List<T> newList)
        {

            // Except matches items by Equals and GetHashCode, so an incoming object with the same
            // visit-user Guid as an existing one is not added again, and duplicates within newList
            // are added only once.
            var toAdd = newList.Except(_Observable);
            // ToList takes a snapshot first, because removing from the observable while Except is
            // still reading it would fail.
            var toRemove = _Observable.Except(newList).ToList();

            // New items are appended at the end, so their shown position comes from the view's
            // sort description, not from newList.
            foreach (var item in toAdd)
            {
                _Observable.Add(item);
            }

            foreach (var item in toRemove)
            {
                _Observable.Remove(item);
            }
        }
        public void SetSort(System.ComponentModel.SortDescription expectedSort)
        {
            // Clearing first leaves exactly one active sort key.
            _CollectionView.SortDescriptions.Clear();
            _CollectionView.SortDescriptions.Add(expectedSort);
        }

        public System.ComponentModel.ICollectionView CollectionView { get { return _CollectionView; } }
        public System.Collections.ObjectModel.ObservableCollection<T> Observable { get { return _Observable; } }
    }

    public class BaseSiteObject
    {
        private string _NameCompany = "";
        private string _FullUserName = "";
        private string _CompanyName = "";

        private Guid? _VisitUserId = null;


        /// <summary>
        /// Equality looks only at the visit-user Guid, so name and company are ignored, and two
        /// objects that both have no Guid compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            BaseSiteObject zoso = (obj as BaseSiteObject);
            if (zoso == null) return false;
            if (_VisitUserId != zoso._VisitUserId) return false;

            return true;
        }
        /// <summary>
        /// Uses the Guid's hash when one is set, and otherwise the sum of the name and company
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            if (!_VisitUserId.HasValue)
                return (_FullUserName.GetHashCode() + _CompanyName.GetHashCode());
            else
            {
                return _VisitUserId.GetHashCode();
            }
        }
        /// <summary>
        /// For example, FullUserName "Ann Lee" with CompanyName "Acme" gives "Ann Lee (Acme)",
        /// while an empty company leaves just "Ann Lee".
        /// </summary>
        private void SetNameCompany()
        {
            _NameCompany = FullUserName;
            if (_CompanyName != string.Empty)
            {
                _NameCompany = _NameCompany + " (" + _CompanyName + ")";
            }
        }

        public IEnumerable<int> LocationIds { get; set; }


        /// <summary>
        /// Only subclasses can set this; OnSiteObject fills it from its VisitUser.
        /// </summary>
        protected Guid? VisitUserId
        {
            get { return _VisitUserId; }
            set
            {
                if (_VisitUserId != value)
                {
                    _VisitUserId = value;
                }
            }
        }

        public string NameCompany { get { return _NameCompany; } }

        public string FullUserName
        {
            get { return _FullUserName; }
            set
            {
                if (_FullUserName != value)
                {
                    _FullUserName = value;
                    SetNameCompany();
                }
            }
        }
        public string CompanyName
        {
            get { return _CompanyName; }
            set
            {
                if (_CompanyName != value)
                {
                    _CompanyName = value;
                    SetNameCompany();
                }
            }
        }

    }
    public class OnSiteObject : BaseSiteObject
    {
        private VisitUser _VisitUser = null;

        public VisitUser VisitUser
        {
            get { return _VisitUser; }
            set
            {
                // Assigning null keeps the previously copied Guid, so equality still follows the
                // old visitor.
                if (_VisitUser != value)
                {
                    _VisitUser = value;
                    if (_VisitUser != null)
                        base.VisitUserId = _VisitUser.VisitUserId;
                }
            }
        }

        public DateTime? LastCheckinTime { get; set; }// last checked in

        /// <summary>
        /// Each read opens a new BriroTo context on the active connection string and disposes it
        /// after the query. The count is limited to the logged-in user's location ids, and the
        /// result is null when no VisitUser is set.
        /// </summary>
        public int? TotalVisitCount
        {
            get
            {
                if (VisitUser != null)
                {
                    using (BriroTo context = new BriroTo(SessionVariables.ActiveConnectionString))
                        return VisitUser.TotalVisitCount(SessionVariables.LoggedInUserAllUserLocationIds, context);// count all visits
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Works like TotalVisitCount and opens its own context on every read.
        /// </summary>
        public int? VisitorTypeCount
        {
            get
            {
                if (VisitUser != null)
                {
                    using (BriroTo context = new BriroTo(SessionVariables.ActiveConnectionString))
                        return VisitUser.VisitorTypeCount(SessionVariables.LoggedInUserAllUserLocationIds, false, context);
                }
                else
                    return null;
            }

        }
        /// <summary>
        /// Counts the on-site non-hosts in the same visit; a host with two guests on site gives 2,
        /// which is more than 1, so the result is true, while a single guest gives false.
        /// </summary>
        public bool IsGroup
        {
            get
            {
                if (VisitUser != null && VisitUser.Visit != null && VisitUser.Visit.VisitUsers != null)
                    return VisitUser.Visit.VisitUsers.Where(x => !x.IsHost && x.IsOnSite).Count() > 1;
                return false;
            }
        }
    }

}
