/*
 * Pairs a display string with an arbitrary object value; ToString returns only the text, so
 * anything that shows items through ToString displays the text while the value travels alongside
 * it.
 */
using System;

namespace GeneralLib.FormUtil
{
    public class ListItemExtender
    {
        private string text;
        private object val;

        public ListItemExtender(String text, Object val)
        {
            this.text = text;
            this.val = val;
        }
        public String Text { get { return this.text; } set { this.text = value; } }
        public Object Value { get { return this.val; } set { this.val = value; } }

        public override string ToString()
        {
            return this.text;
        }
    }
}
