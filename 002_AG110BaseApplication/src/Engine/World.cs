/*
 * Holds its objects in the order they were added. Update runs each object's timers and then its
 * Active, using the DeltaTime the game set just before; Draw goes in the same order, so later
 * objects land on top. Objects must be added outside these loops, since changing the list during a
 * foreach throws.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    public class World
    {
        private readonly List<GameObject> _gameObjects = new List<GameObject>();

        // The seconds since the last frame, set by the game before each Update.
        internal float DeltaTime;

        public virtual void Begin()
        {
        }
        public virtual void End()
        {
        }

        public void Add(GameObject gameObject)
        {
            _gameObjects.Add(gameObject);
        }

        public virtual void Update()
        {
            foreach (var gameObject in _gameObjects)
            {
                gameObject.UpdateTimers(DeltaTime);
                gameObject.Active(DeltaTime);
            }
        }
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            foreach (var gameObject in _gameObjects)
            {
                gameObject.Draw(spriteBatch);
            }
        }
    }
}
