using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CydaRio
{
    /// <summary>
    /// A binding list that the grid can sort: DataGridView.Sort calls ApplySort, which orders the
    /// items by the column's property and resets the list so the grid redraws.
    /// </summary>
    public class SortedBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortedBindingList(List<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(item => prop.GetValue(item)).ToList()
                : Items.OrderByDescending(item => prop.GetValue(item)).ToList();

            Items.Clear();
            foreach (var item in sorted)
            {
                Items.Add(item);
            }

            isSorted = true;
            sortProperty = prop;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
