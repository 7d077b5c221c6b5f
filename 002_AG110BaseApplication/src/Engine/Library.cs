/*
 * Keeps fonts and images by name, loaded through the content manager the game hands over. Each
 * asset path is folder plus name, so the folder needs its trailing slash: "Images/" and "ball2"
 * load "Images/ball2". Loading a name again replaces its entry, and Text and Sprite look names up
 * directly, so an unloaded name throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    /// <summary>
    /// The fonts and images loaded through the game's content, kept by name.
    /// </summary>
    public static class Library
    {
        internal static ContentManager Content;
        internal static readonly Dictionary<string, SpriteFont> Fonts = new Dictionary<string, SpriteFont>();
        internal static readonly Dictionary<string, Texture2D> Images = new Dictionary<string, Texture2D>();

        public static void LoadFonts(string folder, params string[] names)
        {
            foreach (var name in names)
                Fonts[name] = Content.Load<SpriteFont>(folder + name);
        }

        public static void LoadImages(string folder, params string[] names)
        {
            foreach (var name in names)
                Images[name] = Content.Load<Texture2D>(folder + name);
        }

        public static void ClearLists()
        {
            Fonts.Clear();
            Images.Clear();
        }
    }
}
