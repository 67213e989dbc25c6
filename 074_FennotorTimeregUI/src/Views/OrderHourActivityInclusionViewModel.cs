/*
 * Edits which hour activities count for one order. Setting OrderNo runs Refresh, which loads that
 * order's inclusion rows and all hour activities sorted by ActivityID, then builds one item per
 * activity. Each item holds its view model, so toggling IsIncluded calls Save, which adds a row
 * when none exists or removes the matching ones, and then commits. Refresh and Save each open and
 * dispose their own UniT context from the connection factory, so no context outlives a call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.UniT;

namespace Fennotor.Timereg.UI.Views
{
    /// <summary>
    /// Lists every hour activity with whether it counts for the order; a change of IsIncluded on
    /// an item is saved at once as an OrderHourActivityInclusion row (added or removed).
    /// </summary>
    public class OrderHourActivityInclusionViewModel : INotifyPropertyChanged
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private int orderNo;
        /// <summary>
        /// Replaced whole by each Refresh and never edited in place, so the Items change event is
        /// what lets a view show the new list.
        /// </summary>
        private IList<OrderHourActivityInclusionItem> items = new List<OrderHourActivityInclusionItem>();

        public event PropertyChangedEventHandler PropertyChanged;

        public OrderHourActivityInclusionViewModel(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        /// <summary>
        /// Setting another order number reloads the list for that order.
        /// </summary>
        public int OrderNo
        {
            get
            {
                return orderNo;
            }
            set
            {
                // Setting the same number does nothing. Since the field starts at 0, setting 0
                // first never loads a list, and Refresh must be called directly.
                if (orderNo == value)
                {
                    return;
                }
                orderNo = value;
                OnPropertyChanged(PropertyChangedArgs.OrderNo);
                // Raised before the reload, so listeners see the new OrderNo while Items still
                // holds the previous order's list.
                Refresh();
            }
        }

        public IList<OrderHourActivityInclusionItem> Items
        {
            get
            {
                return items;
            }
            private set
            {
                items = value;
                OnPropertyChanged(PropertyChangedArgs.Items);
            }
        }

        public void Refresh()
        {
            var orderRef = OrderNo;
            using (var context = connectionFactory.CreateUniTDbContext())
            {
                var included = context.OrderHourActivityInclusions.Where(i => i.OrderRef == orderRef).Select(i => i.HourActivityRef).ToList();
                // The first ToList ends the database query. Items are then built in memory, with
                // included.Contains checking each ActivityID against the loaded rows.
                Items = context.HourActivity.OrderBy(a => a.ActivityID).ToList()
                    .Select(a => new OrderHourActivityInclusionItem(this, a.ActivityID, a.ActivityName, included.Contains(a.ActivityID)))
                    .ToList();
            }
        }

        internal void Save(OrderHourActivityInclusionItem item)
        {
            var orderRef = OrderNo;
            var hourActivityRef = item.ActivityID;
            using (var context = connectionFactory.CreateUniTDbContext())
            {
                // Every matching row is loaded: a row is added only when there are none, and
                // unchecking removes all of them.
                var inclusions = context.OrderHourActivityInclusions.Where(i => i.OrderRef == orderRef && i.HourActivityRef == hourActivityRef).ToList();
                if (item.IsIncluded && !inclusions.Any())
                {
                    context.OrderHourActivityInclusions.Add(new OrderHourActivityInclusion { OrderRef = orderRef, HourActivityRef = hourActivityRef });
                }
                else if (!item.IsIncluded)
                {
                    context.OrderHourActivityInclusions.RemoveRange(inclusions);
                }
                // Runs even when nothing changed, such as IsIncluded true with a row already
                // present.
                context.SaveChanges();
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }

    /// <summary>
    /// One hour activity in OrderHourActivityInclusionViewModel.Items.
    /// </summary>
    public class OrderHourActivityInclusionItem : INotifyPropertyChanged
    {
        private readonly OrderHourActivityInclusionViewModel viewModel;
        private bool isIncluded;

        public event PropertyChangedEventHandler PropertyChanged;

        public OrderHourActivityInclusionItem(OrderHourActivityInclusionViewModel viewModel, int activityID, string activityName, bool isIncluded)
        {
            this.viewModel = viewModel;
            ActivityID = activityID;
            ActivityName = activityName;
            // Set on the field, not the property, so building the list calls no Save.
            this.isIncluded = isIncluded;
        }

        public int ActivityID { get; }

        public string ActivityName { get; }

        public bool IsIncluded
        {
            get
            {
                return isIncluded;
            }
            set
            {
                if (isIncluded == value)
                {
                    return;
                }
                isIncluded = value;
                // Save runs first, so the event is raised only once the database write has
                // finished.
                viewModel.Save(this);
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, PropertyChangedArgs.IsIncluded);
                }
            }
        }
    }
}
