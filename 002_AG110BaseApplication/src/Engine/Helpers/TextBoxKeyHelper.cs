using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace Engine.Helpers
{
    public static class TextBoxKeyHelper
    {
        /// <summary>
        /// The keys that a TextBox types and what each types: letters in upper case, digits and space.
        /// </summary>
        public static readonly Dictionary<Keys, string> KeyNameMapping = CreateKeyNameMapping();

        private static Dictionary<Keys, string> CreateKeyNameMapping()
        {
            var mapping = new Dictionary<Keys, string> { { Keys.Space, " " } };

            for (var key = Keys.A; key <= Keys.Z; key++)
                mapping[key] = key.ToString();
            for (var key = Keys.D0; key <= Keys.D9; key++)
                mapping[key] = (key - Keys.D0).ToString();

            return mapping;
        }
    }
}
