/*
 * Holds one substring found at a start position, tagged with an ID and a SearchQueryField; the
 * second constructor and SetValue keep Modifier at minus the value's length.
 */
namespace Client
{
 
    public class CompositionItem
    {
        public string Value { set; get; } //подстрока
        public int StartIndex { set; get; } //позиция
        public int Modifier { set; get; } //модификатор постановки
        public int ID { set; get; }
        public SearchQueryField SearchQueryField;

        public CompositionItem()
        {
            SearchQueryField = SearchQueryField.None;
            ID = 0;
            StartIndex = 0;
            Value = "";
            Modifier = 0;
        }

        public CompositionItem(SearchQueryField sqf, int StartIndex, string value, int id)
        {
            SearchQueryField = sqf;
            ID = id;
            this.StartIndex = StartIndex;
            Value = value;
            Modifier = -value.Length;
        }

        public bool isLessOrEqual(CompositionItem it)
        {
            // Orders by StartIndex; with equal starts it is true only when both Values match, so
            // equal starts with different values give false both ways.
            if (StartIndex < it.StartIndex) return true;
            if (StartIndex == it.StartIndex)
                if (Value == it.Value) return true;
            return false;
        }

        public bool isPositionInItem(int ind)
        {
            if (ind < StartIndex) return false;
            // Covers StartIndex through StartIndex + length - 1 inclusive: start 4 with "abc"
            // covers 4 to 6, and an empty value covers nothing.
            if (ind > StartIndex + Value.Length - 1) return false;
            return true;
        }

        public void SetValue(string value)
        {
            Value = value;
            Modifier = -value.Length;
        }

        public bool isEmpty()
        {
            return Value == "";
        }
    }
}
