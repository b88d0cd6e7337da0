using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.Delegates;
using SyroRex.Models;

namespace SyroRex.Utils
{
    public static class ComboBoxUtils
    {
        /// <summary>
        /// Fills the combo box with the items (it keeps its own copy, so one list may fill several
        /// combo boxes), then selects the first item matching select, or the first item when select
        /// is null.
        /// </summary>
        public static void BindList<T>(ComboBox comboBox, IEnumerable<ComboBoxItem<T>> items, XFunc<bool, ComboBoxItem<T>> select = null)
        {
            comboBox.BeginUpdate();
            try
            {
                comboBox.DataSource = null;
                comboBox.Items.Clear();
                if (items != null)
                {
                    foreach (var item in items)
                        comboBox.Items.Add(item);
                }
            }
            finally
            {
                comboBox.EndUpdate();
            }

            if (select != null)
                SetSelect(comboBox, select);
            else
                comboBox.SelectedIndex = comboBox.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>Selects the first item of type TItem that matches predicate; none selected when no item matches.</summary>
        public static void SetSelect<TItem>(ComboBox comboBox, XFunc<bool, TItem> predicate)
        {
            for (var i = 0; i < comboBox.Items.Count; i++)
            {
                var item = comboBox.Items[i];
                if (item is TItem && predicate((TItem)item))
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
            comboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// The same for a lambda whose parameter type is not given (item => item.Tag ...): each item is
        /// passed as dynamic.
        /// </summary>
        public static void SetSelect(ComboBox comboBox, XFunc<bool, dynamic> predicate)
        {
            for (var i = 0; i < comboBox.Items.Count; i++)
            {
                if (predicate(comboBox.Items[i]))
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
            comboBox.SelectedIndex = -1;
        }
    }
}
