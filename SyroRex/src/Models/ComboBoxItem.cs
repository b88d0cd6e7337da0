using System.Collections.Generic;
using SyroRex.Delegates;

namespace SyroRex.Models
{
    /// <summary>A combo box entry: the combo box shows Text (through ToString) and the code reads Tag.</summary>
    public class ComboBoxItem<T>
    {
        private readonly string _text;

        public ComboBoxItem(T tag, string text)
        {
            Tag = tag;
            _text = text;
        }

        public T Tag { get; }

        public override string ToString()
        {
            return _text ?? string.Empty;
        }

        /// <summary>One item per source value, in source order, with the text getText gives.</summary>
        public static List<ComboBoxItem<T>> CreateList(IEnumerable<T> source, XFunc<string, T> getText)
        {
            var result = new List<ComboBoxItem<T>>();
            if (source == null)
                return result;
            foreach (var value in source)
                result.Add(new ComboBoxItem<T>(value, getText(value)));
            return result;
        }
    }
}
