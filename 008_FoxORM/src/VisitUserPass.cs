/*
 * Entity for a visitor's pass, carrying its expiry, enabled flag, validation value and links to
 * its VisitUser and Badge, plus helpers that format the expiry and render a printable badge.
 * AsDailyBadge takes the badge's canvas and picks a color for the pass day from location day
 * settings, the override setting of the visit locations' common ancestor, or built-in defaults. It
 * then walks the canvas children, filling tagged text, QR code images and shapes from the
 * database. AsDailyBadgeBitmap lays that canvas out, renders it, scales it to fit a requested size
 * and returns JPEG bytes. Scalar setters report changes for Entity Framework's tracking, and
 * navigation properties go through the relationship manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using MessagingToolkit.QRCode.Codec;
using FenraFen;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Objects.DataClasses;

namespace Fox.ORM
{
    #region Classes
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserPass")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VisitUserPass : EntityObject
    {
        /// <summary>
        /// Backing fields for the mapped scalar properties; the property setters below assign them
        /// between change-reporting calls.
        /// </summary>
        private System.Guid _VisitUserPassId;
        private System.Guid _VisitUserId;
        private Nullable<System.DateTime> _ExpiryTime;
        private Nullable<System.Guid> _BadgeId;
        private bool _IsEnabled;
        private Int32  _PassValidation;
        /// <summary>
        /// Whole days from today's midnight to the expiry, truncated toward zero by the int cast.
        /// An expiry tomorrow at 18:00 gives 1.75, so 1; one at 06:00 today gives 0.25, so 0; one
        /// at 18:00 yesterday gives -0.25, also 0. Null when there is no expiry.
        /// </summary>
        public Nullable<Int32> DaysExpiresIn
        {
            get
            {
                if (ExpiryTime.HasValue)
                {
                    int i = (int)(ExpiryTime.Value - DateTime.Today).TotalDays;
                    return i;
                }
                return null;
            }
        }
        #region Factory Method
        /// <summary>
        /// Every new pass gets a fresh Guid key and starts enabled; CreateVisitUserPass then
        /// overwrites both with its arguments.
        /// </summary>
        public VisitUserPass()
        {
            this.VisitUserPassId = Guid.NewGuid();
            this.IsEnabled = true;
        }
        /// <summary>
        /// A null expiry shows as the text No Expiry; otherwise the date is formatted by the
        /// ToNiceString extension.
        /// </summary>
        public string ExpiryDateTimeString
        {
            get
            {
                return ExpiryTime.HasValue ? ExpiryTime.Value.ToNiceString() : "No Expiry";
            }
        }
        /// <summary>
        /// Same as ExpiryDateTimeString but formats through ToNiceTimeString with false passed in.
        /// </summary>
        public string ExpiryTimeString
        {
            get
            {
                return ExpiryTime.HasValue ? ExpiryTime.Value.ToNiceTimeString(false) : "No Expiry";
            }
        }
        /// <summary>
        /// Builds a canvas from Badge.AsCanvas and fills it for this pass, querying db for day
        /// colors and custom fields. It reads Badge, VisitUser, VisitUser.Visit and its Locations
        /// through navigation properties, so these must be non-null when called; the image branch
        /// also reads VisitUser.User.
        /// </summary>
        public Canvas AsDailyBadge(BriroTo db)
        {

            Canvas canvas = this.Badge.AsCanvas;
            /* Get The Daily Color */
            string BadgeColor = string.Empty;
            // Day index 0 to 6 as System.DayOfWeek numbers them, Sunday being 0; it selects both
            // the LocationDaySettings rows and the default color.
            int PassDayOfWeek = 0;
            if (VisitUser.RecurrenceExpectedTime.HasValue) // Prebooking EXISTS Meaning the day could be a RecurrenceExpectedTime.Value.DayOfWeek
                PassDayOfWeek = (int)VisitUser.RecurrenceExpectedTime.Value.DayOfWeek;
            else // No PrePBooking, The day is today's date and DayOfWeek
                PassDayOfWeek = (int)DateTime.Now.DayOfWeek;
            /* Get the colors of all locations for the day of week desired */
            IEnumerable<int> PassLocationIDs = this.VisitUser.Visit.Locations.Select(l => l.LocationId);
            // Deferred query for the colors the visit's locations have set for that day; it runs
            // when Distinct().Count() and FirstOrDefault execute below, each as its own database
            // round trip.
            IQueryable<string> DailyColor = db.LocationDaySettings.Where(lds => lds.Day == PassDayOfWeek)
                                                                 .Where(lds => PassLocationIDs.Any(l => lds.LocationId == l))
                                                                 .Select(lds => lds.Color);
            // Common ancestor of the visit's locations within the full location list, which is
            // loaded into memory here; it supplies the override color and one custom-field match.
            Location CommonLocation = Location.GetYoungestCommonAncestor(VisitUser.Visit.Locations.ToList(), db.Locations.ToList());
            // There are multiple Locations but they are all the same color
            // Grab that Color
            if (DailyColor.Distinct().Count() == 1 && ( !VisitUser.RecurrenceDayFrequency.HasValue || VisitUser.RecurrenceDayFrequency.Value % 7 == 0))
            { BadgeColor = DailyColor.FirstOrDefault(); }
            else
            { BadgeColor = db.LocationDaySettings.Where(lds => lds.Day == 7)//Day 7 refers to the "Override" settings
                .Where(lds => lds.LocationId == CommonLocation.LocationId)
                .Select(lds => lds.Color).FirstOrDefault();
            }
            SolidColorBrush brush = new SolidColorBrush();
            // Null means neither query found a color, so the DefaultDailyColors entry for the pass
            // day is used; a stored string is parsed by ColorConverter, which accepts forms such
            // as #FF00FF00 or a named color like Red.
            if (BadgeColor == null)
            {
                switch (PassDayOfWeek)
                {
                    case (int)DayOfWeek.Sunday:
                        brush = new SolidColorBrush(DefaultDailyColors.Sunday);
                        break;
                    case (int)DayOfWeek.Monday:
                        brush = new SolidColorBrush(DefaultDailyColors.Monday);
                        break;
                    case (int)DayOfWeek.Tuesday:
                        brush = new SolidColorBrush(DefaultDailyColors.Tuesday);
                        break;
                    case (int)DayOfWeek.Wednesday:
                        brush = new SolidColorBrush(DefaultDailyColors.Wednesday);
                        break;
                    case (int)DayOfWeek.Thursday:
                        brush = new SolidColorBrush(DefaultDailyColors.Thursday);
                        break;
                    case (int)DayOfWeek.Friday:
                        brush = new SolidColorBrush(DefaultDailyColors.Friday);
                        break;
                    case (int)DayOfWeek.Saturday:
                        brush = new SolidColorBrush(DefaultDailyColors.Saturday);
                        break;
                    default: //Override
                        brush = new SolidColorBrush(DefaultDailyColors.Override);
                        break;
                }
            }
            else { brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(BadgeColor)); }
            // Only direct children of the canvas are inspected; elements nested inside panels are
            // not changed. Which change applies depends on the child's type and its Tag string.
            foreach (UIElement item in canvas.Children)
            {
                if (item is TextBlock)
                {
                    TextBlock tblock = item as TextBlock;
                    if (tblock.Tag != null)
                    {
                        // A TextBlock Tag is a comma-separated list; for example
                        // DailyColor,CustomField|12 recolors the text and fills it with the value
                        // of custom field type 12.
                        string[] propertyNames = ((String)tblock.Tag).Split(',');
                        foreach (String name in propertyNames)
                        {
                            if (name == "DailyColor") { tblock.Foreground = (System.Windows.Media.Brush)brush; }
                            // Contains is a substring test, so any name holding CustomField
                            // qualifies. The text between the first '|' and any next '|' must
                            // parse as an int, or the text is left as it is.
                            if (name.Contains("CustomField"))
                            {
                                string[] splitValues = name.Split('|');
                                if (splitValues.Length > 1)
                                {
                                    int customFieldTypeId;
                                    if (int.TryParse(splitValues[1], out customFieldTypeId))
                                    {
                                        // Matches a field of that type attached to the visitor's
                                        // user, to this visit user, or to the common location;
                                        // FirstOrDefault takes whichever the database returns
                                        // first when several match.
                                        CustomField field = db.CustomFields.Where(cf => (cf.GuidId == VisitUser.UserId && cf.CustomFieldTypeId == customFieldTypeId) ||
                                                                                        (cf.GuidId == VisitUserId && cf.CustomFieldTypeId == customFieldTypeId) ||
                                                                                        (cf.IntId == CommonLocation.LocationId && cf.CustomFieldTypeId == customFieldTypeId))
                                                                   .FirstOrDefault();
                                        // No match clears the text rather than leaving the
                                        // design's own text in place.
                                        if (field != null) { tblock.Text = field.DataValue; }
                                        else { tblock.Text = string.Empty; }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (item is Image)
                {
                    Image imgItem = item as Image;
                    if (imgItem.Tag != null)
                    {
                        // An Image Tag holds a single CustomField|id entry, not a list, and its
                        // lookup also accepts fields attached to the user's company and to the
                        // visit.
                        if ((imgItem.Tag).ToString().Contains("CustomField"))
                        {
                            string[] splitValues = (imgItem.Tag).ToString().Split('|');
                            if (splitValues.Length > 1)
                            {
                                int customFieldTypeId;
                                if (int.TryParse(splitValues[1], out customFieldTypeId))
                                {
                                    CustomField field = db.CustomFields.Where(cf => 
                                                                            (cf.GuidId == VisitUser.UserId && cf.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf.GuidId == VisitUserId && cf.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf.GuidId == VisitUser.User.CompanyId && cf.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf.GuidId == VisitUser.VisitId && cf.CustomFieldTypeId == customFieldTypeId) ||
                                                                            (cf.IntId == CommonLocation.LocationId && cf.CustomFieldTypeId == customFieldTypeId))
                                                                   .FirstOrDefault();
                                    // A found value is encoded as a QR code in alphanumeric mode
                                    // with error correction level M, passed through BMP bytes and
                                    // turned into a WPF BitmapImage; with no match the image is
                                    // emptied.
                                    if (field != null)
                                        imgItem.Source = field.DataValue.GetQRCodeImage(2, 0, QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, QRCodeEncoder.ERROR_CORRECTION.M).ConvertImageToByteArray(System.Drawing.Imaging.ImageFormat.Bmp).ConvertByteArrayToBitmapImage();
                                    else
                                        imgItem.Source = null;
                                }
                            }
                        }
                    }
                }
                else if(item is Shape)
                {
                    Shape shapeItem = item as Shape;
                    // Shapes whose Tag contains DailyColor are filled with the day brush; other
                    // shapes keep their design.
                    if (shapeItem.Tag != null && ((String)shapeItem.Tag).Contains("DailyColor"))
                    {
                        shapeItem.Fill = (System.Windows.Media.Brush)brush;
                    }
                }
            }
            return canvas;
        }

        /// <summary>
        /// Renders AsDailyBadge to a JPEG byte array. visitUser becomes the canvas DataContext for
        /// any bindings in the design, while colors and custom fields come from this pass's own
        /// VisitUser. Returns null if AsDailyBadge yields no canvas.
        /// </summary>
        public byte[] AsDailyBadgeBitmap(BriroTo db, VisitUser visitUser, int? ImageWidth = null, int? ImageHeight = null)
        {
            byte[] returnMe = null; 
            Canvas badgeCanvas = this.AsDailyBadge(db);
            if (badgeCanvas != null)
            {
                Size originalSize = new Size(badgeCanvas.Width, badgeCanvas.Height);
                Size newSize = originalSize;
                // The target size changes only when both dimensions are given; otherwise the
                // canvas's own Width and Height are kept.
                if (ImageWidth.HasValue && ImageHeight.HasValue)
                {
                    newSize = new Size(ImageWidth.Value, ImageHeight.Value);
                }
                // A white background fills areas the design leaves transparent, which JPEG cannot
                // store.
                badgeCanvas.Background = Brushes.White;
                badgeCanvas.DataContext = visitUser;
                // Hosting the canvas in a Viewbox and running Measure, Arrange and UpdateLayout
                // gives the canvas and its children a layout at the original size before
                // rendering, since a canvas that was never shown has none. Clearing Child
                // afterwards detaches it so it can be rendered on its own.
                Viewbox container = new Viewbox();
                container.Child = badgeCanvas;
                container.Measure(originalSize);
                container.Arrange(new Rect(originalSize));
                container.UpdateLayout();
                container.Child = null;
                // At 96 DPI one device-independent unit is one pixel, so the bitmap matches the
                // canvas size; fractional sizes are truncated by the int cast.
                RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)originalSize.Width, (int)originalSize.Height, 96d, 96d, PixelFormats.Default);
                renderBitmap.Render(badgeCanvas);
                using (MemoryStream stream = new MemoryStream())
                {
                    BitmapEncoder encoder = new BmpBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                    encoder.Save(stream);
                    // The BMP is read back into System.Drawing while the stream is still open,
                    // which GDI+ requires for a bitmap loaded from a stream.
                    System.Drawing.Bitmap unsizedBitmap = new System.Drawing.Bitmap(stream);
                    using (unsizedBitmap)
                    {
                        Size adjustedSize;
                        // Scales to fit by the longer side and keeps the aspect ratio: a 400x200
                        // render asked for 300x300 becomes 300x150, and a 200x400 one becomes
                        // 150x300. The other requested dimension is not checked, so 400x200 asked
                        // for 100x20 becomes 100x50.
                        if (unsizedBitmap.Width > unsizedBitmap.Height)
                        {
                            double widthToHeight = unsizedBitmap.Height / (double) unsizedBitmap.Width;
                            adjustedSize = new Size(newSize.Width, newSize.Width * widthToHeight);
                        }
                        else
                        {
                            double heightToWidth = unsizedBitmap.Width / (double) unsizedBitmap.Height;
                            adjustedSize = new Size(newSize.Height * heightToWidth, newSize.Height);
                        }
                        System.Drawing.Bitmap adjustedBitmap = (unsizedBitmap).ResizeBitmap((int)adjustedSize.Width, (int)adjustedSize.Height);
                        using (adjustedBitmap)
                        {
                            // Encoded with 100 as the quality argument; both bitmaps are disposed
                            // by the using blocks after encoding.
                            returnMe = adjustedBitmap.ConvertBitmapToJpegByteArray(100);
                        }
                    }
                }
            }
            return returnMe;
        }

        /// <summary>
        /// Expiry date with the time moved to 12:00 noon; for example, an expiry at 23:30 becomes
        /// noon of that same day. No time-zone conversion is applied and the result has Kind
        /// Unspecified; it is null when there is no expiry.
        /// </summary>
        public DateTime? UniversalTime
        {
            get
            {
                return (ExpiryTime.HasValue ? (DateTime?)new DateTime(ExpiryTime.Value.Year,
                            ExpiryTime.Value.Month,
                            ExpiryTime.Value.Day,
                            12,
                            0,
                            0) : ExpiryTime);
            }
        }

        /// <summary>
        /// Create a new VisitUserPass object.
        /// </summary>
        /// <param name="visitUserPassId">Initial value of the VisitUserPassId property.</param>
        /// <param name="visitUserId">Initial value of the VisitUserId property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        /// <param name="passValidation">Initial value of the PassValidation property.</param>
        public static VisitUserPass CreateVisitUserPass(global::System.Guid visitUserPassId, global::System.Guid visitUserId, global::System.Boolean isEnabled, global::System.Int32 passValidation)
        {
            // Runs the constructor first, so the Guid it generates and its IsEnabled default are
            // immediately replaced by the arguments.
            VisitUserPass visitUserPass = new VisitUserPass();
            visitUserPass.VisitUserPassId = visitUserPassId;
            visitUserPass.VisitUserId = visitUserId;
            visitUserPass.IsEnabled = isEnabled;
            visitUserPass.PassValidation = passValidation;
            return visitUserPass;
        }

        #endregion Factory Method

        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property VisitUserPassId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitUserPassId
        {
            get
            {
                return _VisitUserPassId;
            }
            set
            {
                // The key setter reports only real changes; the other scalar setters below report
                // on every assignment, even with an equal value.
                if (_VisitUserPassId != value)
                {
                    this.ReportPropertyChanging("VisitUserPassId");
                    _VisitUserPassId = StructuralObject.SetValidValue(value, "VisitUserPassId");
                    this.ReportPropertyChanged("VisitUserPassId");
                }
            }
        }
    
        /// <summary>
        /// There are no comments for Property VisitUserId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitUserId
        {
            get
            {
                return _VisitUserId;
            }
            set
            {
                this.ReportPropertyChanging("VisitUserId");
                _VisitUserId = StructuralObject.SetValidValue(value, "VisitUserId");
                this.ReportPropertyChanged("VisitUserId");
            }
        }
    
        /// <summary>
        /// There are no comments for Property ExpiryTime in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ExpiryTime
        {
            get
            {
                return _ExpiryTime;
            }
            set
            {
                this.ReportPropertyChanging("ExpiryTime");
                _ExpiryTime = StructuralObject.SetValidValue(value, "ExpiryTime");
                this.ReportPropertyChanged("ExpiryTime");
            }
        }
    
        /// <summary>
        /// There are no comments for Property BadgeId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> BadgeId
        {
            get
            {
                return _BadgeId;
            }
            set
            {
                this.ReportPropertyChanging("BadgeId");
                _BadgeId = StructuralObject.SetValidValue(value, "BadgeId");
                this.ReportPropertyChanged("BadgeId");
            }
        }
    
        /// <summary>
        /// There are no comments for Property IsEnabled in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                this.ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                this.ReportPropertyChanged("IsEnabled");
            }
        }
    
        /// <summary>
        /// There are no comments for Property PassValidation in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PassValidation
        {
            get
            {
                return _PassValidation;
            }
            set
            {
                this.ReportPropertyChanging("PassValidation");
                _PassValidation = StructuralObject.SetValidValue(value, "PassValidation");
                this.ReportPropertyChanged("PassValidation");
            }
        }

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserPass_VisitUser", "VisitUser")]
        public VisitUser VisitUser
        {
            // Resolves the related VisitUser through the FK_VisitUserPass_VisitUser relationship;
            // Value is null when the reference holds no entity.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserPass_VisitUser", "VisitUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserPass_VisitUser", "VisitUser").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitUser> VisitUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserPass_VisitUser", "VisitUser");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUser>("FoxModel.FK_VisitUserPass_VisitUser", "VisitUser", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserPass_Badge", "Badge")]
        public Badge Badge
        {
            // Related Badge through FK_VisitUserPass_Badge; AsDailyBadge reads its AsCanvas as the
            // starting design.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_VisitUserPass_Badge", "Badge").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_VisitUserPass_Badge", "Badge").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Badge> BadgeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_VisitUserPass_Badge", "Badge");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Badge>("FoxModel.FK_VisitUserPass_Badge", "Badge", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
