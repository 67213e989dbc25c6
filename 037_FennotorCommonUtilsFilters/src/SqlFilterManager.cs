/*
 * Keeps filters in a collection keyed by Name and generates them together. Adding a filter claims
 * it by setting its Manager, while removing it or calling Dispose releases it. Generate collects
 * every non-null generated filter in insertion order.
 */
using System.Collections.ObjectModel;

namespace Fennotor.Common.Utils.Filters
{
    /// <summary>
    /// Filterhåndtering. Indeholder en liste af filtre (KeyedCollection: ISqlFilter), og kan generere disse til en SqlGeneratedFilterCollection.
    /// </summary>
    public class SqlFilterManager : KeyedCollection<string, ISqlFilter>, ISqlFilterManager
    {
        // ### ABSTRACT IMPLEMENTATIONS #############################
        protected override string GetKeyForItem(ISqlFilter item)
        {
            // KeyedCollection rejects a second filter with the same Name by throwing an
            // ArgumentException.
            return item.Name;
        }

        // ### ABSTRACT OVERRIDES ###################################
        protected override void InsertItem(int index, ISqlFilter item)
        {
            // A filter already owned by any manager, this one included, is silently not added, so
            // adding the same filter twice keeps one copy.
            if (item.Manager != null)
            {
                return;
            }

            item.Manager = this;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // Clearing the owner lets a removed filter be added to a manager again.
            this[index].Manager = null;
            base.RemoveItem(index);
        }

        public SqlGeneratedFilterCollection Generate()
        {
            SqlGeneratedFilterCollection filters = new SqlGeneratedFilterCollection();
            ISqlGeneratedFilter filter;
            foreach (var item in this)
            {
                filter = item.Generate();
                if (filter != null)
                {
                    filters.Add(filter);
                }
            }
            return filters;
        }

        // ### INTERFACE IMPLEMENTATIONS ########################################################
        public void Dispose()
        {
            // Releases every filter but leaves them in the collection.
            foreach (var item in Items)
            {
                item.Manager = null;
            }
        }
    }
}
