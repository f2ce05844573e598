/*
 * Sorts objects by property values read through reflection, either by one named property or by a
 * list of properties that each have their own direction. Both comparers read the values on every
 * comparison. In ascending order null comes before any non-null value, and in descending order it
 * comes after. Descending order flips the sign of IComparable.CompareTo. The list comparer moves
 * to the next key only when the current key ties.
 */
namespace Dataset {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Используется для сортировки объектов по их свойствам вызовом одного метода
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ObjectPropertyComparer<T> : IComparer<T> {
        private string PropertyName;
        public ListSortDirection lsd;

        public ObjectPropertyComparer(string propertyName, ListSortDirection direction) {
            PropertyName = propertyName;
            lsd = direction;
        }

        public int Compare(T x, T y) {
            // The property is looked up on each argument's runtime type, so objects of a type
            // derived from T are compared by their own property of that name.
            object xValue = x.GetType().GetProperty(PropertyName).GetValue(x, null);
            object yValue = y.GetType().GetProperty(PropertyName).GetValue(y, null);

            // потому что если xValue = null, то (null).CompareTo() == 0, что неверно
            if((xValue != null) && (yValue == null)) {
                // Example: ascending with x = 5 and y = null returns 1, so null sorts first;
                // descending returns -1, so null sorts last.
                return lsd == ListSortDirection.Ascending ? 1 : -1;
            }
            if((xValue == null) && (yValue != null)) {
                return lsd == ListSortDirection.Ascending ? -1 : 1;
            }
            if((xValue == null) && (yValue == null)) {
                return 0;
            }
            else {
                // Non-null values must implement IComparable. For example, x = 3 and y = 7 give a
                // negative result, which is negated when descending so that 7 comes first.
                int compareResult = ((IComparable)xValue).CompareTo(yValue);
                return lsd == ListSortDirection.Ascending ? compareResult : -compareResult;
            }
        }

        public override bool Equals(object obj) {
            if(base.Equals(obj)) return true;
            else if((obj == null) || (obj.GetType() != this.GetType())) {
                return false;
            }
            else {
                ObjectPropertyComparer<T> compareObj = obj as ObjectPropertyComparer<T>;
                return ((compareObj.PropertyName == this.PropertyName) && (compareObj.lsd == this.lsd));
            }
        }

        /// <summary>
        /// Combines the same two fields that Equals checks, so equal comparers get equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode() {
            return PropertyName.GetHashCode() + lsd.GetHashCode();
        }
    }

    /// <summary>
    /// One sort key, made of a resolved property and its direction; ObjectPropertyListComparer
    /// applies the keys in array order.
    /// </summary>
    public struct ListSortDesc {
        public System.Reflection.PropertyInfo propInfo;
        public ListSortDirection lsd;

        public ListSortDesc(System.Reflection.PropertyInfo propInfo, ListSortDirection lsd) {
            this.propInfo = propInfo;
            this.lsd = lsd;
        }
    }

    public class ObjectPropertyListComparer<T> : IComparer<T> {

        public ListSortDesc[] _sorts;

        public ObjectPropertyListComparer(ListSortDesc[] sorts) {
            _sorts = sorts;
        }

        public ObjectPropertyListComparer(ListSortDescriptionCollection sorts) {
            _sorts = new ListSortDesc[sorts.Count];
            Type type = typeof(T);
            int i = 0;
            foreach(ListSortDescription sortDesc in sorts) {
                // Names are resolved against typeof(T), not each item's runtime type, and the
                // order of the collection becomes the priority of the keys.
                _sorts[i] = new ListSortDesc(type.GetProperty(sortDesc.PropertyDescriptor.Name),
                    sortDesc.SortDirection);
                i++;
            }
        }

        public int Compare(T x, T y) {
            int compareResult = 0;
            foreach(ListSortDesc sortDesc in _sorts) {
                object xValue = sortDesc.propInfo.GetValue(x, null);
                object yValue = sortDesc.propInfo.GetValue(y, null);

                // потому что если xValue = null, то (null).CompareTo() == 0, что неверно
                if((xValue != null) && (yValue == null)) {
                    return sortDesc.lsd == ListSortDirection.Ascending ? 1 : -1;
                }
                if((xValue == null) && (yValue != null)) {
                    return sortDesc.lsd == ListSortDirection.Ascending ? -1 : 1;
                }
                else {
                    // When both values are null this key is a tie, so the loop tries the next key
                    // instead of returning.
                    if((xValue == null) && (yValue == null)) {
                        continue;
                    }
                    compareResult = ((IComparable)xValue).CompareTo(yValue);
                    if(compareResult != 0) {
                        return sortDesc.lsd == ListSortDirection.Ascending ? compareResult : -compareResult;
                    }
                }
            }
            // Reached when every key tied or the key array is empty.
            return 0;
        }
    }
}
