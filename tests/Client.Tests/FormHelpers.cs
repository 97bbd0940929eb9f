using System.Windows.Forms;

namespace Client.Tests
{
    static class FormHelpers
    {
        /// <summary>The first control of type T under root, depth first.</summary>
        public static T Find<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
