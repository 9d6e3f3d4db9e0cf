/*
 * Lists access-control users that are linked to users in the database and lets the operator
 * disable them, delete them or remove their PIN. LoadUsers takes every user from PaxtonHelper and
 * keeps those whose ThirdPartyRef parses as a Guid matching a database User. Each kept user is
 * wrapped in a PaxtonUser with its card count and starts selected. The list view binds to the
 * default collection view, sorted by full name and filtered by Filter. Text boxes refresh the view
 * after a one-second pause through FilterDelayTimer, while the date picker, checkbox and type
 * combo refresh it at once. btn_Click acts on the visible selected rows and then closes the
 * window.
 */
namespace FoxGeneric.UI
{
    using Fox.ORM;
    using FoxGeneric.Classes;
    using FenraFen;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Paxton.Net2.OemClientLibrary;

    /// <summary>
    /// Interaction logic for frmRemovePaxtonUsers.xaml.
    /// </summary>
    public partial class frmRemovePaxtonUsers : Window
    {
        /// <summary>
        /// Holds one row of the list. Selected starts true for every loaded row and decides whether
        /// btn_Click acts on that row. Tokens is the card count read during LoadUsers and is not
        /// updated afterwards.
        /// </summary>
        public class PaxtonUser
        {
            public bool Selected { get; set; }

            public int Net2UserId { get; set; }
            public User User { get; set; }
            public IUserView Paxton { get; set; }
            public int Tokens { get; set; }
        }

        /// <summary>
        /// The _paxton users list.
        /// </summary>
        private ICollectionView _paxtonUsersList;

        /// <summary>
        /// The _paxton users sort.
        /// </summary>
        private SortDescription _paxtonUsersSort = new SortDescription("User.FullName", ListSortDirection.Ascending);

        /// <summary>
        /// The filter delay timer.
        /// </summary>
        private DispatcherTimer FilterDelayTimer = new DispatcherTimer();

        /// <summary>
        /// Initializes a new instance of the <see cref="frmRemovePaxtonUsers"/> class.
        /// </summary>
        /// <param name="Owner">
        /// The owner.
        /// </param>
        public frmRemovePaxtonUsers(Window Owner)
        {
            this.InitializeComponent();

            this.Owner = Owner;

            using (var dbContext = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                var loggedInUser = SessionVariables.GetLoggedInUser(dbContext, true);
                var loggedInUserLocationIds = loggedInUser.GetUserLocationIds(dbContext, Location.All(dbContext));

                // The default expiry cut-off is yesterday, so at first only users whose expiry
                // date is on or before yesterday pass Filter.
                this.dtpExpiry.SelectedDate = DateTime.Today.AddDays(-1);
                
                var _visitUserTypePickList = VisitUserType.GetReleventVisitUserTypes(loggedInUserLocationIds, dbContext).ToList();
                // The blank VisitUserType at index 0 is the "any type" choice, and Filter applies
                // the type test only when SelectedIndex > 0.
                _visitUserTypePickList.Insert(0, new VisitUserType());
                this.cbxVisitorType.ItemsSource = _visitUserTypePickList;
            }
                        
            // _paxtonUsersList is assigned only in LoadUsers, which is why the refresh handlers
            // and the timer tick check it for null before use.
            this.LoadUsers();

            this.ConfigureFilterDelayTimer();

            TouchScreenKeyboard.DeactivateKeyboard();

            ScreenFunctions.TimedFocus(tbName);
        }

        /// <summary>
        /// The grd header_ mouse left button down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void grdHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// The img close_ mouse left button up.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void imgClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// The configure filter delay timer.
        /// </summary>
        private void ConfigureFilterDelayTimer()
        {
            // tb_TextChanged restarts this one-second timer on each keystroke, so the view
            // refilters only after a second without typing.
            this.FilterDelayTimer.Interval = new TimeSpan(0, 0, 1);
            this.FilterDelayTimer.Tick += (s, e) =>
                {
                    if (this._paxtonUsersList != null)
                    {
                        this._paxtonUsersList.Refresh();
                    }

                    // Stopping inside Tick makes the timer fire once per pause rather than every
                    // second.
                    this.FilterDelayTimer.Stop();
                };
        }

        /// <summary>
        /// The load users.
        /// </summary>
        private void LoadUsers()
        {
            var paxtonPickList = new List<PaxtonUser>();
            using (var dbContext = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                // Go through all Paxton users
                foreach (var item in PaxtonHelper.GetAllPaxtonUsers())
                {
                    Guid UserId;
                    // Only users whose ThirdPartyRef parses as a Guid are considered. Users that
                    // are not linked, or whose Guid matches no User row (checked below), are left
                    // out of the list.
                    if (Guid.TryParse(item.ThirdPartyRef, out UserId))
                    {
                        // Each kept user costs a separate user fetch and card listing from the
                        // client, plus one database query.
                        var ThisPaxtonUser = PaxtonHelper.GetPaxtonUser(item.Net2UserId);

                        var ThisPaxtonCards = SessionVariables.PaxtonOemClient.ViewCards(item.Net2UserId).Count;

                        var ThisUser = dbContext.Users.Include(u => u.Company)
                            .Include(u => u.VisitUserType).Where(u => u.UserId == UserId).FirstOrDefault();

                        if (ThisUser != null)
                        {
                            paxtonPickList.Add(new PaxtonUser() { Selected = true, Net2UserId = item.Net2UserId, User = ThisUser, Paxton = ThisPaxtonUser, Tokens = ThisPaxtonCards });
                        }
                    }
                }
            }

            this.lsvUsers.DataContext = paxtonPickList;

            // GetDefaultView returns the view that WPF uses for this list. Filter and the sort are
            // set on it, and it then becomes the list view's DataContext, so bound rows appear
            // filtered and sorted by User.FullName.
            this._paxtonUsersList = CollectionViewSource.GetDefaultView(paxtonPickList);

            this._paxtonUsersList.Filter = this.Filter;
            // PropertyName comes from the field initializer, which sets it to "User.FullName".
            if (this._paxtonUsersSort.PropertyName != null)
            {
                this._paxtonUsersList.SortDescriptions.Add(this._paxtonUsersSort);
            }

            this.lsvUsers.DataContext = this._paxtonUsersList;
        }

        /// <summary>
        /// The user filter.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool Filter(object item)
        {
            // The tests are combined with AND, and the first one that fails hides the row. Each
            // non-empty space-separated word from tbName is passed to IgnoreCaseContainsAll with
            // FullName; for example, "jo sm" gives ["jo","sm"].
            bool filterResult = true;
            var pUser = item as PaxtonUser;

            if (!pUser.User.FullName.IgnoreCaseContainsAll(this.tbName.Text.Split(
                new[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries)))
            {
                return false;
            }

            // A user with no company skips this test, so they pass whatever tbCompany holds.
            if (pUser.User.Company != null && !pUser.User.Company.Name.IgnoreCaseContainsAll(
                    this.tbCompany.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
            {
                return false;
            }

            // Index 0 is the blank entry inserted in the constructor and means no type filtering.
            if (this.cbxVisitorType.SelectedIndex > 0)
            {
                var ThisType = (VisitUserType)this.cbxVisitorType.SelectedItem;

                if (ThisType != null && pUser.User.DefaultVisitUserTypeId != ThisType.VisitUserTypeId)
                {
                    return false;
                }
            }

            // Only the date part of the expiry is compared, and a user is hidden when their expiry
            // is later than the picked date. With yesterday picked, a user expiring today is
            // hidden and one expiring yesterday is shown. If the picker is empty, this test is
            // skipped.
            if (this.dtpExpiry.SelectedDate.HasValue && pUser.Paxton.ExpiryDate.Date > this.dtpExpiry.SelectedDate.Value)
            {
                return false;
            }
            
            // With chkNoToken ticked, only users that had zero cards at load time remain.
            if (this.chkNoToken.IsChecked == true && pUser.Tokens > 0)
            {
                return false;
            }
            
            // Reaching this line means every test above passed.
            return filterResult;
        }
                
        /// <summary>
        /// The tb_ text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void tb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Calling Stop before Start restarts the one-second countdown instead of letting an
            // earlier tick fire.
            this.FilterDelayTimer.Stop();
            this.FilterDelayTimer.Start();
        }

        /// <summary>
        /// The dtp_ selected date changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void dtpExpiry_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Dates later than yesterday are pushed back to yesterday, so a user expiring today or
            // later can never pass the expiry test.
            if (this.dtpExpiry.SelectedDate > DateTime.Today.AddDays(-1))
            {
                this.dtpExpiry.SelectedDate = DateTime.Today.AddDays(-1);
            }

            if (this._paxtonUsersList != null)
            {
                this._paxtonUsersList.Refresh();
            }
        }

        /// <summary>
        /// The chk no token_ check changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void chkNoToken_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (this._paxtonUsersList != null)
            {
                this._paxtonUsersList.Refresh();
            }
        }

        /// <summary>
        /// The cbx visitor type_ selection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void cbxVisitorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._paxtonUsersList != null)
            {
                this._paxtonUsersList.Refresh();
            }
        }

        /// <summary>
        /// The btn_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            if (sender == this.btnCancel)
            {
                this.Close();
            }

            // Disable, Delete and RemovePIN share one loop. Only Delete removes cards and detaches
            // the reference, and all three then rewrite the user record.
            if (sender == this.btnDisable || sender == this.btnDelete || sender == this.btnRemovePIN)
            {
                // The loop enumerates the view, so only rows that pass the current filter and have
                // Selected true are affected; selected rows hidden by the filter are left
                // untouched.
                var SelectedUsers = this._paxtonUsersList.OfType<PaxtonUser>().Where(x => x.Selected == true);

                foreach (var user in SelectedUsers)
                {
                    if (sender == this.btnDelete)
                    {
                        // Every card of the user is deleted first. The third-party reference built
                        // from User.UserId is then detached under
                        // SessionVariables.PaxtonApplicationId.
                        var ListOfCards = SessionVariables.PaxtonOemClient.ViewCards(user.Paxton.UserId);

                        foreach (var card in ListOfCards)
                        {
                            SessionVariables.PaxtonOemClient.DeleteCard(card);
                        }

                        SessionVariables.PaxtonOemClient.DetachThirdPartyUserRef(
                                        user.Paxton.UserId,
                                        user.User.UserId.ToString(),
                                        SessionVariables.PaxtonApplicationId);
                    }

                    // The record is written back with its current values except the argument after
                    // Extension, which is passed as string.Empty, and the boolean after
                    // ActivationDate, which is true only for btnRemovePIN. The custom-field array
                    // must keep the Field1 to Field14 order shown.
                    SessionVariables.PaxtonOemClient.UpdateUserRecord(
                        user.Paxton.UserId,
                        user.Paxton.AccessLevelId,
                        user.Paxton.DepartmentId,
                        user.Paxton.AntiPassbackUser,
                        user.Paxton.AlarmUser,
                        user.Paxton.FirstName,
                        user.Paxton.MiddleName,
                        user.Paxton.Surname,
                        user.Paxton.Telephone,
                        user.Paxton.Extension,
                        string.Empty,
                        user.Paxton.Picture,
                        user.Paxton.ActivationDate,
                        sender == this.btnRemovePIN,
                        user.Paxton.Fax,
                        user.Paxton.ExpiryDate,
                        new[]
                            {
                                user.Paxton.Field1_100, user.Paxton.Field2_100, user.Paxton.Field3_50,
                                user.Paxton.Field4_50, user.Paxton.Field5_50, user.Paxton.Field6_50,
                                user.Paxton.Field7_50, user.Paxton.Field8_50, user.Paxton.Field9_50,
                                user.Paxton.Field10_50, user.Paxton.Field11_50, user.Paxton.Field12_50,
                                user.Paxton.Field13_Memo, user.Paxton.Field14_50
                            });
                }

                // The window closes after every selected user has been processed, whichever of the
                // three buttons was pressed.
                this.Close();
            }
        }
    }
}
