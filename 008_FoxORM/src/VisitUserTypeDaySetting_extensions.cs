/*
 * Gives VisitUserTypeDaySetting a readable ToString and turns changes to its Badge association
 * into Badge property notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Fox.ORM
{
    public partial class VisitUserTypeDaySetting
    {
        public override string ToString()
        {
            // Shows an empty badge description when Badge is null. Day is read as DayOfWeek, so 0 shows Sunday.
            return String.Concat(GetType().FullName, ": Badge - ", Badge != null ? Badge.Description : null, " Day - ", Enum.Parse(typeof(DayOfWeek), Day.ToString()));
        }

        /// <summary>
        /// Subscribing in the constructor covers every instance, including those made by the
        /// factory method.
        /// </summary>
        public VisitUserTypeDaySetting()
        {
            BadgeReference.AssociationChanged += new CollectionChangeEventHandler(BadgeReference_AssociationChanged);
        }

        /// <summary>
        /// A Remove action raises PropertyChanging, and any other action, such as Add, raises
        /// PropertyChanged. A replacement that fires Remove then Add therefore reports changing
        /// before changed.
        /// </summary>
        private void BadgeReference_AssociationChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                OnPropertyChanging("Badge");
            }
            else
            {
                OnPropertyChanged("Badge");
            }
        }
    }
}
