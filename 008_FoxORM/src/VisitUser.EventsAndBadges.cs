/*
 * Provides a visitor record's lifecycle operations: cancelling booked or arrived dates, building
 * unsaved visit events, creating visitor and pass records, filling a printable badge, and working
 * out when a pass expires. CancelVisit, UpdateVehicleRegistration and CreatePass change entities
 * tracked by the caller's BriroTo context, and only CancelVisit saves, and only when asked.
 * CreatePass stores the new pass id in TempPassID, which the check-in and pending event builders
 * fall back on when no pass id is given, so create the pass before building those events.
 * ParseBadge fills a tagged Canvas template in place, picking a day colour from location settings
 * and looking up custom field values. The event builders and several lookups read this.User, so it
 * must be loaded.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Windows;
    using FenraFen;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using System.Drawing.Imaging;
    using System.Windows.Media;

    public partial class VisitUser: EntityObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Cancels one of this visitor's dates. A booked date is fully cancelled, while an arrived
        /// (recurring) date is cut short from CancelDate on. Returns false when the date is not found or any
        /// exception occurs, and nothing is saved unless SaveChanges is true.
        /// </summary>
        public bool CancelVisit(BriroTo db, Guid performerId, Guid VisitUserDateId, DateTime CancelDate, bool SaveChanges = false)
        {
            // The catch below swallows every exception, including a duplicate-id error from
            // SingleOrDefault, and turns it into a false result.
            try
            {
                // Searches this visitor's loaded VisitUserDates collection rather than the
                // database, so a date belonging to another visitor is never found.
                VisitUserDate visitUserDate = VisitUserDates.Where(vud => vud.VisitUserDateId == VisitUserDateId).SingleOrDefault();
                if (visitUserDate != null)
                {
                    // Only Booked and Arrived dates are changed. Any other status leaves
                    // everything as it is, yet still reaches the save and the true result below.
                    if (visitUserDate.Status == (int)VisitStatus.Booked)
                    {
                        visitUserDate.Status = (int)VisitStatus.Cancelled;
                        // A booked cancellation is stamped with the current time. The arrived
                        // branch instead stamps its event with CancelDate.
                        VisitEvent visitEvent = GetCancelEvent(DateTime.Now);
                        visitEvent.PerformerUserId = performerId;
                        VisitEvents.Add(visitEvent);
                    }
                    else if (visitUserDate.Status == (int)VisitStatus.Arrived)
                    {
                        // Counts non-host attendee dates in the same DateGroup of the same visit
                        // that are not cancelled and still run past CancelDate. A stored date
                        // being cut short here matches these filters itself, so it contributes one
                        // to the count.
                        int count1 = db.VisitUserDates.Where(vud => vud.DateGroup == visitUserDate.DateGroup)
                                                        .Where(vud => vud.VisitUser.VisitId == visitUserDate.VisitUser.VisitId)
                                                        .Where(vud => !vud.VisitUser.IsHost)
                                                        .Where(vud => vud.Status != (int)VisitStatus.Cancelled)
                                                        .Where(vud => vud.RecurrenceEndDate == null || vud.RecurrenceEndDate > CancelDate)
                                                        .Count();

                        // Counts company dates in the same group and visit that are still live
                        // after CancelDate. These are added to the attendee count.
                        int count2 = db.VisitCompanyDates.Where(vcd => vcd.DateGroup == visitUserDate.DateGroup)
                                                            .Where(vcd => vcd.VisitCompany.VisitId == visitUserDate.VisitUser.VisitId)
                                                            .Where(vcd => vcd.Status != (int)VisitCompanyDateStatus.Cancelled)
                                                            .Where(vcd => vcd.RecurrenceEndDate == null || vcd.RecurrenceEndDate > CancelDate)
                                                            .Count();

                        // A total of one or less means nobody else stays on after this
                        // cancellation. For example, one arrived visitor and no companies gives 1
                        // + 0, so the hosts' dates end too. Two visitors give 2, and the hosts are
                        // left alone.
                        if (count1 + count2 <= 1)
                        {
                            // Selects the host dates in the group that would still be running
                            // after CancelDate. Host dates already ending earlier are left
                            // untouched.
                            List<VisitUserDate> hostVisitUserDateList = db.VisitUserDates.Where(vud => vud.DateGroup == visitUserDate.DateGroup)
                                                                        .Where(vud => vud.VisitUser.VisitId == visitUserDate.VisitUser.VisitId)
                                                                        .Where(vud => vud.VisitUser.IsHost)
                                                                        .Where(vud => vud.RecurrenceEndDate == null || vud.RecurrenceEndDate > CancelDate)
                                                                        .ToList();

                            foreach (VisitUserDate vud in hostVisitUserDateList)
                            {
                                // Ends each host date the day before CancelDate. A CancelDate of
                                // day 10 at midnight gives an end of day 9 at midnight. These
                                // entities come from db, so the change is tracked there and saved
                                // with it.
                                vud.RecurrenceEndDate = CancelDate.AddDays(-1);
                            }
                        }

                        // Both tests below compare against this threshold, including its time of
                        // day.
                        DateTime oneDayBeforeCancelledDate = CancelDate.AddDays(-1);

                        // With CancelDate at day 10 midnight, the threshold is day 9 midnight. An
                        // ExpectedDate on day 9 at 08:00 is past it, so the whole date is
                        // cancelled. A CancelDate of today or earlier also makes Today exceed the
                        // threshold. Only a start before the threshold combined with a future
                        // CancelDate shortens the recurrence instead.
                        if (visitUserDate.ExpectedDate > oneDayBeforeCancelledDate || DateTime.Today > oneDayBeforeCancelledDate)
                        {
                            // If checkout date is before the original visit expected date,
                            // then cancel the whole visit
                            visitUserDate.Status = (int)VisitStatus.Cancelled;
                        }
                        else
                        {
                            // Otherwise, cancel the selected dates
                            visitUserDate.RecurrenceEndDate = CancelDate.AddDays(-1);
                        }

                        // This event records CancelDate as its time rather than the moment of
                        // cancelling.
                        VisitEvent visitEvent = GetCancelEvent(CancelDate);
                        visitEvent.PerformerUserId = performerId;
                        VisitEvents.Add(visitEvent);
                    }

                    // Without SaveChanges, every change here, including the host dates, stays
                    // pending in db until the caller saves.
                    if (SaveChanges) db.SaveChanges();
                    // Returns true once the date was found, whether or not its status allowed any
                    // change.
                    return true;
                }
            }
            catch
            {
                // Ignore
            }

            // Reached when the id matches no date of this visitor, or when an exception was
            // swallowed.
            return false;
        }

        /// <summary>
        /// Sets ExpectedVehicleReg in both branches. When a stored Arrived event exists for this
        /// visitor, that event's VehicleReg is also overwritten. Nothing is saved here.
        /// </summary>
        public void UpdateVehicleRegistration(BriroTo db, string vehicleRegistration)
        {
            // Queries the database rather than the loaded VisitEvents. If several Arrived events
            // exist, an arbitrary one is taken, because there is no ordering.
            VisitEvent visitUserTo = db.VisitEvents.Where(ve => ve.VisitUserId == VisitUserId && ve.VisitEventType.VisitEventTypeId == (int)VisitEventTypeDM.VisitEventType.Arrived).FirstOrDefault();
            if (visitUserTo != null)
            {
                visitUserTo.VehicleReg = vehicleRegistration;
                ExpectedVehicleReg = vehicleRegistration;
            }
            else ExpectedVehicleReg = vehicleRegistration;
        }

        /// <summary>
        /// Builds an unsaved Arrived event for now without adding it anywhere, so the caller must
        /// attach it, for example through VisitEvents.Add. this.User must be non-null to read
        /// CompanyId.
        /// </summary>
        public VisitEvent GetCheckinEvent(Guid? PassId = null)
        {
            VisitEvent visitEvent = new VisitEvent
            {
                VisitEventId = Guid.NewGuid(),
                VisitUserId = VisitUserId,
                Time = DateTime.Now,
                Type = (int?)VisitEventTypeDM.VisitEventType.Arrived,
                VisitUserTypeId = VisitUserTypeId,
                VehicleReg = VehicleRegistration,
                CompanyId = this.User.CompanyId
            };

            // An explicit PassId wins. Otherwise the event takes TempPassID, which CreatePass sets
            // and which may still be null.
            if (PassId != null)
            {
                visitEvent.PassId = PassId;
            }
            else
            {
                visitEvent.PassId = TempPassID;
            }

            // The signature is linked only when one is loaded for this visitor.
            if (Signature != null)
            {
                visitEvent.SignatureId = Signature.SignatureId;
            }

            return visitEvent;
        }

        /// <summary>
        /// Builds an unsaved Departed event stamped now. It carries no pass or signature.
        /// </summary>
        public VisitEvent GetCheckoutEvent()
        {
            VisitEvent visitEvent = new VisitEvent
            {
                VisitEventId = Guid.NewGuid(),
                VisitUserId = VisitUserId,
                Time = DateTime.Now,
                Type = (int?)VisitEventTypeDM.VisitEventType.Departed,
                VisitUserTypeId = VisitUserTypeId,
                VehicleReg = VehicleRegistration,
                CompanyId = this.User.CompanyId
            };
            return visitEvent;
        }

        /// <summary>
        /// Builds an unsaved Cancelled event whose Time is the given date rather than now. It
        /// carries no vehicle registration, pass or signature. CancelVisit passes either now or the
        /// cancellation date.
        /// </summary>
        public VisitEvent GetCancelEvent(DateTime CancelDate)
        {
            VisitEvent visitEvent = new VisitEvent
            {
                VisitEventId = Guid.NewGuid(),
                VisitUserId = VisitUserId,
                Time = CancelDate,
                Type = (int?)VisitEventTypeDM.VisitEventType.Cancelled,
                VisitUserTypeId = VisitUserTypeId,
                CompanyId = this.User.CompanyId
            };

            return visitEvent;
        }

        /// <summary>
        /// Uses the same field rules as GetCheckinEvent, with the Pending type. An explicit PassId
        /// overrides TempPassID, and the signature is linked when loaded.
        /// </summary>
        public VisitEvent GetPendingEvent(Guid? PassId = null)
        {
            VisitEvent visitEvent = new VisitEvent
            {
                VisitEventId = Guid.NewGuid(),
                VisitUserId = VisitUserId,
                Time = DateTime.Now,
                Type = (int?)VisitEventTypeDM.VisitEventType.Pending,
                VisitUserTypeId = VisitUserTypeId,
                VehicleReg = VehicleRegistration,
                CompanyId = this.User.CompanyId
            };

            if (PassId != null)
            {
                visitEvent.PassId = PassId;
            }
            else
            {
                visitEvent.PassId = TempPassID;
            }

            if (Signature != null)
            {
                visitEvent.SignatureId = Signature.SignatureId;
            }

            return visitEvent;
        }

        /// <summary>
        /// Builds an unsaved FailedOnCheckin event stamped now, with no pass or signature.
        /// </summary>
        public VisitEvent GetFailedOnCheckInEvent()
        {
            VisitEvent visitEvent = new VisitEvent
            {
                VisitEventId = Guid.NewGuid(),
                VisitUserId = VisitUserId,
                Time = DateTime.Now,
                Type = (int?)VisitEventTypeDM.VisitEventType.FailedOnCheckin,
                VisitUserTypeId = VisitUserTypeId,
                VehicleReg = VehicleRegistration,
                CompanyId = this.User.CompanyId
            };

            return visitEvent;
        }

        /// <summary>
        /// Creates a new in-memory User, Visit and VisitUser that link to each other; none is added
        /// to a context. Unlike CreateVisitUserFromUser, VisitUserId is not assigned here.
        /// </summary>
        public static VisitUser CreateVisitUserFromName(VisitStatus VisitStatus, string FullName)
        {
            User u = new User
            {
                IsNewUser = true,
                UserId = Guid.NewGuid(),
                FullName = FullName
            };
            Visit v = new Visit(VisitStatus)
            {
                VisitId = Guid.NewGuid(),
            };
            VisitUser vu = new VisitUser
            {
                VisitId = v.VisitId,
                UserId = u.UserId,
                Visit = v,
                User = u,
                Status = (int)VisitUserDM.Status.Undefined
            };
            // Adding the visitor to the visit's collection makes the link run both ways, so the
            // visit also lists this visitor.
            v.VisitUsers.Add(vu);
            return vu;
        }

        /// <summary>
        /// Wraps an existing user in a fresh Visit and a VisitUser with a new id. u must not be
        /// null, since u.UserId is read.
        /// </summary>
        public static VisitUser CreateVisitUserFromUser(VisitStatus VisitStatus, User u)
        {
            Visit v = new Visit(VisitStatus)
            {
                VisitId = Guid.NewGuid(),
            };
            VisitUser vu = new VisitUser
            {
                VisitUserId = Guid.NewGuid(),
                VisitId = v.VisitId,
                UserId = u.UserId,
                Visit = v,
                User = u,
                Status = (int)VisitUserDM.Status.Undefined
            };
            v.VisitUsers.Add(vu);
            return vu;
        }

        /// <summary>
        /// Collects the distinct, non-null registrations recorded on events of every visit by this
        /// user, not just this visit. The result is cached on the object after the first call, and
        /// an empty list is cached too.
        /// </summary>
        public List<string> GetVehicleRegHistory(BriroTo db)
        {
            if (this.User != null)
            {
                // Once CachedVehicleRegHistory is set, later calls never query again, so
                // registrations saved afterwards do not appear on the same object.
                if (this.CachedVehicleRegHistory == null)
                {
                    this.CachedVehicleRegHistory = db.VisitEvents.Where(ve => ve.VisitUser.UserId == this.User.UserId)
                                        .Where(ve => ve.VehicleReg != null)
                                        .Select(ve => ve.VehicleReg).Distinct().ToList<string>();
                }
            }

            // When User is null, returns whatever is cached, which is null if nothing was ever
            // loaded.
            return this.CachedVehicleRegHistory;
        }

        /// <summary>
        /// Returns the registration on this user's most recent event by Time, or null if none has
        /// one. Unlike the history, it is not cached, and User must be loaded.
        /// </summary>
        public string GetLastVehicleReg(BriroTo db)
        {
            return db.VisitEvents.Where(ve => ve.VisitUser.UserId == this.User.UserId)
                                .Where(ve => ve.VehicleReg != null)
                                .OrderByDescending(ve => ve.Time)
                                .Select(ve => ve.VehicleReg)
                                .FirstOrDefault();
        }

        /// <summary>
        /// Picks a badge from the visitor type's per-day settings, creates an enabled pass for it
        /// and remembers the pass as TempPassID. Returns null without creating a pass when no badge
        /// is set for that type and day.
        /// </summary>
        public VisitUserPass CreatePass(BriroTo db)
        {
            // Defaults to today's weekday number, where Sunday is 0 and Saturday is 6.
            int Day = (int)DateTime.Now.DayOfWeek;

            if (VisitUserDates.Count() > 0)
            {
                VisitUserDate vud = VisitUserDates.Where(vud2 => vud2.Status == (int)VisitUserDM.Status.Booked).FirstOrDefault();
                if (vud != null)
                {
                    // A booked date's frequency decides the day. 0 or 7 gives the weekday of its
                    // ExpectedTime, for example a Wednesday start gives 3. A frequency of 1 gives
                    // 0. A null frequency also makes the test false and gives 0.
                    Day = vud.RecurrenceDayFrequency % 7 == 0 ? (int)vud.ExpectedTime.DayOfWeek : 0;
                }
            }

            // SingleOrDefault throws if the type has more than one setting for that day.
            Badge Badge = db.VisitUserTypeDaySettings.Where(vutds => vutds.VisitUserTypeId == VisitUserTypeId)
                                                    .Where(vutds => vutds.Day == Day)
                                                    .Select(vutds => vutds.Badge)
                                                    .SingleOrDefault();

            if (Badge == null) return null;
            // The expiry is copied from TempPassExpiry, so that value should be set before
            // calling.
            VisitUserPass p = new VisitUserPass()
            {
                VisitUserPassId = Guid.NewGuid(),
                BadgeId = Badge.BadgeId,
                ExpiryTime = TempPassExpiry,
                IsEnabled = true
            };
            // The pass joins this visitor's passes and is saved only when the caller saves the
            // context.
            VisitUserPasses.Add(p);
            // Later GetCheckinEvent and GetPendingEvent calls without a PassId pick up this pass.
            TempPassID = p.VisitUserPassId;
            return p;
        }

        /// <summary>
        /// Fills the given template Canvas according to each child's Tag and returns the same
        /// instance after changing it in place. The colour only changes from the
        /// default-constructed brush when the visit's locations have a common ancestor.
        /// </summary>
        public Canvas ParseBadge(Canvas Badge, IssuableItemIssue IssuableItemIssue, BriroTo db)
        {
            string SelectedColorCode = string.Empty;
            SolidColorBrush SelectedColor = new SolidColorBrush();
            // The issue's ids are kept on this visitor, so a badge run without an issue leaves
            // earlier values in place.
            if (IssuableItemIssue != null)
            {
                TempIssuableItemIssueId = IssuableItemIssue.IssuableItemIssueId;
                TempIssuableItemId = IssuableItemIssue.IssuableItemId;
            }
            
            // A recurring visit takes the weekday of its expected time. Otherwise today's weekday
            // is used, giving a value from 0 to 6.
            int dayOfWeek = 0;
            if (this.RecurrenceExpectedTime.HasValue)
                dayOfWeek = (int)this.RecurrenceExpectedTime.Value.DayOfWeek;
            else
                dayOfWeek = (int)DateTime.Now.DayOfWeek;

            IEnumerable<int> locationIds = this.Visit.Locations.Select(l => l.LocationId);

            // A deferred query of the colours set for the visit's locations on that weekday. The
            // test below runs it twice.
            IQueryable<string> locationDayColorCodes = db.LocationDaySettings.Where(lds => lds.Day == dayOfWeek)
                                                            .Where(lds => locationIds.Any(l => lds.LocationId == l))
                                                            .Select(lds => lds.Color);

            // Loads every location from db to find the closest location that contains all of the
            // visit's locations.
            Location CommonLocation = Location.GetYoungestCommonAncestor(this.Visit.Locations.ToList(), db.Locations.ToList());
            int? commonLocationId = CommonLocation != null ? (int?)CommonLocation.LocationId : null;
            if (CommonLocation != null)
            {
                // Uses the shared colour when all matching settings agree and the visit is one-off
                // or weekly. For example, two locations both set to one colour on Tuesday, weekly,
                // gives that colour. Differing colours, no settings, or a daily frequency fall
                // back to the common location's Day 7 row.
                if (locationDayColorCodes.Distinct().Count() == 1 && (RecurrenceDayFrequency == null || RecurrenceDayFrequency % 7 == 0))
                {
                    SelectedColorCode = locationDayColorCodes.FirstOrDefault();
                }
                else
                {
                    SelectedColorCode = db.LocationDaySettings.Where(lds => lds.Day == 7)
                                             .Where(lds => lds.LocationId == CommonLocation.LocationId)
                                             .Select(lds => lds.Color).FirstOrDefault();
                }
                
                // With no colour found, a built-in colour per weekday is used. Since dayOfWeek
                // always comes from DayOfWeek, it is 0 to 6 and the default arm is not reached. A
                // found code is parsed by ColorConverter, which throws on text it cannot read.
                if (SelectedColorCode == null)
                {// default locationDaySetting color code

                    switch ((int)dayOfWeek)
                    {
                        case (int)DayOfWeek.Sunday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Sunday);
                            break;
                        case (int)DayOfWeek.Monday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Monday);
                            break;
                        case (int)DayOfWeek.Tuesday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Tuesday);
                            break;
                        case (int)DayOfWeek.Wednesday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Wednesday);
                            break;
                        case (int)DayOfWeek.Thursday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Thursday);
                            break;
                        case (int)DayOfWeek.Friday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Friday);
                            break;
                        case (int)DayOfWeek.Saturday:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Saturday);
                            break;
                        default:
                            SelectedColor = new SolidColorBrush(DefaultDailyColors.Override);
                            break;
                    }
                }
                else SelectedColor = new SolidColorBrush((Color) ColorConverter.ConvertFromString(SelectedColorCode));
            }

            // Only TextBlock, Image and Shape children are handled. Other elements, and any nested
            // inside panels, are left unchanged.
            foreach (UIElement ui in Badge.Children)
            {
                if (ui is TextBlock)
                {
                    TextBlock txtBox = ui as TextBlock;
                    if (txtBox.Tag != null)
                    {
                        // A TextBlock tag holds comma-separated keys, each applied in turn, so a
                        // later key can overwrite text set by an earlier one. A Tag that is not a
                        // string throws here.
                        string[] tags = ((string)txtBox.Tag).Split(',');
                        foreach (string tag in tags)
                        {
                            if (tag == "DailyColor") txtBox.Foreground = SelectedColor;
                            // The expected key form is CustomField|typeId. With no id, or an id
                            // that fails to parse, the text is left as it is.
                            if (tag.StartsWith("CustomField"))
                            {
                                string[] temp = tag.Split('|');
                                if (temp.Length > 1)
                                {
                                    int customFieldTypeId;
                                    if (Int32.TryParse(temp[1], out customFieldTypeId))
                                    {
                                        // Takes the first field of that type belonging to the
                                        // user, the visit user or the common location. If none
                                        // exists, the text is blanked. Without a common
                                        // location, no location field matches.
                                        CustomField cf = db.CustomFields.Where(cf2 => (cf2.GuidId == this.UserId && cf2.CustomFieldTypeId == customFieldTypeId) ||
                                                                                (cf2.GuidId == this.VisitUserId && cf2.CustomFieldTypeId == customFieldTypeId) ||
                                                                                (cf2.IntId == commonLocationId && cf2.CustomFieldTypeId == customFieldTypeId)
                                                                            ).FirstOrDefault();

                                        if (cf != null) txtBox.Text = cf.DataValue;
                                        else txtBox.Text = string.Empty;
                                    }
                                }
                            }
                            // IssuableItem keys are applied only when an issue is given. Otherwise
                            // the template's text for them stays as designed.
                            if (IssuableItemIssue != null)
                            {
                                if (tag.StartsWith("IssuableItem"))
                                {
                                    // Keys must match exactly. An unknown IssuableItem key leaves
                                    // the text unchanged. A missing EndTime shows as empty text,
                                    // and the access level shows as its numeric id.
                                    switch (tag)
                                    {
                                        case "IssuableItem|Category":
                                            txtBox.Text = IssuableItemIssue.IssuableItem.IssuableItemCategory.Description;
                                            break;
                                        case "IssuableItem|Description":
                                            txtBox.Text = IssuableItemIssue.IssuableItem.Description;
                                            break;
                                        case "IssuableItem|StartTime":
                                            txtBox.Text = IssuableItemIssue.StartTime.ToVerboseString();
                                            break;
                                        case "IssuableItem|EndTime":
                                            txtBox.Text = IssuableItemIssue.EndTime == null ? "" : IssuableItemIssue.EndTime.Value.ToVerboseString();
                                            break;
                                        case "IssuableItem|Quantity":
                                            txtBox.Text = IssuableItemIssue.Quantity.ToString();
                                            break;
                                        case "IssuableItem|AccessLevel":
                                            txtBox.Text = IssuableItemIssue.AccessLevelId.ToString();
                                            break;
                                        case "IssuableItem|Notes":
                                            txtBox.Text = IssuableItemIssue.Notes;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (ui is Image)
                {
                    // An image's whole Tag is tested with Contains rather than split on commas,
                    // and the type id is read from the part after the first bar.
                    Image img = ui as Image;
                    if (img.Tag != null)
                    {
                        if (img.Tag.ToString().Contains("CustomField"))
                        {
                            string[] temp = img.Tag.ToString().Split('|');
                            if (temp.Length > 1)
                            {
                                int customFieldTypeId;
                                if (Int32.TryParse(temp[1], out customFieldTypeId))
                                {
                                    // The match is wider than for text: the company, the visit and
                                    // the common location's fields can also supply the value.
                                    // Reading this.User.CompanyId requires User to be loaded.
                                    CustomField cf = db.CustomFields.Where(cf2 => (cf2.GuidId == this.UserId && cf2.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf2.GuidId == this.VisitUserId && cf2.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf2.GuidId == this.User.CompanyId && cf2.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf2.GuidId == this.VisitId && cf2.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf2.IntId == commonLocationId && cf2.CustomFieldTypeId == customFieldTypeId)
                                                                        ).FirstOrDefault();

                                    // The field's value is rendered as a QR code, passed through
                                    // BMP bytes into a bitmap image, and set as the source. With
                                    // no field, the image is cleared.
                                    if (cf != null) img.Source = ImageHelper.ConvertByteArrayToBitmapImage(ImageHelper.ConvertImageToByteArray(QRCodeHelper.GetQRCodeImage(cf.DataValue), ImageFormat.Bmp));
                                    else img.Source = null;
                                }
                            }
                        }
                    }
                }
                else if (ui is Shape)
                {
                    Shape shape = ui as Shape;
                    if (shape.Tag != null)
                    {
                        // A shape is filled with the selected colour when its string Tag contains
                        // DailyColor anywhere. A non-string Tag throws.
                        if (((string)shape.Tag).Contains("DailyColor")) shape.Fill = SelectedColor;
                    }
                }
            }

            return Badge;
        }

        /// <summary>
        /// Works out a pass expiry from the visitor's dates and the visitor type's default expiry
        /// settings, which are zero days and zero time when there are no defaults.
        /// DefaultPassExpiryTime must have a value whenever it is read.
        /// </summary>
        public DateTime CalculateExpiry()
        {
            // Takes the first booked date, which may not be the latest one.
            VisitUserDate lastRecurrenceVisitUserDate = VisitUserDates.Where(vud => vud.Status == (int)VisitUserDM.Status.Booked)
                                                                    .FirstOrDefault();

            // Matches a booked recurring date that runs until at least today at 23:59:59, the
            // value that AddDays(1).AddSeconds(-1) gives.
            if (lastRecurrenceVisitUserDate != null
                && lastRecurrenceVisitUserDate.RecurrenceEndDate != null
                && lastRecurrenceVisitUserDate.RecurrenceEndDate >= DateTime.Today.AddDays(1).AddSeconds(-1))
            {
                // If there is no setting for default expiry time,
                // then expiry time is the last date of the selected host user dates

                if (Visit.VisitType != null
                    && VisitUserType.DefaultPassExpiryNoDays == 0
                    && VisitUserType.DefaultPassExpiryTime.Value.Ticks == 0)
                {
                    // With no defaults, the pass lasts as long as that date's recurrence.
                    // Otherwise, the else branch ends it tonight at 23:59:00.
                    return lastRecurrenceVisitUserDate.EndTimeOrRecurrance.Value;
                }
                else
                {
                    return new DateTime(DateTime.Now.Year,
                                        DateTime.Now.Month,
                                        DateTime.Now.Day,
                                        23,
                                        59,
                                        0);
                }
            }
            else
            {
                // A null VisitType skips this branch without reading VisitUserType, and so falls
                // through to the default-days formula below.
                if (Visit.VisitType != null
                    && VisitUserType.DefaultPassExpiryNoDays == 0
                    && VisitUserType.DefaultPassExpiryTime.Value.Ticks == 0)
                {
                    // Null end times sort first, so the last item has the latest non-null end. The
                    // result is null only if every end time is null. An empty date list throws
                    // here.
                    DateTime? LastEndTime = VisitUserDates.OrderBy(vud => vud.EndTime).LastOrDefault().EndTime;

                    DateTime defaultPassExpiry = new DateTime();

                    if (LastEndTime != null)
                    {
                        // Keeps only the time of day. A last end at 17:30 on any day gives today
                        // at 17:30.
                        defaultPassExpiry = new DateTime(DateTime.Now.Year,
                                                DateTime.Now.Month,
                                                DateTime.Now.Day,
                                                ((DateTime)LastEndTime).Hour,
                                                ((DateTime)LastEndTime).Minute,
                                                ((DateTime)LastEndTime).Second);
                    }
                    else
                    {
                        //  If there is no end time, set expiry to 11:59pm 
                        defaultPassExpiry = new DateTime(DateTime.Now.Year,
                                        DateTime.Now.Month,
                                        DateTime.Now.Day,
                                        23,
                                        59,
                                        0);

                        // A positive length gives now plus that many minutes, for example 90 gives
                        // now plus an hour and a half. A negative length counts back from
                        // tonight's midnight, so -60 gives 23:00. A length of zero keeps 23:59.
                        if (Visit.VisitType.DefaultLength > 0)
                        {
                            // Expiry is extended beyond 11:59pm if default length is positive
                            defaultPassExpiry = DateTime.Now.AddMinutes(Visit.VisitType.DefaultLength);
                        }

                        else if (Visit.VisitType.DefaultLength < 0)
                        {
                            // Expiry is reduced before 11:59pm if default length is negative
                            defaultPassExpiry = DateTime.Now.Date.AddDays(1).AddMinutes(Visit.VisitType.DefaultLength);
                        }
                    }

                    // Need this condition to comply with the default end date
                    return (LastEndTime == null || LastEndTime < defaultPassExpiry) ?
                            defaultPassExpiry :
                            (DateTime)LastEndTime;
                }
                else
                {
                    // Check when the first expected visit user date
                    DateTime firstVisitUserDateExpectedTime = DateTime.Now;

                    // With no dates, the start stays at now. Otherwise, the earliest ExpectedTime
                    // is used, raised to now if it has already passed.
                    if (VisitUserDates.Count() > 0)
                    {
                        firstVisitUserDateExpectedTime = VisitUserDates.OrderBy(vud => vud.ExpectedTime).FirstOrDefault().ExpectedTime;

                        if (firstVisitUserDateExpectedTime < DateTime.Now)
                            firstVisitUserDateExpectedTime = DateTime.Now;
                    }

                    // Adds the default days to the start's date, then adds the default time of
                    // day. For example, 2 days and 18:00 with a start today gives two days from
                    // now at 18:00.
                    return firstVisitUserDateExpectedTime.Date.AddDays((double)this.VisitUserType.DefaultPassExpiryNoDays).AddTicks(this.VisitUserType.DefaultPassExpiryTime.Value.Ticks);
                } 
            }
        }
    }
}
